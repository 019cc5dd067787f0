/*
 * Drives the crew screen. On push, each card gets its crew member or none, plus a locked flag.
 * Every frame it then reads left, right and back and eases each card's scale toward its focused or
 * default size.
 */
using UnityEngine;

/// <summary>
/// The crew screen: a card for each crew slot (filled, empty or locked). Left and right move the
/// focus; the focused card grows and tilts and its crew member's traits are shown.
/// </summary>
public class StateManageCrew : IState
{
    private readonly ScreenManageCrew _screen;
    private int _focus;

    public StateManageCrew(ScreenManageCrew screen)
    {
        _screen = screen;
    }

    public string IdForCompare
    {
        get { return "manage_crew"; }
    }

    public void OnPush()
    {
        PlayerScript player = MainScript.Main.PlayerScript;
        for (int i = 0; i < _screen.Cards.Length; i++)
        {
            // Card i shows player.Crew[i] if that index exists, and is locked at or past
            // CrewSlots. With 2 slots, 1 crew member and 4 cards: card 0 is filled, card 1 is
            // empty, and cards 2 and 3 are locked.
            _screen.Cards[i].SetCrew(i < player.Crew.Count ? player.Crew[i] : null, i >= player.CrewSlots);
        }
        Focus(0);
        _screen.Control.IsVisible = true;
    }

    public void OnPop()
    {
        _screen.Control.IsVisible = false;
    }

    public void Update()
    {
        Controller controller = MainScript.Main.Controller;
        controller.Update();

        if (controller.MenuLeft)
        {
            // Focus is clamped at both ends, with no wrapping, unlike the pause menu.
            Focus(Mathf.Max(_focus - 1, 0));
        }
        else if (controller.MenuRight)
        {
            Focus(Mathf.Min(_focus + 1, _screen.Cards.Length - 1));
        }
        else if (controller.MenuBack)
        {
            MainScript.Main.States.Pop();
            // Returns early, skipping the animation, because the screen has just been hidden.
            return;
        }

        // Uses unscaled time so the cards animate even with the time scale at zero. A speed of 10
        // at 60 fps gives t of about 0.17, closing about a sixth of the remaining gap each frame.
        float t = Time.unscaledDeltaTime * _screen.CardScaleSpeed;
        for (int i = 0; i < _screen.Cards.Length; i++)
        {
            Transform card = _screen.Cards[i].transform;
            bool focused = i == _focus;
            float scale = Mathf.Lerp(card.localScale.x, focused ? _screen.CardScaleFocus : _screen.CardScaleDefault, t);
            card.localScale = Vector3.one * scale;
            // Rotation snaps at once; only the scale is eased.
            card.localRotation = Quaternion.AngleAxis(focused ? _screen.CardZRotFocus : _screen.CardZRotDefault, Vector3.forward);
        }
    }

    private void Focus(int card)
    {
        _focus = card;
        // Cards set up with no crew member hide the trait details instead.
        CrewStats crew = _screen.Cards[card].Crew;
        if (crew != null)
        {
            _screen.FillTraits(crew.Traits);
            _screen.SetCrewDetailsOpacity(1f);
        }
        else
        {
            _screen.HideTraitDetails();
        }
    }
}
