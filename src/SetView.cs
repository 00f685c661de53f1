/*
 * Drives the settings window: ShowSetting copies sound, blur, camera, control and volume values
 * from SetManager into the controls, and the controls write back. Toggles and dropdowns store into
 * SetManager at once. The sliders only change the live audio source volumes, and their values
 * reach SetManager when the close button calls CloseApply.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView : PanelBase<SetView> {

    public Button btnSound;
    public Button btnBlur;
    public Button btnClose;

    public Text txtSound;
    public Text txtBlur;
    public Image imgSet;
    public Image imgSound;
    public Image imgBlur;

    public Dropdown dropCamera;
    public Dropdown dropControl;

    public Slider musicSlider;
    public Slider soundSlider;
    // Use this for initialization
    public override void Awake()
    {
        base.Awake();

        // New event objects replace any listeners the controls already had, so only the handlers
        // added here run.
        Dropdown.DropdownEvent de1 = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = de1;
        de1.AddListener(DropCameraChange);

        Dropdown.DropdownEvent de2 = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = de2;
        de2.AddListener(DropControlChange);

        Slider.SliderEvent se1 = new Slider.SliderEvent();
        se1.AddListener(MusicSliderValueChange);
        musicSlider.onValueChanged = se1;

        Slider.SliderEvent se2 = new Slider.SliderEvent();
        se2.AddListener(SoundSliderValueChange);
        soundSlider.onValueChanged = se2;

        RegisterBtn(btnSound, OnBtnSoundClick);
        RegisterBtn(btnBlur, OnBtnBlurClick);
        RegisterBtn(btnClose, OnBtnCloseClick);
    }

    void OnBtnSoundClick()
    {
        SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
        // The string overload sets the label and the bool overload the icon; muted shows Off and
        // hides the icon.
        UpdateSound(SetManager.Instance.SoundMute == true ? "Off" : "On");
        UpdateSound(!SetManager.Instance.SoundMute);
        SoundManager.Instance.PlayBGM();
    }
    
    void OnBtnBlurClick()
    {
        SetManager.Instance.Blur = !SetManager.Instance.Blur;
        UpdateBlur(SetManager.Instance.Blur == true ? "On" : "Off");
        UpdateBlur(SetManager.Instance.Blur);
    }

    void OnBtnCloseClick()
    {
        UIGameObject.SetActive(false);
        CloseApply();
    }

    public void ShowSetting()
    {
        ShowSetWindow();

        UpdateSound(SetManager.Instance.SoundMute == true ? "Off" : "On");
        UpdateBlur(SetManager.Instance.Blur == true ? "On" : "Off");

        UpdateSound(!SetManager.Instance.SoundMute);
        UpdateBlur(SetManager.Instance.Blur);

        // These assignments fire the listeners when a value differs: the dropdowns store the same
        // types back, and the sliders push the saved volumes into the live audio sources.
        dropCamera.value = SetManager.Instance.CameraType;
        dropControl.value= SetManager.Instance.ControlType;

        musicSlider.value = SetManager.Instance.MusicVolume;
        soundSlider.value = SetManager.Instance.SoundVolume;
    }



    public void DropControlChange(int i)
    {
        // Only the stored type changes here; nothing is applied to the input system or camera.
        SetManager.Instance.ControlType = i;
    }


    public void DropCameraChange(int i)
    {
        SetManager.Instance.CameraType = i;
    }

    public void CloseApply()
    {
        SetManager.Instance.SoundVolume = soundSlider.value;
        SetManager.Instance.MusicVolume= musicSlider.value;
    }

    public void UpdateSound(string str)
    {
        txtSound.text = str;
    }

    public void UpdateSound(bool b)
    {
        // The icon is optional; an unassigned reference is skipped.
        if (imgSound)
        {
            imgSound.gameObject.SetActive(b);
        }        
    }

    public void UpdateBlur(string str)
    {
        txtBlur.text = str;
    }

    public void UpdateBlur(bool b)
    {
        if (imgBlur)
        {
            imgBlur.gameObject.SetActive(b);
        }        
    }

    public void ShowSetWindow()
    {
        UIGameObject.SetActive(true);
        imgSet.gameObject.SetActive(true);
    }


    void MusicSliderValueChange(float f)
    {
        // The live music volume changes at once, while SetManager keeps its old value until
        // CloseApply.
        SoundManager.Instance.musicAudioCSource.volume = f;
    }

    void SoundSliderValueChange(float f)
    {
        SoundManager.Instance.btnAudioSource.volume = f;
    }
}
