/*
 * Wraps a single Player record behind a static Instance. It exposes the currencies, unlock flags,
 * gift flags and counters as properties and adds checked spend methods. Star is the only value not
 * stored on Player; it is summed live from MapManager's maps.
 */
using UnityEngine;

public class PlayerManager 
{
    public static PlayerManager Instance;

    private Player player;
    public bool showGift = false;
    public bool showAds = false;

    public PlayerManager()
    {
        Instance = this;
        player =new Player();
        // StartNum rises by one on every construction, which GameContext performs once per run.
        StartNum +=1;
        // These assignments override the field initialisers, so both flags start true for each new
        // PlayerManager.
        showGift = true;
        showAds = true;
    }

    public void AddNos(int num)
    {
        player.Nos += num;
    }

    public void AddCoins(int num)
    {
        player.Coins += num;
    }

    /// <summary>
    /// Spends only when the balance covers the cost. An exact match drops the balance to 0 and
    /// returns true; a shortfall returns false and leaves Coins untouched. GetTickets follows the
    /// same rule.
    /// </summary>
    public bool GetCoins(int num)
    {
        if (num <= player.Coins)
        {
            player.Coins -= num;

            return true;
        }
        else
        {
            return false;
        }
    }

    public int Coins
    {
        get
        {
            return player.Coins;
        }
    }

    public int Tickets
    {
        get { return player.Tickets; }
    }
    public int Nos
    {
        get { return player.Nos; }
        set { player.Nos = value; }
    }

    public void AddTickets(int num)
    {
        player.Tickets += num;
    }

    public bool GetTickets(int num)
    {
        if (num <= player.Tickets)
        {
            player.Tickets -= num;

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Reads MapManager.Instance on every get, so it throws if no MapManager has been constructed
    /// yet.
    /// </summary>
    public int Star
    {
        get
        {
            int star = 0;
            for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
            {
                star += MapManager.Instance.mapList[i].StarNum;
            }

            return star;
        }
    }

    public bool AmateurLocked
    {
        get { return player.AmateurLocked; }
        set { player.AmateurLocked = value; }
    }

    public bool ClassicLocked
    {
        get { return player.ClassicLocked; }
        set { player.ClassicLocked = value; }
    }

    public bool ProfessionalLocked
    {
        get { return player.ProfessionalLocked; }
        set { player.ProfessionalLocked = value; }
    }

    public bool ClubLocked
    {
        get { return player.ClubLocked; }
        set { player.ClubLocked = value; }
    }

    public bool UrbanLocked
    {
        get { return player.UrbanLocked; }
        set { player.UrbanLocked = value; }
    }

    public bool RemoveAds
    {
        get { return player.RemoveAds; }
        set { player.RemoveAds = value; }
    }

    public bool GuideEd
    {
        get { return player.Guideed; }
        set { player.Guideed = value; }
    }

    public bool Gift0
    {
        get { return player.Gift0; }
        set { player.Gift0 = value; }
    }

    public bool Gift1
    {
        get { return player.Gift1; }
        set { player.Gift1 = value; }
    }

    public bool Gift2
    {
        get { return player.Gift2; }
        set { player.Gift2 = value; }
    }

    public int PlayNum
    {
        get { return player.Playnum; }
        set { player.Playnum = value; }
    }

    public int StartNum
    {
        get { return player.Startnum; }
        set { player.Startnum = value; }
    }
}
