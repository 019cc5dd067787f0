/// <summary>
/// Control icon kinds; Accept, value zero, is the only one.
/// </summary>
public enum eControlIcon
{
    Accept
}
