/*
 * Pause screen that, when turned on, shows the shared navbar, enables the options panel and sets
 * the localised title.
 */
using UnityEngine;

public class ScreenPause : MonoBehaviour {

    public dfControl Control;
    public float ScaleAmount = 0.01f;
    public float ScaleSpeed = 5f;
    public dfControl Backing;
    
    public dfLabel PauseTitle;
    public dfPanel MenuPanel; // panel is used to tick the options 
    public dfLabel[] PauseOptions;

    internal void TurnOn()
    {
        MainScript.Main.Menus.Navbar.gameObject.SetActive(true);
        MenuPanel.enabled = true;
        PauseTitle.Text = Localisation.Get("TITLE_PAUSE");
    }

    /// <summary>
    /// Disables only the options panel and leaves the navbar in whatever state it has.
    /// </summary>
    internal void TurnOff()
    {
        MenuPanel.enabled = false;
    }
}
