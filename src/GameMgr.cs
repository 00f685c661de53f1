/*
 * Holds race-wide state. gt names which ad reward is pending and bp names which panel to show, and
 * GameMgr forwards start, per-frame update and pause to its GameControll. That GameControll must
 * be assigned before GameStart or GameUpdate is called.
 */
using UnityEngine;

public enum AdGetType
{
    Coins,
    Nos,
    CoinsAndNos,
    NosAndLoad,
}

public enum BackPanel
{
    Normal,
    Guide,
    Gift,
    Cars,
    NextCar,
    CarUP,
}

public class GameMgr
{
    public static GameMgr Instance = null;
    public GameControll gameControll;

    public static AdGetType gt;
    public static BackPanel bp;

    public int playnum=0;
    public int tgcount=0;
    public GameMgr()
    {
        Instance = this;
    }

    public void GameStart()
    {
        // playnum is checked before it is incremented, so the Gift panel is flagged on starts 1,
        // 4, 7 and so on (playnum 0, 3, 6).
        if (playnum % 3 == 0)
        {
            bp = BackPanel.Gift;
        }
        playnum++;
        gameControll.start = true;
        gameControll.GameRacing();
    }

    public void GameUpdate()
    {
        if (!gameControll.start)
            return;

        gameControll.PlayerUseFull();
        gameControll.PlayerFly();
        gameControll.PlayerSafeDrive();
        gameControll.CalculateAndUpdateTime();
    }

    public void GamePause(bool isPause)
    {
        if (isPause)
        {
            PanelBase<GameView>.Instance.ShowPanel();
            PanelBase<GameInfoView>.Instance.UIGameObject.SetActive(true);
            Time.timeScale = 1;
        }
        else
        {
            PanelBase<GameView>.Instance.Hide();
            PanelBase<GameInfoView>.Instance.UIGameObject.SetActive(false);
            Time.timeScale = 0;
        }

    }

    public void SetCamera()
    {
        RCC_Camera.Instance.ChangeCamera();
    }

}
