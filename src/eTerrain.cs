/// <summary>
/// Two terrain kinds; Sea is zero, so an unset value reads Sea.
/// </summary>
public enum eTerrain
{
    Sea,
    Land
}
