/// <summary>
/// The bottom of the state stack: nothing runs under it.
/// </summary>
public class NullState : IState
{
    public string IdForCompare
    {
        get { return "null"; }
    }

    public void Update()
    {
    }
}
