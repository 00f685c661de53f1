using System.Collections.Generic;
using UnityEngine;

/// <summary>Race-scene pool: keeps a few inactive copies of each prefab the scene gives it.</summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    public GameObject[] prefabs = new GameObject[0];

    private List<GameObject> pool = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public void InitAllPool()
    {
        for (int i = 0; i < prefabs.Length; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                GameObject go = Instantiate(prefabs[i]);
                go.SetActive(false);
                pool.Add(go);
            }
        }
    }
}
