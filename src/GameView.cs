/*
 * Race HUD buttons. The nitro button calls the tutorial or the race variant depending on
 * GamePlay.isGuide. The Init methods toggle the nitro button: it is hidden in the guide scene
 * until InitFullGuideScene shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Race HUD buttons: pause, nitro and camera.
/// </summary>
public class GameView : PanelBase<GameView>
{
    public Button btnPause;
    public Button btnFull;
    public Button btnCamera;

    public override void Awake()
    {
        base.Awake();
        RegisterBtn(btnPause, () =>
        {
            PanelBase<PauseView>.Instance.ShowPanel();
        });
        RegisterBtn(btnFull, OnBtnFullClick);
        RegisterBtn(btnCamera, () =>
        {
            // The camera button leaves camera switching to GameMgr.
            GameMgr.Instance.SetCamera();
        });
    }

    private void OnBtnFullClick()
    {
        if (GamePlay.Instance.isGuide)
        {
            GameMgr.Instance.gameControll.UseFullInGuide();
        }
        else
        {
            GameMgr.Instance.gameControll.UseFullInGame(true, true);
        }
    }

    public void ShowPanel()
    {
        UIGameObject.SetActive(true);
    }

    public void InitInGameScene()
    {
        btnFull.gameObject.SetActive(true);
    }

    public void InitInGuideScene()
    {
        btnFull.gameObject.SetActive(false);
    }

    public void InitFullGuideScene()
    {
        btnFull.gameObject.SetActive(true);
    }
}
