// Stand-in for the publisher SDK's GameInterface: the game's receiver of rewarded-ad coins.
public abstract class GameInterface
{
    internal static GameInterface receiver;

    public abstract void AddCoins(int num);

    public void SetInterface(GameInterface gi)
    {
        receiver = gi;
    }
}
