/*
 * The player's saved progress, read from and written to PlayerPrefs on every access, with no
 * cached copy. GetBool and SetBool store a flag as 0 or 1 under its key.
 */
using UnityEngine;

/// <summary>The player's saved progress: money, nitro, tier locks, purchases and counters; GetBool/SetBool keep a saved flag as 0 or 1.</summary>
public class Player
{
    public int Coins
    {
        get { return PlayerPrefs.GetInt("Coins", 0); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public int Tickets
    {
        get { return PlayerPrefs.GetInt("Tickets", 0); }
        set { PlayerPrefs.SetInt("Tickets", value); }
    }

    public int Nos
    {
        get { return PlayerPrefs.GetInt("Nos", 0); }
        set { PlayerPrefs.SetInt("Nos", value); }
    }

    public bool AmateurLocked
    {
        // The Amateur tier starts unlocked; every later tier starts locked.
        get { return GetBool("AmaterueLocked", false); }
        set { SetBool("AmaterueLocked", value); }
    }

    public bool UrbanLocked
    {
        get { return GetBool("UrbanLocked", true); }
        set { SetBool("UrbanLocked", value); }
    }

    public bool ClubLocked
    {
        get { return GetBool("ClubLocked", true); }
        set { SetBool("ClubLocked", value); }
    }

    public bool ProfessionalLocked
    {
        get { return GetBool("ProfessionalLocked", true); }
        set { SetBool("ProfessionalLocked", value); }
    }

    public bool ClassicLocked
    {
        get { return GetBool("ClassicLocked", true); }
        set { SetBool("ClassicLocked", value); }
    }

    /// <summary>
    /// These flags are false until set, so the remove-ads purchase, the finished tutorial and each
    /// gift start off.
    /// </summary>
    public bool RemoveAds
    {
        get { return GetBool("RemoveAds", false); }
        set { SetBool("RemoveAds", value); }
    }

    public bool Guideed
    {
        get { return GetBool("Guideed", false); }
        set { SetBool("Guideed", value); }
    }

    public bool Gift0
    {
        get { return GetBool("Gift0", false); }
        set { SetBool("Gift0", value); }
    }

    public bool Gift1
    {
        get { return GetBool("Gift1", false); }
        set { SetBool("Gift1", value); }
    }

    public bool Gift2
    {
        get { return GetBool("Gift2", false); }
        set { SetBool("Gift2", value); }
    }

    /// <summary>
    /// The play and start counters start at 0.
    /// </summary>
    public int Playnum
    {
        get { return PlayerPrefs.GetInt("Playnum", 0); }
        set { PlayerPrefs.SetInt("Playnum", value); }
    }

    public int Startnum
    {
        get { return PlayerPrefs.GetInt("Startnum", 0); }
        set { PlayerPrefs.SetInt("Startnum", value); }
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        // Only a stored 1 reads as true; a stored 2 reads as false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
