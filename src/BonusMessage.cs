/*
 * Shows a label for ShowTime seconds after Show, and hides it once the owner's ManualUpdate calls
 * have used up that time.
 */
using UnityEngine;

/// <summary>
/// A message that shows for ShowTime seconds.
/// </summary>
public class BonusMessage : MonoBehaviour
{
    public dfLabel Label;
    public float ShowTime = 2f;

    private float _timeLeft;

    public void Show(string text)
    {
        Label.Text = text;
        Label.IsVisible = true;
        _timeLeft = ShowTime;
    }

    public void ManualUpdate()
    {
        if (_timeLeft > 0f)
        {
            // This uses unscaled time, so the countdown runs even while the time scale is zero.
            _timeLeft -= Time.unscaledDeltaTime;
            Label.IsVisible = _timeLeft > 0f;
        }
    }
}
