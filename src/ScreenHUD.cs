using UnityEngine;

public class ScreenHUD : MonoBehaviour
{
    public dfControl Control;
    public DayNightUIScript DayNightUI;

    public float Opacity
    {
        get { return Control.Opacity; }
        set { Control.Opacity = value; }
    }

    public void SetDefaultStatusBars()
    {
        // The status bars are the HUD's art, which is left out.
    }
}
