/// <summary>
/// Zones numbered 0 to 5; Tutorial comes last, after the five others.
/// </summary>
public enum eZone
{
    Jungle,
    Swamp,
    Desert,
    Snow,
    Atlantis,
    Tutorial
}
