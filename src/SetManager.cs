/*
 * Exposes the saved settings as properties that read or write storage on every access, with
 * nothing cached, so a value set through one property is returned by the next get. The volumes and
 * the two type indices go through PlayerPrefs, while the mute and blur flags go through
 * Player.GetBool and Player.SetBool. Constructing one makes it the static Instance that
 * SoundManager reads.
 */
using UnityEngine;

/// <summary>The saved settings: volumes, mute, blur, control and camera choice.</summary>
public class SetManager
{
    public static SetManager Instance;

    public SetManager()
    {
        Instance = this;
    }

    /// <summary>
    /// Defaults when nothing is stored: both volumes 1, mute off, blur on, and control and camera
    /// type 0. None of these setters calls PlayerPrefs.Save.
    /// </summary>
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
        get { return Player.GetBool("SoundMute", false); }
        set { Player.SetBool("SoundMute", value); }
    }

    public bool Blur
    {
        get { return Player.GetBool("Blur", true); }
        set { Player.SetBool("Blur", value); }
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
