/*
 * Shows a cross-promotion card drawn at random from parallel sprite and name arrays, at most three
 * times by a counter on GameMgr.Instance; its button opens the download page for the drawn index.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PopularizeView : PanelBase<PopularizeView> {

    public Button btnClose;
    public Button btnGame3;

    public Text txtTgName;
    public Image TGIcon;
    public Image TGXc;

    public int index;
    public Sprite[] icons;
    public Sprite[] xcs;
    public string[] tgNane;


    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnClose, Hide);
        RegisterBtn(btnGame3, OnBtnGame3Click);
    }

    void OnBtnGame3Click()
    {
        // Only indexes 0 to 2 have a target; other indexes do nothing.
        switch (index)
        {
            case 0:
                GameManager.OpenDownload("com.racing.car.city.traffic.obdelin");
                break;
            case 1:
                GameManager.OpenDownload("com.traffic.moto.d.mar.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.moto.mar.obdelin");
                break;
        }
    }

    public void ShowPanel()
    {
        // The counter rises on every call, so calls one to three show the card and the fourth and
        // later return early.
        GameMgr.Instance.tgcount++;
        if(GameMgr.Instance.tgcount>3)
        {
            return;
        }
        UIGameObject.SetActive(true);
        // The integer Random.Range excludes its upper bound, giving 0 to icons.Length - 1, so xcs
        // and tgNane must be at least as long as icons.
        index = Random.Range(0, icons.Length);
        TGIcon.sprite = icons[index];
        TGXc.sprite = xcs[index];
        txtTgName.text = tgNane[index];
    }
}
