/// <summary>Plain race: ranks 1, 2 and 3 earn three, two and one star.</summary>
public class GC_Classics : GameControll {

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
}
