/// <summary>Car classes; a track limited to a class takes only cars of that class.</summary>
public enum CarLevel
{
    AnyCar,
    Street,
    Sport,
    Super,
}
