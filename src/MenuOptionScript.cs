/*
 * Shows one menu option's state by swapping sprite visibility and label colours; label colours
 * come from shared values on MainScript.Main.
 */
using UnityEngine;

public class MenuOptionScript : MonoBehaviour
{
    public dfControl Control;
    public dfLabel Label;
    public dfSprite ButtonDisabledSprite;
    public dfSprite ButtonSprite;
    public dfSprite FocusSprite;

    public string Text
    {
        set
        {
            Label.Text = value;
        }
    }

    public void Awake()
    {
        // A new option starts enabled and focused.
        SetState(true, true);   
    }

    public void SetState(bool isEnabled, bool isFocused)
    {        
        ButtonDisabledSprite.IsVisible = !isEnabled;
        ButtonSprite.IsVisible = isEnabled;
        FocusSprite.IsVisible = isFocused;

        if(isEnabled) { Label.Color = MainScript.Main.ButtonLabelDefault; }
        else { Label.Color = MainScript.Main.ButtonLabelDisabled; }
        // Focus is applied last, so a focused option shows the focus colour even when disabled;
        // the disabled state still shows through the sprites.
        if(isFocused) { Label.Color = MainScript.Main.ButtonLabelFocus; }
    }
}
