/*
 * Delivers the reward for a watched ad. The overridden AddCoins ignores its argument and grants a
 * fixed 3 nos or 3000 coins, chosen by GameMgr.gt. It then refreshes whichever UI belongs to the
 * current scene.
 */
using UnityEngine;

public class GameInterfaceImp : GameInterface
{
    public GameInterfaceImp()
    {
    }

    public override void AddCoins(int num)
    {
        int nosNum = 3; 
        int coinsNum = 3000;
        // Outside the Garage scene only the in-race nos counter is refreshed; a coin reward there
        // updates no view.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Garage")
        {
            if (GameMgr.gt == AdGetType.Nos)
            {
                PlayerManager.Instance.AddNos(nosNum);
                MessageWindow.Instance.ShowMessage("Got " + nosNum + " Nos.");
                PanelBase<GameInfoView>.Instance.txtNos.text = "X" + PlayerManager.Instance.Nos;
            }
            else if (GameMgr.gt == AdGetType.Coins)
            {
                PlayerManager.Instance.AddCoins(coinsNum);
                MessageWindow.Instance.ShowMessage("Got " + coinsNum + " Coins.");
            }
        }
        else
        {
            if (GameMgr.gt == AdGetType.Coins)
            {
                PlayerManager.Instance.AddCoins(coinsNum);
                MessageWindow.Instance.ShowMessage("Got " + coinsNum + " Coins.");
                PanelBase<CarsView>.Instance.UpdateCoins();
                PanelBase<MapView>.Instance.UpdateTopText();
            }
            else if (GameMgr.gt == AdGetType.Nos)
            {
                PlayerManager.Instance.AddNos(nosNum);
                MessageWindow.Instance.ShowMessage("Got " + nosNum + " Nos.");
                PanelBase<CarsView>.Instance.UpdateCoins();
                PanelBase<MapView>.Instance.UpdateTopText();
            }
            else if(GameMgr.gt == AdGetType.NosAndLoad)
            {
                // NosAndLoad grants the nos and then starts the race load through MapView. A gt of
                // CoinsAndNos matches no branch in either scene, so nothing is granted.
                PlayerManager.Instance.AddNos(nosNum);
                MessageWindow.Instance.ShowMessage("Got " + nosNum + " Nos.");
                PanelBase<MapView>.Instance.LoadGameByVideo();
            }
        }
    }
}
