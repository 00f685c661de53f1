/*
 * Test-drive scoring: first place gives three stars, second gives zero, other ranks keep the
 * previous value, and then unlocks are rechecked.
 */
using UnityEngine;
using UnityEngine.UI;

public class GC_TestDrive : GameControll {

	public GC_TestDrive() {

	}

	protected override void CalculateStar(int rank) {
		switch (rank) {
		case 1:
			star = 3;
			MapManager.Instance.currentMap.StarNum = 3;
			break;
		case 2:
			star = 0;
			MapManager.Instance.currentMap.StarNum = 0;
			break;
		}
		StarChange();
	}
}
