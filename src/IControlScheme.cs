/// <summary>
/// A pad's mapping of the game's actions onto input-manager button and axis names.
/// </summary>
public interface IControlScheme
{
    /// <summary>
    /// Button names given as strings, one for each face, shoulder, trigger, stick-click and system
    /// button.
    /// </summary>
    string Accept { get; }
    string Square { get; }
    string Triangle { get; }
    string Decline { get; }
    string Options { get; }
    string Share { get; }
    string L1 { get; }
    string R1 { get; }
    string L2 { get; }
    string R2 { get; }
    string L3 { get; }
    string R3 { get; }
    string Touchpad { get; }

    /// <summary>
    /// Axis names for both sticks and the d-pad, also given as strings.
    /// </summary>
    string LeftStickX { get; }
    string LeftStickY { get; }
    string RightStickX { get; }
    string RightStickY { get; }
    string DPadX { get; }
    string DPadY { get; }

    /// <summary>
    /// One float for each of the six axes above, in the same order.
    /// </summary>
    float LeftStickXModifier { get; }
    float LeftStickYModifier { get; }
    float RightStickXModifier { get; }
    float RightStickYModifier { get; }
    float DpadXModifier { get; }
    float DpadYModifier { get; }

    /// <summary>
    /// An eAxisOrButton value for each of the two triggers.
    /// </summary>
    eAxisOrButton L2AsAxis { get; }
    eAxisOrButton R2AsAxis { get; }

    /// <summary>
    /// The d-pad again as four separate names; the flag below sits beside both forms.
    /// </summary>
    string DpadUp { get; }
    string DpadDown { get; }
    string DpadLeft { get; }
    string DpadRight { get; }
    bool IsDpadAnAxis { get; }

    string FriendlyName { get; }
}
