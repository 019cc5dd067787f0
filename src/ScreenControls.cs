/*
 * Holds inspector references for the controls screen's per-device panels and the gamepad toggle.
 */
using UnityEngine;

public class ScreenControls : MonoBehaviour
{
    public dfControl Control;
    public dfControl ControlsPS4;
    public dfControl ControlsXboxOne;
    public dfControl ControlsKeyboard;
    public dfLabel GamepadRecommended;
    public GamepadToggler GamepadToggler;
}
