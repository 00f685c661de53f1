/*
 * Tutorial overlays. ShowSelectControll opens the control choice; picking one saves it, switches
 * the input controller, closes the choice and shows the HUD. ShowHintForBtnFull shows a hint that
 * the next tap on the nitro button hides.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial overlays: the control choice at the start and the hint pointing at the nitro button.
/// </summary>
public class GuideView : PanelBase<GuideView>
{
    public Image imgSelectControl;
    public Button btnControl0;
    public Button btnControl1;
    public Button btnControl2;
    public Image imgHint;

    public override void Awake()
    {
        base.Awake();
        // Each button passes its own index, 0 to 2, one per controller built for the scene.
        RegisterBtn(btnControl0, OnBtnControlClick, 0);
        RegisterBtn(btnControl1, OnBtnControlClick, 1);
        RegisterBtn(btnControl2, OnBtnControlClick, 2);
    }

    private void OnBtnControlClick(int i)
    {
        // The choice is saved through SetManager before the live controller is switched.
        SetManager.Instance.ControlType = i;
        InputSystem.Instance.SwitchController(i);
        imgSelectControl.gameObject.SetActive(false);
        PanelBase<GameView>.Instance.ShowPanel();
    }

    public void ShowSelectControll()
    {
        UIGameObject.SetActive(true);
        imgSelectControl.gameObject.SetActive(true);
    }

    public void ShowHintForBtnFull()
    {
        UIGameObject.SetActive(true);
        imgHint.gameObject.SetActive(true);
        // Every call adds one more listener; the nitro button's own handler still runs with it.
        PanelBase<GameView>.Instance.btnFull.onClick.AddListener(() =>
        {
            imgHint.gameObject.SetActive(false);
        });
    }
}
