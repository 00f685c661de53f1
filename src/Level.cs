using UnityEngine;

/// <summary>
/// Layout of one race scene: direction, spawn points, rank waypoint range and AI routes.
/// </summary>
public class Level
{
    public bool isForward;
    public Transform playerSpawnPoint;
    public int currentRankWayPoint;
    public int startRank;
    public int endRank;
    public bool lapOutStart;
    public GameObject fireEndPos;
    public RCC_AIWaypointsContainer[] routes;
    public Transform[] spawnPoints;
}
