/*
 * One track, with its rules computed from the id and its progress saved under keys that start with
 * "Map" + Id.
 */
using UnityEngine;

/// <summary>One track: its rules derived from the id, and its saved lock, stars and best time.</summary>
public class Map
{
    public int Id;

    public int sceneId;

    public GameMode gameMode;

    public CarLevel limitCar;

    public int aiNum;

    public int lap;

    public float PassTime;

    public int StarLocked;

    public float aiAcc;

    public float aiMaxSpeed;

    public Map(int id)
    {
        Id = id;
        // For id 7: sceneId is 1, gameMode is (GameMode)2, and because 7 % 4 == 3, limitCar is
        // (CarLevel)(1 + 1 % 3) = (CarLevel)2. PassTime is 67 and StarLocked is 14.
        sceneId = id % GameData.sceneNum;
        gameMode = (GameMode)(id % 5);
        // Only ids where id % 4 == 3 get a car limit, which cycles through CarLevel values 1 to 3.
        limitCar = id % 4 == 3 ? (CarLevel)(1 + id / 4 % 3) : CarLevel.AnyCar;
        // OneVsOne races have one rival; every other mode has three.
        aiNum = gameMode == GameMode.OneVsOne ? 1 : 3;
        lap = 3;
        PassTime = 60 + id;
        StarLocked = id * 2;
    }

    public bool Locked
    {
        // Every map reads as locked until false is saved for it.
        get { return Player.GetBool("Map" + Id + "Locked", true); }
        set { Player.SetBool("Map" + Id + "Locked", value); }
    }

    public int StarNum
    {
        // Stars and best time default to 0 for a track never finished.
        get { return PlayerPrefs.GetInt("Map" + Id + "StarNum", 0); }
        set { PlayerPrefs.SetInt("Map" + Id + "StarNum", value); }
    }

    public int BestMinute
    {
        get { return PlayerPrefs.GetInt("Map" + Id + "BestMinute", 0); }
        set { PlayerPrefs.SetInt("Map" + Id + "BestMinute", value); }
    }

    public int BestSecond
    {
        get { return PlayerPrefs.GetInt("Map" + Id + "BestSecond", 0); }
        set { PlayerPrefs.SetInt("Map" + Id + "BestSecond", value); }
    }

    public float BestMillisecond
    {
        get { return PlayerPrefs.GetFloat("Map" + Id + "BestMillisecond", 0); }
        set { PlayerPrefs.SetFloat("Map" + Id + "BestMillisecond", value); }
    }
}
