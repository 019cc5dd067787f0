using UnityEngine;

/// <summary>
/// The start menu, shown over its backdrop scenery.
/// </summary>
public class ScreenStart : MonoBehaviour
{
    public dfControl Control;
    public GameObject Backing;

    public void Trigger()
    {
        Backing.SetActive(true);
        Control.IsVisible = true;
    }
}
