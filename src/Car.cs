using UnityEngine;

/// <summary>One player car: stats from GameData and its saved lock.</summary>
public class Car
{
    public int id;

    public CarLevel carLevel;

    public float CurrentMaxSpeed;

    public float CurrentAcc;

    public float CurrentBrake;

    public float CurrentFuel;

    public Car(int id)
    {
        this.id = id;
        carLevel = GameData.carLevel[id];
        CurrentMaxSpeed = GameData.carMaxSpeed[id];
        CurrentAcc = GameData.carAcc[id];
        CurrentBrake = GameData.carBrake[id];
        CurrentFuel = GameData.carFuel[id];
    }

    public bool Locked
    {
        get { return PlayerPrefs.GetInt("Car" + id + "Locked", id == 0 ? 0 : 1) == 1; }
        set { PlayerPrefs.SetInt("Car" + id + "Locked", value ? 1 : 0); }
    }
}
