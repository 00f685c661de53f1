using UnityEngine;

/// <summary>Frame time that ignores the time scale, so animations run while the game is paused.</summary>
public static class TimeWJ
{
    public static float DeltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
