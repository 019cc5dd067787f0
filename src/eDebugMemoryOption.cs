/// <summary>
/// Debug memory option with a single value, None, equal to zero.
/// </summary>
public enum eDebugMemoryOption
{
    None
}
