/// <summary>Fixed game data: diamond packs, tier unlock costs, AI and car stats.</summary>
public static class GameData
{
    public static int[] diamonds = { 100, 210, 340, 600, 950, 2000, 3500, 7500 };

    /// <summary>
    /// Five entries, one per tier lock in Player; the first tier costs nothing in stars or
    /// diamonds.
    /// </summary>
    public static int[] unLockedStars = { 0, 20, 60, 120, 200 };

    public static int[] unLockedDiamond = { 0, 100, 200, 400, 800 };

    public static float[] aiAcc = { 2000, 2500, 3000, 3500, 4000 };

    public static float[] aiCarMaxSpeed = { 120, 140, 160, 180, 200 };

    /// <summary>
    /// Each car array has 14 entries indexed by car id. Max speed rises by 5 per id, from 150 to
    /// 215.
    /// </summary>
    public static float[] carMaxSpeed = { 150, 155, 160, 165, 170, 175, 180, 185, 190, 195, 200, 205, 210, 215 };

    public static float[] carAcc = { 2000, 2100, 2200, 2300, 2400, 2500, 2600, 2700, 2800, 2900, 3000, 3100, 3200, 3300 };

    public static float[] carBrake = { 2000, 2050, 2100, 2150, 2200, 2250, 2300, 2350, 2400, 2450, 2500, 2550, 2600, 2650 };

    public static float[] carFuel = { 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43 };

    /// <summary>
    /// Ids 0 to 4 are Street cars, 5 to 9 Sport and 10 to 13 Super.
    /// </summary>
    public static CarLevel[] carLevel =
    {
        CarLevel.Street, CarLevel.Street, CarLevel.Street, CarLevel.Street, CarLevel.Street,
        CarLevel.Sport, CarLevel.Sport, CarLevel.Sport, CarLevel.Sport, CarLevel.Sport,
        CarLevel.Super, CarLevel.Super, CarLevel.Super, CarLevel.Super,
    };

    /// <summary>
    /// Map takes id % sceneNum as its sceneId.
    /// </summary>
    public const int sceneNum = 2;
}
