/*
 * Main menu panel. Awake wires the play, more, exit, link and two download buttons, sets up the
 * shared message window and Sign, and picks the canvas scaling mode from the screen's aspect
 * ratio. One frame after load, Start sends players who haven't finished the guide to the "Guide"
 * scene and shows the menu for everyone else. ShowPanel sends the player to a screen chosen by
 * GameMgr.bp, resets bp to Normal, and starts the pulsing "tap to play" text, which runs until
 * HidePanel stops it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuView : PanelBase<MenuView>
{
    public Image bg;

    public Text txtTapToPlay;

    public Button btnMore;

    public Button btnPlay;

    public Button btnExit;

    public Button btnGame1;

    public Button btnGame2;

    public Button btnOpenWeb;

    public MessageWindow messageWindow;

    public Sign sign;

    override public void Awake()
    {
        base.Awake();
        RegisterBtn(btnMore, new RegisterNull(OnBtnMoreClick));
        RegisterBtn(btnPlay, new RegisterNull(OnBtnPlayClick));
        RegisterBtn(btnExit, new RegisterNull(OnBtnExitClick));
        RegisterBtn(btnOpenWeb, new RegisterNull(() =>
        {
            Application.OpenURL("https://games.example/");
        }));
        RegisterBtn(btnGame1, new RegisterNum(OnBtnGameClick), 1);
        RegisterBtn(btnGame2, new RegisterNum(OnBtnGameClick), 2);
        // Init sets MessageWindow.Instance, so this must run before any panel calls ShowMessage.
        messageWindow.Init();
        sign.Init();

        //适配iPad
        {
            float refH = 854f;
            float refV = 480f;

            float hScreen = Screen.width;
            float vScreen = Screen.height;
            float scale = 0;

            // The reference ratio is 854 / 480, about 1.78. A narrower screen such as 4:3 (1.33)
            // gives a non-zero scale and matches width (0); an equal or wider screen leaves scale
            // at 0 and matches height (1). Only whether scale is zero is used.
            float refRate = refH / refV;
            float rate = hScreen / vScreen;

            if (rate < refRate)
            {
                scale = refRate / rate;
            }
            CanvasScaler scaler = transform.parent.GetComponent<CanvasScaler>();
            if (scale == 0)
            {
                scaler.matchWidthOrHeight = 1;
            }
            else
            {
                scaler.matchWidthOrHeight = 0;
            }
        }
    }


    private IEnumerator Start()
    {
        // Waits one frame before checking the guide flag.
        yield return 2f;
        if (!PlayerManager.Instance.GuideEd)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Guide");
            yield break;
        }
        ShowPanel();
    }

    private void OnBtnPlayClick()
    {
        SoundManager.Instance.PlayAudio("menu_play");
        // A full-screen ad is shown only once PlayNum or StartNum is above zero, and the menu then
        // hides in the ad's callback. The car panel opens straight away in both cases.
        if (PlayerManager.Instance.PlayNum > 0 ||
            PlayerManager.Instance.StartNum > 0)
        {
            AdsManager.ShowFullAds(() =>
            {
                HidePanel();
            });
        }
        else
        {
            HidePanel();
        }
        
        PanelBase<CarsView>.Instance.ShowPanel();
    }

    private void OnBtnMoreClick()
    {
        PanelBase<ShareView>.Instance.ShowPanelAndMore();
        SoundManager.Instance.PlayAudio("click");
    }

    private void OnBtnExitClick()
    {
        SoundManager.Instance.PlayAudio("click");
        GameManager.ExitGame(() =>
        {
            PanelBase<ShareView>.Instance.ShowPanel();
        });
        
    }

    private void OnBtnGameClick(int i)
    {
        switch (i)
        {
            case 1:
                GameManager.OpenDownload("com.example.cargame");
                break;
            case 2:
                GameManager.OpenDownload("com.example.motogame");
                break;
        }
    }

    public void ShowPanel()
    {
        // Time speed is restored to normal before any screen is shown from here.
        Time.timeScale = 1;
        switch (GameMgr.bp)
        {
            case BackPanel.Normal:
                UIGameObject.SetActive(true);
                break;
            case BackPanel.Cars:
                PanelBase<CarsView>.Instance.ShowPanel();
                break;
            case BackPanel.NextCar:
                CarManager.Instance.currentCar = CarManager.Instance.GetNextCar();
                PanelBase<CarsView>.Instance.ShowPanel();
                break;
            case BackPanel.CarUP:
                PanelBase<CarsView>.Instance.ShowPanel();
                PanelBase<CarsView>.Instance.OnBtnShowUpClick();
                break;
            case BackPanel.Gift:
                if (PlayerManager.Instance.Gift2)
                {
                    PanelBase<CarsView>.Instance.ShowPanel();
                }
                else
                {
                    PanelBase<CarsView>.Instance.ShowPanel();
                }
                break;
            default:
                break;
        }
        // bp is used once: it is reset here so the next ShowPanel shows the plain menu unless bp
        // is set again.
        GameMgr.bp = BackPanel.Normal;
        GameManager.GameStart();
        // Started by name so HidePanel can stop it with StopCoroutine("TextAni").
        StartCoroutine("TextAni");
    }

    public void HidePanel()
    {
        UIGameObject.SetActive(false);
        StopCoroutine("TextAni");
    }

    /// <summary>
    /// Font size moves back and forth between 25 and 35 over about 0.5 s each way. Lerp clamps its
    /// factor to 0 to 1, and direction flips when the truncated size reaches an end: time 0.3 gives
    /// (int)Lerp(25, 35, 0.6) = 31.
    /// </summary>
    IEnumerator TextAni()
    {
        float time = 0;
        bool add = false;
        txtTapToPlay.fontSize = 25;
        while (true)
        {
            if (txtTapToPlay.fontSize == 25)
            {
                add = true;
            }
            else if (txtTapToPlay.fontSize == 35)
            {
                add = false;
            }
            if (add)
            {
                time += Time.deltaTime;
            }
            else
            {
                time -= Time.deltaTime;
            }
            txtTapToPlay.fontSize = (int)Mathf.Lerp(25, 35, time / 0.5f);
            yield return 1f;
        }
    }
}
