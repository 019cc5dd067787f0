/// <summary>
/// Node outcome with two values; Success is zero and so the default.
/// </summary>
public enum eNodeResult
{
    Success,
    Fail
}
