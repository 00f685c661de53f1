/*
 * Time-trial mode: the map's pass time is read and shown when the controller is built, and stars
 * depend on how far under that limit the finish time lands.
 */
using UnityEngine;
using UnityEngine.UI;

public class GC_LimitTime : GameControll {
	private float passTime;

	public GC_LimitTime() {
		passTime = MapManager.Instance.currentMap.PassTime;
		PanelBase<GameInfoView>.Instance.ShowLimitTime(passTime);
	}

	protected override void CalculateStar(int rank) {
		// millisecond holds the fraction of a second, so 1:05.5 gives 65.5. With a pass time of 90
		// the margin is 24.5, which earns three stars. A time over the limit leaves star at 0 and
		// the map's stars untouched.
		float pt = minute * 60 + second + millisecond;
		float diff = passTime - pt;
		if (diff >= 20) {
			star = 3;
			MapManager.Instance.currentMap.StarNum = 3;
		}else if (diff >= 10) {
			star = 2;
			MapManager.Instance.currentMap.StarNum = 2;
		}else if (diff >= 0) {
			star = 1;
			MapManager.Instance.currentMap.StarNum = 1;
		}
		StarChange();
	}
}
