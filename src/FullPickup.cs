using UnityEngine;

/// <summary>
/// A fuel pickup on the track: while the race runs, each time the player's car comes within reach
/// after being farther off, as a trigger's enter would, it adds its fuel. It stays for the next
/// lap; AI cars take nothing.
/// </summary>
public class FullPickup : MonoBehaviour
{
    public int full = 10;

    private const float reach = 3f;
    private bool inReach;

    private void Update()
    {
        GameControll gc = GameMgr.Instance.gameControll;
        if (!gc.start)
        {
            return;
        }
        bool near = Vector3.Distance(gc.playerCarControll.transform.position, transform.position) <= reach;
        if (near && !inReach)
        {
            gc.AddFull(full);
        }
        inReach = near;
    }
}
