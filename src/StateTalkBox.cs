/// <summary>
/// Its constructor takes the main script and stores nothing from it.
/// </summary>
public class StateTalkBox
{
    public StateTalkBox(MainScript main)
    {
    }
}
