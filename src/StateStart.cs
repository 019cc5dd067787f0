/// <summary>
/// The start menu. Accept leads on to the island choice, as the IslandChoose start-up does.
/// </summary>
public class StateStart : IState
{
    private readonly StateStack _states;
    private readonly ScreenStart _screen;
    private readonly Controller _controller;

    public StateStart(StateStack states, ScreenStart screen, Controller controller)
    {
        _states = states;
        _screen = screen;
        _controller = controller;
    }

    public string IdForCompare
    {
        get { return "start"; }
    }

    public void Update()
    {
        _controller.Update();
        if (_controller.MenuAccept)
        {
            MainScript main = MainScript.Main;
            _screen.Control.IsVisible = false;
            // Popped before the choice state is pushed, so the choice takes the start screen's
            // place on the stack.
            _states.Pop();

            // Hides the character-select backdrop and the start backdrop that were shown with the
            // menu.
            main.Menus.ScreenCharacterSelect.BackingScenery.gameObject.SetActive(false);
            _screen.Backing.SetActive(false);
            // A new journey always begins in the jungle zone at position 1.
            main.JourneyData.Zone = eZone.Jungle;
            main.JourneyData.Position = 1;
            StateChooseIsland chooseState = new StateChooseIsland(main.ChooseIslandSettings);
            _states.Push(chooseState);
            // The screen and default hardness are set up by this separate TurnOn call.
            chooseState.TurnOn();
        }
    }
}
