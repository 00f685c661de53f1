/// <summary>A finished race's time, rank, stars and coin bonuses for the results screen.</summary>
public class OverArgs
{
    public int minute;

    public int second;

    public float millisecond;

    public int rank;

    public int star;

    public int starCoins;

    public int flyCoins;

    public int NosCoins;

    public int safeCoins;

    public float flyTime;

    public float NosTime;

    public float safeTime;

    public int allCoins
    {
        get { return starCoins + flyCoins + NosCoins + safeCoins; }
    }
}
