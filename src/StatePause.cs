/*
 * Runs the pause menu. Up and down move a wrapping focus that colours the focused label. Accept on
 * resume pops the menu; accept on any other option resets the game.
 */
using UnityEngine;

/// <summary>
/// The pause menu: its options resume the game or quit to the start.
/// </summary>
public class StatePause : IState
{
    /// <summary>
    /// Index of the resume option; every other index leads to a reset.
    /// </summary>
    private const int Resume = 0;

    private readonly ScreenPause _screen;
    private int _focus;

    public StatePause(ScreenPause screen)
    {
        _screen = screen;
    }

    public string IdForCompare
    {
        get { return "pause"; }
    }

    public void OnPush()
    {
        _screen.TurnOn();
        Focus(Resume);
    }

    /// <summary>
    /// However the menu is left, the game runs again.
    /// </summary>
    public void OnPop()
    {
        _screen.TurnOff();
        MainScript.Main.Resume();
    }

    public void Update()
    {
        MainScript main = MainScript.Main;
        Controller controller = main.Controller;
        // Passes unscaled time, which keeps advancing when the time scale is zero.
        controller.Update(Time.unscaledDeltaTime);

        int count = _screen.PauseOptions.Length;
        if (controller.MenuUp)
        {
            // Adding count first keeps the result non-negative: with focus 0 of 3, (0 + 3 - 1) % 3
            // = 2, which wraps to the last option.
            Focus((_focus + count - 1) % count);
        }
        else if (controller.MenuDown)
        {
            Focus((_focus + 1) % count);
        }
        else if (controller.MenuAccept)
        {
            if (_focus == Resume)
            {
                main.States.Pop();
            }
            else
            {
                // Resets without popping this state first.
                main.Reset();
            }
        }
    }

    private void Focus(int option)
    {
        _focus = option;
        for (int i = 0; i < _screen.PauseOptions.Length; i++)
        {
            _screen.PauseOptions[i].Color = i == option ? MainScript.Main.ButtonLabelFocus : MainScript.Main.ButtonLabelDefault;
        }
    }
}
