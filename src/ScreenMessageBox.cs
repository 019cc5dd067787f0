/*
 * A message box showing text with an icon; the icon sprite is chosen by the enum value's name.
 */
using UnityEngine;

public class ScreenMessageBox : MonoBehaviour
{
    public dfControl Control;
    public dfLabel Text;
    public dfSprite Icon;

    public void Show(string text, eControlIcon icon)
    {
        Text.Text = text;
        Icon.SpriteName = icon.ToString();
        Control.IsVisible = true;
    }

    public void Hide()
    {
        Control.IsVisible = false;
    }
}
