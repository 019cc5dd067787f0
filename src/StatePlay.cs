/// <summary>
/// Play on the island: the map and crew buttons open their screens, Accept uses the chosen
/// trigger.
/// </summary>
public class StatePlay : IState
{
    private readonly MainScript _main;

    public StatePlay(MainScript main)
    {
        _main = main;
    }

    public string IdForCompare
    {
        get { return "play"; }
    }

    public void Update()
    {
        Controller controller = _main.Controller;
        controller.Update();

        if (controller.TouchpadPressed)
        {
            _main.States.Push(new StateMap(_main.Menus.ScreenMap));
        }
        else if (controller.R1Pressed)
        {
            _main.States.Push(new StateManageCrew(_main.Menus.ScreenManageCrew));
        }
        else if (controller.AcceptPressed)
        {
            _main.TriggerSet.Use();
        }
    }
}
