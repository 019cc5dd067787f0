/// <summary>
/// The island choice: left and right pick the hardness, Accept generates the island.
/// </summary>
public class StateChooseIsland : IState
{
    private readonly IslandChooseSettings _settings;

    public StateChooseIsland(IslandChooseSettings settings)
    {
        _settings = settings;
    }

    public string IdForCompare
    {
        get { return "choose_island"; }
    }

    private static ScreenChooseIsland Screen
    {
        get { return MainScript.Main.Menus.ScreenChooseIsland; }
    }

    public void TurnOn()
    {
        Screen.Control.IsVisible = true;
        // Each time the screen opens, the hardness goes back to the settings' default rather than
        // the last pick.
        Screen.HardnessPanel.Select(_settings.DefaultHardness);
    }

    public void Update()
    {
        MainScript main = MainScript.Main;
        Controller controller = main.Controller;
        controller.Update();

        // Only one input acts per frame: left wins over right, and either wins over accept.
        if (controller.MenuLeft)
        {
            Screen.HardnessPanel.Move(-1);
        }
        else if (controller.MenuRight)
        {
            Screen.HardnessPanel.Move(1);
        }
        else if (controller.MenuAccept)
        {
            Screen.Control.IsVisible = false;
            // Stored on the journey before this state is popped and before Init reads the
            // journey's current island.
            main.JourneyData.Hardness = Screen.HardnessPanel.Hardness;
            // Popping exposes the state below, which the next line casts to StateGenerate; any
            // other state there makes the cast throw.
            main.States.Pop();
            ((StateGenerate)main.States.Top).Init(main.JourneyData.Current);
        }
    }
}
