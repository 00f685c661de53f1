/*
 * Builds the fixed set of 145 maps once and splits them by id into five tiers, each with its own
 * AI acceleration and top speed. For each tier it remembers a position in the *CurrentMapIndex
 * fields. That position starts at the tier's last unlocked map, is updated from currentMap by
 * UpdateCurrentMapIndex, and is read back by OtherListMap when the player switches tier. The Star
 * properties total StarNum per tier.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;


public class MapManager
{
    public static MapManager Instance;
    public Map currentMap;

    public List<Map> mapList = new List<Map>();
    public List<Map> Amateur = new List<Map>();
    public List<Map> Urban = new List<Map>();
    public List<Map> Club = new List<Map>();
    public List<Map> Professional = new List<Map>();
    public List<Map> Classic = new List<Map>();

    public int amateurCurrentMapIndex = 0;
    public int urbanCurrentMapIndex = 0;
    public int clubCurrentMapIndex = 0;
    public int professionalCurrentMapIndex = 0;
    public int classicCurrentMapIndex = 0;
    public int limitTimeIndex = 0;

    /// <summary>
    /// Sums StarNum over this tier's maps; the other four tier properties do the same over their
    /// own lists.
    /// </summary>
    public int AmateurStar
    {
        get
        {
            int star = 0;
            for (int i = 0; i < Amateur.Count; i++)
            {
                star += Amateur[i].StarNum;
            }
            return star;
        }
    }
    public int UrbanStar
    {
        get
        {
            int star = 0;
            for (int i = 0; i < Urban.Count; i++)
            {
                star += Urban[i].StarNum;
            }
            return star;
        }
    }
    public int ClubStar
    {
        get
        {
            int star = 0;
            for (int i = 0; i < Club.Count; i++)
            {
                star += Club[i].StarNum;
            }
            return star;
        }
    }
    public int ProfessionalStar
    {
        get
        {
            int star = 0;
            for (int i = 0; i < Professional.Count; i++)
            {
                star += Professional[i].StarNum;
            }
            return star;
        }
    }
    public int ClassicStar
    {
        get
        {
            int star = 0;
            for (int i = 0; i < Classic.Count; i++)
            {
                star += Classic[i].StarNum;
            }
            return star;
        }
    }

    public MapManager()
    {
        Instance = this;

        // The tiers by id are 0–9 Amateur (10 maps), 10–35 Urban (26), 36–65 Club (30), 66–94
        // Professional (29) and 95–144 Classic (50). The tier selects entries 0 to 4 of
        // GameData.aiAcc and aiCarMaxSpeed.
        for (int i = 0; i < 145; i++)
        {
            Map map = new Map(i);

            mapList.Add(map);

            if (i <= 9)
            {
                map.aiAcc = GameData.aiAcc[0];
                map.aiMaxSpeed = GameData.aiCarMaxSpeed[0];
                Amateur.Add(map);
            }
            else if (i <= 35 && i > 9)
            {
                map.aiAcc = GameData.aiAcc[1];
                map.aiMaxSpeed = GameData.aiCarMaxSpeed[1];
                Urban.Add(map);
            }
            else if (i <= 65 && i > 35)
            {
                map.aiAcc = GameData.aiAcc[2];
                map.aiMaxSpeed = GameData.aiCarMaxSpeed[2];
                Club.Add(map);
            }
            else if (i <= 94 && i > 65)
            {
                map.aiAcc = GameData.aiAcc[3];
                map.aiMaxSpeed = GameData.aiCarMaxSpeed[3];
                Professional.Add(map);
            }
            else if (i <= 144 && i > 94)
            {
                map.aiAcc = GameData.aiAcc[4];
                map.aiMaxSpeed = GameData.aiCarMaxSpeed[4];
                Classic.Add(map);
            }
        }

        // The first map of every tier is unlocked here, so each tier has a playable map and
        // InitIndex always finds one.
        mapList[0].Locked = false;
        mapList[10].Locked = false;
        mapList[36].Locked = false;
        mapList[66].Locked = false;
        mapList[95].Locked = false;

        InitIndex(Amateur, ref amateurCurrentMapIndex);
        InitIndex(Urban, ref urbanCurrentMapIndex);
        InitIndex(Club, ref clubCurrentMapIndex);
        InitIndex(Professional, ref professionalCurrentMapIndex);
        InitIndex(Classic, ref classicCurrentMapIndex);

        // Amateur starts at id 0, so its local index equals the position in mapList and the same
        // number selects the map.
        currentMap = mapList[amateurCurrentMapIndex];
    }

    /// <summary>
    /// Scans the whole list and keeps overwriting index, so it ends at the highest unlocked
    /// position. For example, Urban with ids 10, 11 and 12 unlocked gives 2. Gaps between unlocked
    /// maps are not checked.
    /// </summary>
    private void InitIndex(List<Map> maps, ref int index)
    {
        for (int i = 0; i < maps.Count; i++)
        {
            if (!maps[i].Locked)
            {
                index = i;
            }
        }
    }

    /// <summary>
    /// Contains runs before IndexOf, so only the tier that holds currentMap is written; a map in no
    /// tier changes nothing.
    /// </summary>
    public void UpdateCurrentMapIndex()
    {
        if (Amateur.Contains(currentMap))
        {
            amateurCurrentMapIndex = Amateur.IndexOf(currentMap);
        }
        else if (Urban.Contains(currentMap))
        {
            urbanCurrentMapIndex = Urban.IndexOf(currentMap);
        }
        else if (Club.Contains(currentMap))
        {
            clubCurrentMapIndex = Club.IndexOf(currentMap);
        }
        else if (Professional.Contains(currentMap))
        {
            professionalCurrentMapIndex = Professional.IndexOf(currentMap);
        }
        else if (Classic.Contains(currentMap))
        {
            classicCurrentMapIndex = Classic.IndexOf(currentMap);
        }
    }

    /// <summary>
    /// Moves to the next id only if that map is unlocked, treating currentMap.Id as its position in
    /// mapList. Because it walks mapList rather than a tier list, it can cross a tier boundary,
    /// e.g. from map 9 into Urban's map 10. On the last map it does nothing.
    /// </summary>
    public void UpdateCurrentMapList()
    {
        if (currentMap != mapList[mapList.Count - 1])
        {
            if (!mapList[currentMap.Id + 1].Locked)
            {
                currentMap = mapList[currentMap.Id + 1];
            }
        }
    }

    private void SelectedNextMap(List<Map> maps)
    {
        for (int i = 0; i < maps.Count; i++)
        {
            if (!maps[i].Locked)
            {
                currentMap = maps[i];
            }
        }
    }

    /// <summary>
    /// Levels 0 to 4 pick Amateur through Classic at the remembered position; any other level
    /// leaves currentMap unchanged.
    /// </summary>
    public void OtherListMap(int level)
    {
        switch (level)
        {
            case 0:
                currentMap = Amateur[amateurCurrentMapIndex];
                break;
            case 1:
                currentMap = Urban[urbanCurrentMapIndex];
                break;
            case 2:
                currentMap = Club[clubCurrentMapIndex];
                break;
            case 3:
                currentMap = Professional[professionalCurrentMapIndex];
                break;
            case 4:
                currentMap = Classic[classicCurrentMapIndex];
                break;
        }
    }
}
