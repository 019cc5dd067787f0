using UnityEngine;

/// <summary>
/// The bar of button prompts at the foot of the screen.
/// </summary>
public class UINavbar : MonoBehaviour
{
    public dfLabel AcceptLabel;

    /// <summary>
    /// Shows the Accept prompt, or hides it for null.
    /// </summary>
    public void SetAccept(string text)
    {
        AcceptLabel.Text = text ?? "";
        AcceptLabel.IsVisible = text != null;
        if (text != null)
        {
            gameObject.SetActive(true);
        }
    }

    public void TurnOffImmediate()
    {
        gameObject.SetActive(false);
    }
}
