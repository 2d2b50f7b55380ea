/// <summary>
/// Visual effect choices for an item: pulsing, fading or none.
/// </summary>
public enum ItemEffect
{
    Pulsing,
    Fade,
    None
}
