/// <summary>Track tiers; a tier's index in GameData.unLockedStars is the star count that unlocks the next tier.</summary>
public enum EMapType
{
    Amateur,
    Asphalt,
    Urban,
    Club,
    Professional,
}
