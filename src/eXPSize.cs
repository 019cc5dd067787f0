/// <summary>
/// XP sizes ordered 0 to 2, smallest first, with Small the default.
/// </summary>
public enum eXPSize
{
    Small,
    Medium,
    Large
}
