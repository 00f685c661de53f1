/// <summary>One player car: stats from GameData and its saved lock.</summary>
public class Car
{
    public int id;

    public CarLevel carLevel;

    public float CurrentMaxSpeed;

    public float CurrentAcc;

    public float CurrentBrake;

    public float CurrentFuel;

    /// <summary>
    /// Stats are copied from the GameData arrays at index id, so id must lie between 0 and 13.
    /// </summary>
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
        // Car 0 is unlocked by default; every other car stays locked until false is saved.
        get { return Player.GetBool("Car" + id + "Locked", id != 0); }
        set { Player.SetBool("Car" + id + "Locked", value); }
    }
}
