using UnityEngine;

/// <summary>
/// The debug warp screen: an option for each zone, in eZone order.
/// </summary>
public class ScreenWarp : MonoBehaviour
{
    public dfControl Control;
    public MenuOptionScript[] Options;
}
