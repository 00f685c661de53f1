/*
 * Elimination mode: the lap counter is swapped for a countdown, and every 20 elapsed seconds the
 * car in last place is removed. The race ends when the player is the car eliminated or when only
 * one car remains. Stars are three, two and one for the top three places. The timer repeats the
 * base clock with the elimination count added to each whole-second tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class GC_WeedOut : GameControll {

	public GC_WeedOut() {
		PanelBase<GameInfoView>.Instance.txtLap.gameObject.SetActive(false);
		PanelBase<GameInfoView>.Instance.txtNexteltminationTime.transform.parent.gameObject.SetActive(true);
	}

	protected override void CalculateStar(int rank) {
		switch (rank) {
		case 1:
			star = 3;
			MapManager.Instance.currentMap.StarNum = 3;
			break;
		case 2:
			star = 2;
			MapManager.Instance.currentMap.StarNum = 2;
			break;
		case 3:
			star = 1;
			MapManager.Instance.currentMap.StarNum = 1;
			break;
		}
		StarChange();
	}

	public override void CalculateAndUpdateTime() {
		if (start) {
			millisecond += Time.deltaTime;
			if (millisecond >= 1.0f) {
				millisecond--;
				second++;
				weedOutTimer++;
				// Shows the seconds left before the next elimination, counting 19 down to 0 before
				// the counter resets.
				PanelBase<GameInfoView>.Instance.txtNexteltminationTime.text = (20 - weedOutTimer).ToString();
				if (weedOutTimer == 20) {
					WeedOut();
					weedOutTimer = 0;
				}
				if (second >= 60) {
					minute++;
					second = 0;
					PanelBase<GameInfoView>.Instance.txtMinute.text = minute.ToString(twoDigits) + timeSeparator;
					if (mapFirst) {
						PanelBase<GameInfoView>.Instance.txtBestMinute.text = minute.ToString(twoDigits) + timeSeparator;
					}
				}
				PanelBase<GameInfoView>.Instance.txtSecond.text = second.ToString(twoDigits) + timeSeparator;
				if (mapFirst) {
					PanelBase<GameInfoView>.Instance.txtBestSecond.text = second.ToString(twoDigits) + timeSeparator;
				}
			}
			txtUpdateTimer += Time.deltaTime;
			// Refreshes speed and hundredths every 0.05 seconds, twice as often as the base timer.
			if (txtUpdateTimer > 0.05f) {
				txtUpdateTimer = 0.0f;
				PanelBase<GameInfoView>.Instance.txtCurrentSpeed.text = playerCarControll.CurrentSpeed.ToString(threeDigits);
				PanelBase<GameInfoView>.Instance.txtMilliSecond.text = ((int)(millisecond * 100)).ToString(twoDigits);
				if (mapFirst) {
					PanelBase<GameInfoView>.Instance.txtBestMilliSecond.text = ((int)(millisecond * 100)).ToString(twoDigits);
				}
			}
		}
	}

	public void WeedOut() {
		int index = 0;
		for (int i = 0; i < cars.Count; i++) {
			// The highest rank number is last place. The strict comparison keeps the first car
			// found when two share that rank.
			if (cars[i].rank > cars[index].rank) {
				index = i;
			}
		}
		// Removing a rival updates the car count shown. Eliminating the player ends the race at
		// once and leaves the player's car in the list.
		if (cars[index] != playerAICarControll) {
			GameObject.Destroy(cars[index].gameObject);
			cars.RemoveAt(index);
			PanelBase<GameInfoView>.Instance.txtCarsNum.text = "/" + cars.Count;
			if (cars.Count == 1) {
				GameOver();
			}
		}else {
			GameOver();
		}
		
	}
}
