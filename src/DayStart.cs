/// <summary>
/// Where DayNightUIScript.Play starts the first cycle: at dawn (the end of night), or at the
/// TimeCycle it holds, 0 being noon.
/// </summary>
public enum DayStart
{
    Noon,
    Dawn
}
