using UnityEngine;

/// <summary>
/// Ends the game: the game-over screen for its Timer, then back to the start.
/// </summary>
public class GameOverTransOut : MonoBehaviour
{
    private float _timeLeft;

    public void Start()
    {
        ScreenGameOver screen = MainScript.Main.Menus.ScreenGameOver;
        screen.Control.IsVisible = true;
        _timeLeft = screen.Timer;
    }

    public void Update()
    {
        _timeLeft -= Time.unscaledDeltaTime;
        if (_timeLeft <= 0f)
        {
            Destroy(this);
            MainScript.Main.Reset();
        }
    }
}
