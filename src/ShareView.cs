/*
 * One panel serves as both a quit confirmation and a more-games list. ShowPanel shows Yes and No
 * under the title QUIT; Yes quits the application and No hides the panel. ShowPanelAndMore opens
 * the same panel, then hides those buttons and retitles it MORE.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareView : PanelBase<ShareView> {

    public Button btnGame1;
    public Button btnGame2;
    public Button btnClose;

    public Button btnYes;
    public Button btnNo;
    public Text txtTitle;

    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnGame1, OnBtnGameClick, 1);
        RegisterBtn(btnGame2, OnBtnGameClick, 2);
        RegisterBtn(btnClose, HidePanel);

        RegisterBtn(btnNo, HidePanel);
        RegisterBtn(btnYes, Application.Quit);
    }

    void OnBtnGameClick(int i)
    {
        // Only 1 and 2 open a page; other values are ignored.
        switch (i)
        {
            case 1:
                GameManager.OpenDownload("com.racing.car.driving.city.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.car.city.traffic.obdelin");
                break;
        }
    }

    public void ShowPanel()
    {
        UIGameObject.SetActive(true);
        ShowYesNo();
    }

    public void HidePanel()
    {
        UIGameObject.SetActive(false);
    }

    public void ShowPanelAndMore()
    {
        // ShowPanel re-shows Yes and No, so HideYesNo must run after it for them to stay hidden.
        ShowPanel();
        HideYesNo();
    }

    public void ShowYesNo()
    {
        btnYes.gameObject.SetActive(true);
        btnNo.gameObject.SetActive(true);
        txtTitle.text = "QUIT";
    }

    public void HideYesNo()
    {
        btnYes.gameObject.SetActive(false);
        btnNo.gameObject.SetActive(false);
        txtTitle.text = "MORE";
    }
}
