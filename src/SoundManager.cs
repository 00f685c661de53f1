/*
 * Plays looping background music and one-shot interface clips, reading SetManager.Instance on
 * every call, so a SetManager must exist before Init. Init publishes the instance and starts the
 * music. PlayAudio plays the first clip whose name matches at the saved sound volume, and does
 * nothing when muted or when no clip matches.
 */
using UnityEngine;

/// <summary>Music and interface sounds on the game's persistent object, following the saved settings.</summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource musicAudioCSource;

    public AudioSource btnAudioSource;

    public AudioClip[] clips = new AudioClip[0];

    /// <summary>
    /// Write-only: it changes the live music volume without storing it in SetManager.
    /// </summary>
    public float BGMVolume
    {
        set { musicAudioCSource.volume = value; }
    }

    public void Init()
    {
        Instance = this;
        PlayBGM();
    }

    public void PlayAudio(string clipName)
    {
        if (SetManager.Instance.SoundMute)
        {
            return;
        }
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == clipName)
            {
                btnAudioSource.PlayOneShot(clips[i], SetManager.Instance.SoundVolume);
                return;
            }
        }
    }

    public void PlayBGM()
    {
        if (SetManager.Instance.SoundMute)
        {
            musicAudioCSource.Stop();
            return;
        }
        musicAudioCSource.volume = SetManager.Instance.MusicVolume;
        musicAudioCSource.loop = true;
        musicAudioCSource.Play();
    }
}
