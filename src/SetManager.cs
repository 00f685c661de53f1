using UnityEngine;

/// <summary>The saved settings: volumes, mute, blur, control and camera choice.</summary>
public class SetManager
{
    public static SetManager Instance;

    public SetManager()
    {
        Instance = this;
    }

    public float SoundVolume
    {
        get { return PlayerPrefs.GetFloat("SoundVolume", 1); }
        set { PlayerPrefs.SetFloat("SoundVolume", value); }
    }

    public float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); }
    }

    public bool SoundMute
    {
        get { return PlayerPrefs.GetInt("SoundMute", 0) == 1; }
        set { PlayerPrefs.SetInt("SoundMute", value ? 1 : 0); }
    }

    public bool Blur
    {
        get { return PlayerPrefs.GetInt("Blur", 1) == 1; }
        set { PlayerPrefs.SetInt("Blur", value ? 1 : 0); }
    }

    public int ControlType
    {
        get { return PlayerPrefs.GetInt("ControlType", 0); }
        set { PlayerPrefs.SetInt("ControlType", value); }
    }

    public int CameraType
    {
        get { return PlayerPrefs.GetInt("CameraType", 0); }
        set { PlayerPrefs.SetInt("CameraType", value); }
    }
}
