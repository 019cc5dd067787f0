/// <summary>
/// The hire screen for one crew member: Accept hires him into the player's crew, back leaves.
/// </summary>
public class StateHireCrew : IState
{
    private readonly ScreenCrewHire _screen;
    private readonly CrewStats _crew;

    public StateHireCrew(ScreenCrewHire screen, CrewStats crew)
    {
        _screen = screen;
        _crew = crew;
    }

    public string IdForCompare
    {
        get { return "hire_crew"; }
    }

    /// <summary>
    /// Fills the card and traits from this crew member and shows the details fully opaque before
    /// the screen appears.
    /// </summary>
    public void OnPush()
    {
        _screen.Card.SetCrew(_crew, false);
        _screen.FillTraits(_crew.Traits);
        _screen.SetCrewDetailsOpacity(1f);
        _screen.Control.IsVisible = true;
    }

    public void OnPop()
    {
        _screen.Control.IsVisible = false;
    }

    /// <summary>
    /// Accept is checked before back; either one pops, and OnPop hides the screen.
    /// </summary>
    public void Update()
    {
        MainScript main = MainScript.Main;
        main.Controller.Update();

        if (main.Controller.MenuAccept)
        {
            // Needs an AITracker on the crew member's object. The member is marked hired before
            // joining the player's crew.
            _crew.GetComponent<AITracker>().Hired = true;
            main.PlayerScript.AddCrew(_crew);
            main.States.Pop();
        }
        else if (main.Controller.MenuBack)
        {
            main.States.Pop();
        }
    }
}
