using System.Collections.Generic;

/// <summary>
/// The game's states, most recent on top. A NullState lies at the bottom.
/// </summary>
public class StateStack
{
    private readonly List<IState> _states = new List<IState>();

    public StateStack()
    {
        Push(new NullState());
    }

    public IState Top
    {
        get { return _states.Count > 0 ? _states[_states.Count - 1] : null; }
    }

    public void Push(IState state)
    {
        _states.Add(state);
        state.OnPush();
    }

    public void Pop()
    {
        IState top = Top;
        _states.RemoveAt(_states.Count - 1);
        top.OnPop();
    }

    public void Update()
    {
        Top.Update();
    }
}
