/*
 * Runs the debug warp menu. On push, each option is labelled with the zone whose enum value equals
 * its index. Up and down then move a wrapping focus, and Accept warps to the focused zone.
 */
using UnityEngine;

/// <summary>
/// The debug warp screen: the zone picked is generated at once.
/// </summary>
public class StateWarp : IState
{
    private readonly StateStack _states;
    private readonly ScreenWarp _screen;
    private readonly Controller _controller;
    private int _focus;

    public StateWarp(StateStack states, ScreenWarp screen, Controller controller)
    {
        _states = states;
        _screen = screen;
        _controller = controller;
    }

    public string IdForCompare
    {
        get { return "warp"; }
    }

    public void OnPush()
    {
        for (int i = 0; i < _screen.Options.Length; i++)
        {
            // Option i shows zone i. An index past the last zone would print as a plain number,
            // since enum ToString does so for undefined values.
            _screen.Options[i].Text = ((eZone)i).ToString();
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
        _controller.Update(Time.unscaledDeltaTime);

        int count = _screen.Options.Length;
        if (_controller.MenuUp)
        {
            // Wraps upward: with focus 0 of 4 options, (0 + 4 - 1) % 4 = 3.
            Focus((_focus + count - 1) % count);
        }
        else if (_controller.MenuDown)
        {
            Focus((_focus + 1) % count);
        }
        else if (_controller.MenuAccept)
        {
            // Casts the focus index back to the zone, matching the label it showed.
            MainScript.Main.Warp((eZone)_focus);
        }
    }

    private void Focus(int option)
    {
        _focus = option;
        for (int i = 0; i < _screen.Options.Length; i++)
        {
            _screen.Options[i].SetState(true, i == option);
        }
    }
}
