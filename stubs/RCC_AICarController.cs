// Stand-in for the car asset's AI driver: holds the car's route and works out its distance, laps and rank along the rank waypoints.
using System.Collections.Generic;
using UnityEngine;

public class RCC_AICarController : MonoBehaviour
{
    public RCC_AIWaypointsContainer waypointsContainer;
    public RCC_CarControllerV3 carController;
    public float maximumSpeed = 100f;
    public int nextWaypoint;
    public int currentRankWaypoint;
    public int nextRankWaypoint;
    public int endRankWaypoint;
    public int rank;
    public int lap;
    public Vector3 currentDir;

    const float PassRadius = 3f;

    RCC_AIWaypointsContainer rankWay;
    bool lapOutStart;
    float passedDistance;
    float distance;

    void Awake()
    {
        if (carController == null)
        {
            carController = GetComponent<RCC_CarControllerV3>();
        }
    }

    void Update()
    {
        // This stub only holds the gas at full every frame. The asset's AI driver also sets
        // steering and braking from its waypoints; here the stub car controller steers toward
        // nextWaypoint itself.
        carController.gasInput = 1;
    }

    public void SetRankWayPoint(RCC_AIWaypointsContainer rankWay, bool isForward, int startRank, int endRank, int nextRank, int currentRankWaypoint, bool lapOutStart)
    {
        this.rankWay = rankWay;
        endRankWaypoint = endRank;
        nextRankWaypoint = nextRank;
        this.currentRankWaypoint = currentRankWaypoint;
        this.lapOutStart = lapOutStart;
    }

    public void CalculateForwardDis()
    {
        CalculateDis(1);
    }

    public void CalculateBackDis()
    {
        CalculateDis(-1);
    }

    /// <summary>Passes at most one rank waypoint a call; step is +1 forward, -1 backward.</summary>
    void CalculateDis(int step)
    {
        Vector3 current = rankWay.waypoints[currentRankWaypoint].position;
        Vector3 next = rankWay.waypoints[nextRankWaypoint].position;
        float length = Vector3.Distance(current, next);
        if (Vector3.Dot(transform.position - current, (next - current).normalized) >= length || Vector3.Distance(transform.position, next) <= PassRadius)
        {
            if (nextRankWaypoint == endRankWaypoint)
            {
                if (lapOutStart)
                {
                    lapOutStart = false;
                }
                else
                {
                    lap++;
                }
            }
            passedDistance += length;
            int count = rankWay.waypoints.Count;
            currentRankWaypoint = nextRankWaypoint;
            nextRankWaypoint = (nextRankWaypoint + step + count) % count;
            current = next;
            next = rankWay.waypoints[nextRankWaypoint].position;
        }
        currentDir = (next - current).normalized;
        distance = passedDistance + Vector3.Dot(transform.position - current, currentDir);
    }

    public void CalculateRankForward(List<RCC_AICarController> cars)
    {
        rank = 1;
        for (int i = 0; i < cars.Count; i++)
        {
            if (cars[i].distance > distance)
            {
                rank++;
            }
        }
    }

    public void CalculateRankBack(List<RCC_AICarController> cars)
    {
        CalculateRankForward(cars);
    }

    public void RestPos()
    {
        Vector3 current = rankWay.waypoints[currentRankWaypoint].position;
        transform.position = current;
        transform.rotation = Quaternion.LookRotation(rankWay.waypoints[nextRankWaypoint].position - current);
    }
}
