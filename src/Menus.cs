/*
 * Holds a public reference to each screen, which Unity can fill from the inspector. Code reaches
 * them through MainScript.Main.Menus.
 */
using UnityEngine;

/// <summary>
/// The game's screens.
/// </summary>
public class Menus : MonoBehaviour
{
    public ScreenHUD HUD;
    public UINavbar Navbar;
    public BonusMessage BonusMessage;
    public ScreenStart StartMenu;
    public ScreenCharSelect ScreenCharacterSelect;
    public ScreenChooseIsland ScreenChooseIsland;
    public ScreenMap ScreenMap;
    public ScreenManageCrew ScreenManageCrew;
    public ScreenCrewHire ScreenCrewHire;
    public ScreenPause ScreenPause;
    public ScreenWarp ScreenWarp;
    /// <summary>
    /// The MessageBox cutscene step shows and hides this screen.
    /// </summary>
    public ScreenMessageBox MessageBox;
    public ScreenGameOver ScreenGameOver;
}
