/*
 * Head-to-head scoring: winning earns three stars, second place earns none, and any other rank
 * keeps the previous star value before unlocks are rechecked.
 */
using UnityEngine;
using UnityEngine.UI;

public class GC_OneVsOne : GameControll {

	public GC_OneVsOne() {

	}

	protected override void CalculateStar(int rank) {
		switch (playerAICarControll.rank) {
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
