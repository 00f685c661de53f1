/*
 * Runs the in-race pause overlay, whose one panel has three faces: pause menu, settings sheet and
 * nitro offer. ShowPanel and ShowGetNos open it and call GamePause(false), while resume runs
 * HidePanel, reopens GameView and calls GamePause(true). ShowGetNos disables every AudioSource,
 * and HidePanel or a scene load re-enables them, so these paths must stay paired. Camera and
 * control choices go to SetManager and are applied by SetCamera and SetController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PauseView : PanelBase<PauseView> {

    public Button btnResume;
    public Button btnMenu;
    public Button btnShowSet;
    public Button btnRestart;
    public Button btnSound;
    public Button btnCloseSet;

    public Button  btnGame1;
    public Button  btnGame2;

    public Button btnGetFreeNos;
    public Button btnNosResume;
    public Button btnNos0;
    public Button btnNos1;
    public Button btnNos2;

    public Button btnGetFreeCoins;
    public Button  btnGetFreeNosP;

    public Button btnBlur;

    public Image imgSound;
    public Image imgBlur;
    public Image imgSet;
    public Image imgNos;
    public Image imgPause;

    public Text txtSound;
    public Text txtBlur;
    public GameObject Load;

    public Dropdown dropCamera;
    public Dropdown dropControl;

    public Slider musicSlider;
    public Slider soundSlider;

    public override void Awake()
    {
        base.Awake();

        // Assigning a fresh event replaces any listeners the dropdown already had, so only
        // DropCameraChange and DropControlChange respond.
        Dropdown.DropdownEvent de1 = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = de1;
        de1.AddListener(DropCameraChange);

        Dropdown.DropdownEvent de2 = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = de2;
        de2.AddListener(DropControlChange);

        RegisterBtn(btnResume, OnBtnResumeClick);
        RegisterBtn(btnMenu, OnBtnLoadScene, true);
        RegisterBtn(btnRestart, OnBtnLoadScene, false);
        RegisterBtn(btnShowSet, OnBtnShowSetClick);
        RegisterBtn(btnSound, OnBtnSoundClick);
        RegisterBtn(btnCloseSet, OnBtnCloseSet);

        RegisterBtn(btnGame1, OnBtnOpenGame, 1);
        RegisterBtn(btnGame2, OnBtnOpenGame, 2);

        RegisterBtn(btnBlur, OnBtnBlurClick);
        RegisterBtn(btnGetFreeNos, OnBtnGetFreeNosClick);
        RegisterBtn(btnGetFreeNosP, OnBtnGetFreeNosClick);

        RegisterBtn(btnNos0, OnBtnNosClick, 0);
        RegisterBtn(btnNos1, OnBtnNosClick, 1);
        RegisterBtn(btnNos2, OnBtnNosClick, 2);
        RegisterBtn(btnNosResume, OnBtnResumeClick);
        RegisterBtn(btnGetFreeCoins, OnBtnGetFreeCoinsClick);

        // 854x480 is the reference aspect, about 1.779. A narrower screen such as 4:3 (1.333)
        // gives scalar 1.779 / 1.333 ≈ 1.33 and matches width; even 1920x1080 (1.7778) falls just
        // below and matches width. A wider one such as 2340x1080 (2.167) leaves scalar 0 and
        // matches height.
        float x = 854;
        float y = 480;

        float screenx = Screen.width;
        float screeny = Screen.height;

        float scalar = 0;
        float rateR = x / y;
        float rateM = screenx / screeny;
        if (rateM < rateR)
        {
            scalar = rateR / rateM;
        }

        // The panel's parent must carry a CanvasScaler; matchWidthOrHeight 0 scales by width and 1
        // by height.
        CanvasScaler cs = transform.parent.GetComponent<CanvasScaler>();
        if (scalar == 0)
        {
            cs.matchWidthOrHeight = 1;
        }
        else
        {
            cs.matchWidthOrHeight = 0;
        }
    }


    void OnBtnGetFreeCoinsClick()
    {
        GameMgr.gt = AdGetType.Coins;
        GameManager.GetFreeCoint();
    }

    void OnBtnGetFreeNosClick()
    {
        GameMgr.gt = AdGetType.Nos;
        GameManager.GetFreeCoint();
    }

    void OnBtnNosClick(int i)
    {
        if (StoreClass.storeClass == null)
        {
            return;
        }
        // With no store instance nothing is bought; indexes 0 to 2 pick the three nitro products
        // and any other index does nothing.
        switch (i)
        {
            case 0:
                StoreClass.storeClass.DoIapPurchase("30.nos");
                break;
            case 1:
                StoreClass.storeClass.DoIapPurchase("75.nos");
                break;
            case 2:
                StoreClass.storeClass.DoIapPurchase("150.nos");
                break;
        }
    }

    void OnBtnCloseSet()
    {
        imgSet.gameObject.SetActive(false);
        imgPause.gameObject.SetActive(true);

        // Slider volumes are saved to SetManager here, on closing the settings sheet.
        SetManager.Instance.SoundVolume = soundSlider.value;
        SetManager.Instance.MusicVolume = musicSlider.value;
    }

    void OnBtnResumeClick()
    {
        // HidePanel restores audio and the engine sound before GameView is shown and
        // GamePause(true) is called.
        HidePanel();
        PanelBase<GameView>.Instance.ShowPanel();
        GameMgr.Instance.GamePause(true);
    }

    void OnBtnLoadScene(bool b)
    {
        // timeScale survives a scene load, so it is reset to 1 here. Every AudioSource is
        // re-enabled, undoing ShowGetNos, and the player's engine sound is switched off before
        // leaving.
        Time.timeScale = 1;
        AudioSource [] ass = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < ass.Length; i++)
        {
            ass[i].enabled = true;
        }
        GameMgr.Instance.gameControll.playerCarControll.engineSoundOn.enabled = false;

        // true goes to Garage through the callback given to GameManager.ExitMenu; false shows the
        // Load object and restarts the current scene from the interstitial's callback.
        if (b)
        {
            GameManager.ExitMenu(() => {
                SceneManager.LoadScene("Garage");
            });
        }
        else
        {
            Load.SetActive(true);
            Ads.ads.showAdMobInterstitialOnly(() => {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            });
        }
    }

    void OnBtnShowSetClick()
    {
        ShowSet(SetManager.Instance.MusicVolume, SetManager.Instance.SoundVolume);
    }

    void OnBtnSoundClick()
    {
        SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
        // The label reads Off while muted, and the icon is shown only when not muted.
        txtSound.text = SetManager.Instance.SoundMute == true ? "Off" : "On";

        imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
    }


    void OnBtnBlurClick()
    {
        SetManager.Instance.Blur = !SetManager.Instance.Blur;
        txtBlur.text = SetManager.Instance.Blur == true ? "On" : "Off";

        imgBlur.gameObject.SetActive(SetManager.Instance.Blur);
    }

    void OnBtnOpenGame(int i)
    {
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

    public void ShowPanel()
    {
        UIGameObject.SetActive(true);
        imgPause.gameObject.SetActive(true);
        imgSet.gameObject.SetActive(false);
        imgNos.gameObject.SetActive(false);

        GameMgr.Instance.GamePause(false);

        // The icons are optional: Unity's object null check skips them when they are unassigned.
        if (imgSound)
        {
            imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
        }

        if (imgBlur)
        {
            imgBlur.gameObject.SetActive(SetManager.Instance.Blur);
        }
    }

    public void ShowGetNos()
    {
        UIGameObject.SetActive(true);
        // Every AudioSource present at call time is disabled while the nitro offer is up.
        AudioSource[] ass = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < ass.Length; i++)
        {
            ass[i].enabled = false;
        }


        imgPause.gameObject.SetActive(false);
        imgSet.gameObject.SetActive(false);
        imgNos.gameObject.SetActive(true);

        GameMgr.Instance.GamePause(false);
    }

    public void HidePanel()
    {
        UIGameObject.SetActive(false);
        SoundManager.Instance.BGMVolume = SetManager.Instance.MusicVolume;
        GameMgr.Instance.gameControll.playerCarControll.engineSoundOn.enabled = true;

        // Each source is re-enabled, and looping ones are also restarted with Play; non-looping
        // ones are only re-enabled.
        AudioSource[] ass = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < ass.Length; i++)
        {
            ass[i].enabled = true;
            if (ass[i].loop)
            {
                ass[i].Play();
            }
        }
    }

    void DropControlChange(int i)
    {
        SetManager.Instance.ControlType = i;
        SetController();
    }


    void DropCameraChange(int i)
    {
        SetManager.Instance.CameraType = i;

        SetCamera();
    }

    void ShowSet(float mv, float sv)
    {
        imgSet.gameObject.SetActive(true);
        imgPause.gameObject.SetActive(false);

        musicSlider.value = mv;
        soundSlider.value = sv;
    }

    public void SetCamera()
    {
        // Setting the dropdown value fires onValueChanged when it differs, which calls
        // DropCameraChange and this method once more; that call finds the value already equal, so
        // it goes no deeper. Types outside 0 to 2 leave the camera mode unchanged.
        dropCamera.value = SetManager.Instance.CameraType;
        switch (SetManager.Instance.CameraType)
        {
            case 0:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.TPS;
                break;
            case 1:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.FPS;
                break;
            case 2:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.WHEEL;
                break;
        }
    }

    public void SetController()
    {
        // Same pattern as SetCamera: writing the dropdown can re-enter once through
        // DropControlChange, and only types 0 to 2 switch the controller.
        dropControl.value = SetManager.Instance.ControlType;
        switch (SetManager.Instance.ControlType)
        {
            case 0:
                InputSystem.Instance.SwitchController(0);
                break;
            case 1:
                InputSystem.Instance.SwitchController(1);
                break;
            case 2:
                InputSystem.Instance.SwitchController(2);
                break;
        }
    }

}
