/// <summary>
/// Two play modes: the game is either paused or playing.
/// </summary>
public enum PlayControls
{
    Paused,
    Playing
}
