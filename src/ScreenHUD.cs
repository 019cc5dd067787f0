using UnityEngine;

public class ScreenHUD : MonoBehaviour
{
    public dfControl Control;
    public DayNightUIScript DayNightUI;
    public dfSprite HealthBar;

    public float Opacity
    {
        get { return Control.Opacity; }
        set { Control.Opacity = value; }
    }

    /// <summary>Full health.</summary>
    public void SetDefaultStatusBars()
    {
        HealthBar.FillAmount = 1f;
    }
}
