/// <summary>
/// Holds one flag recording whether it was opened from the start screen.
/// </summary>
public class StateMenuVault
{
    public bool WasOpenedFromStartScreen;
}
