using UnityEngine;

/// <summary>Frees resources no longer in use.</summary>
public class ResManager
{
    public static ResManager Instance;

    public ResManager()
    {
        Instance = this;
    }

    public void UnLoadAll()
    {
        Resources.UnloadUnusedAssets();
    }
}
