using UnityEngine;

/// <summary>Marks a player car prefab.</summary>
public class PlayShare : MonoBehaviour
{
}
