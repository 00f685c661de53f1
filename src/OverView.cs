/*
 * Drives the end-of-race screen. Awake wires every button once; Show fills the results card from
 * an OverArgs and hides the upgrade image, and ShowFinish swaps to the upgrade image instead.
 * Reward buttons store an AdGetType in GameMgr.gt before calling GameManager.GetFreeCoint. Garage
 * shortcuts store a BackPanel in GameMgr.bp before loading Garage. Handlers shared by several
 * buttons tell them apart by the integer given at registration.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverView : PanelBase<OverView> {

    public MessageWindow messageWindow;

    public Button btnRank;
    public Button btnLevel;
    public Button btnShare;
    public Button btnRestart;
    public Button btnNext;
    public Button btnGetFreeNos;
    public Button btnGetFreeCoins;
    public Button btnRate;
    public Button btnRate2;

    public Button btnGame1;
    public Button btnGame2;
    public Button btnClose;
    public Button btnCloseUp;

    public Button btnGarageGift;
    public Button btnGarageNextCar;
    public Button btnGarageUpCar;

    public Text txtRank;
    public Text txtTime;
    public Text txtFlyTime;
    public Text txtFlyCoins;
    public Text txtNitroTime;
    public Text txtNitroCoins;
    public Text txtSafeTime;
    public Text txtSafeCoins;
    public Text txtCoins;
    public Image imgRate;
    public Image imgOverSettle;
    public Image imgUP;

    public Image[] stars;

    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnRank, () =>
        {
            GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.Star, 1);
        });

        RegisterBtn(btnLevel, () =>
        {
            GameManager.ShowAchievementsRequested(PlayerManager.Instance.Star);
        });

        RegisterBtn(btnRate, GameManager.RateGame);
        RegisterBtn(btnRate2, GameManager.RateGame);
        RegisterBtn(btnShare, GameManager.ShareOther);

        RegisterBtn(btnRestart, () =>
        {
            // Reloading by the active scene's name restarts the same scene from its initial state.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        });

        RegisterBtn(btnNext, () =>
        {
            SceneManager.LoadScene("Garage");
        });

        RegisterBtn(btnGame1, OnBtnGameClick, 1);
        RegisterBtn(btnGame2, OnBtnGameClick, 2);
        RegisterBtn(btnClose, () =>
        {
            imgRate.gameObject.SetActive(false);
        });

        RegisterBtn(btnGetFreeNos, OnBtnGetFreeNosClick, 0);
        RegisterBtn(btnGetFreeCoins, OnBtnGetFreeNosClick, 1);

        // Each garage button says which garage screen the title menu opens after the load.
        RegisterBtn(btnGarageGift, OnBtnGarageClick, (int)BackPanel.Gift);
        RegisterBtn(btnGarageNextCar, OnBtnGarageClick, (int)BackPanel.NextCar);
        RegisterBtn(btnGarageUpCar, OnBtnGarageClick, (int)BackPanel.CarUP);
        RegisterBtn(btnCloseUp, () =>
        {
            imgUP.gameObject.SetActive(false);
        });

        // The message window is initialised after all buttons are registered, before Show or
        // ShowFinish can be called from outside.
        messageWindow.Init();
    }


    void OnBtnGarageClick(int backPanel)
    {
        // The registered int is cast back to BackPanel; C# stores an int outside the enum's named
        // values as is.
        GameMgr.bp = (BackPanel)backPanel;
        SceneManager.LoadScene("Garage");
    }

    void OnBtnGameClick(int i)
    {
        // Only 1 and 2 open a download page; any other value is ignored.
        switch (i)
        {
            case 1:
                GameManager.OpenDownload("com.racing.car.driving.city.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.moto.fever.obdelin");
                break;
        }
    }

    void OnBtnGetFreeNosClick(int adtype)
    {
        // Type 0 selects nitro and 1 coins; any other value leaves GameMgr.gt as it was, and
        // GetFreeCoint still runs with whatever it held.
        switch (adtype)
        {
            case 0:
                GameMgr.gt = AdGetType.Nos;
                break;
            case 1:
                GameMgr.gt = AdGetType.Coins;
                break;
        }
        GameManager.GetFreeCoint();
    }

    public void Show(OverArgs oa)
    {
        UIGameObject.SetActive(true);

        string timeSeparator = ":";
        string twoDigits = "00";

        // Only the first oa.star images are tinted white, so oa.star must not exceed stars.Length;
        // images past it keep their current colour.
        for (int i = 0; i < oa.star; i++)
        {
            stars[i].color = Color.white;
        }
        txtRank.text = oa.rank.ToString();
        // Each part is padded to at least two digits: minute 3, second 7, millisecond 45 gives
        // 03:07:45, while a millisecond of 450 prints as 450.
        txtTime.text = oa.minute.ToString(twoDigits) + timeSeparator + oa.second.ToString(twoDigits) + timeSeparator + oa.millisecond.ToString(twoDigits);
        txtFlyTime.text = oa.flyTime.ToString(twoDigits);
        txtFlyCoins.text = oa.flyCoins.ToString();
        txtNitroTime.text = oa.NosTime.ToString(twoDigits);
        txtNitroCoins.text = oa.NosCoins.ToString();
        txtSafeTime.text = oa.safeTime.ToString(twoDigits);
        txtSafeCoins.text = oa.safeCoins.ToString();
        txtCoins.text = oa.allCoins.ToString();

        // The results card and the upgrade image are shown as a pair of opposites; ShowFinish sets
        // the reverse and also hides the rate prompt.
        imgOverSettle.gameObject.SetActive(true);
        imgUP.gameObject.SetActive(false);
    }


    public void ShowFinish()
    {
        UIGameObject.SetActive(true);
        imgOverSettle.gameObject.SetActive(false);
        imgRate.gameObject.SetActive(false);
        imgUP.gameObject.SetActive(true);
    }

}
