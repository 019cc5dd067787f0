/// <summary>
/// A state of the game on MainScript's StateStack; only the top one is updated.
/// </summary>
public interface IState
{
    string IdForCompare { get; }

    void Update();

    void OnPush()
    {
    }

    void OnPop()
    {
    }
}
