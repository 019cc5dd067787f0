/// <summary>
/// Its constructor takes the main script but keeps nothing from it.
/// </summary>
public class StateMessageBox
{
    public StateMessageBox(MainScript main)
    {
    }
}
