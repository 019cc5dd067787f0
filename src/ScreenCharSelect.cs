/*
 * Holds inspector references for the character select screen, two debug flags, and colours for
 * focused and unfocused elements.
 */
using UnityEngine;

public class ScreenCharSelect : MonoBehaviour
{
    public dfControl Control;
    public dfControl Backing;
    public UINavbar Navbar;
    public SelectCharScene BackingScenery;

    public bool DebugNoUpdate;
    public bool DebugNoUpdatePartial;

    public Color Focus = Color.white;
    public Color NotFocus = new Color(0.5f, 0.5f, 0.5f, 1f);
}
