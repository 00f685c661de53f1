/// <summary>The race rules a track uses.</summary>
public enum GameMode
{
    Classics,
    LimitTime,
    OneVsOne,
    TestDrive,
    WeedOut,
}
