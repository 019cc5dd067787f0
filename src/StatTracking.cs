/// <summary>
/// An empty class with no fields or methods at all.
/// </summary>
public class StatTracking
{
}
