/// <summary>
/// Maps each logical input to an input name for this pad, with several swaps. Accept reads
/// "Square", Decline "X" and Square "Circle". Options and Share both read "R2", as does R2 itself.
/// LeftStickX reads "RightStickY" and LeftStickY "SeventhAxis", and the right stick uses
/// "ForthAxis" and "FifthAxis". DPadX and DPadY read the "LeftStick" names. All the modifiers are 1
/// except RightStickXModifier, which is -1. Both triggers are buttons, and the d-pad is an axis,
/// with empty names for its four separate directions.
/// </summary>
public class SchemeLogitechF710 : IControlScheme
{
	public const string Id = "Controller (Wireless Gamepad F710)";

	public string Accept { get { return "Square"; } }
	public string Decline { get { return "X"; } }
	public string Triangle { get { return "Triangle"; } }

	public string Options { get { return "R2"; } }
	public string Share { get  { return "R2"; } }

	public string Square { get { return "Circle"; }}
	public string L1 { get {return "L1"; }}
	public string R1 { get { return "R1"; }}


	public string LeftStickX { get { return "RightStickY"; } }
	public string LeftStickY { get { return "SeventhAxis";} }
	public string RightStickX { get { return "ForthAxis";} }
	public string RightStickY { get { return "FifthAxis"; } }

	public string DPadY { get { return "LeftStickY"; } }
	public string DPadX { get { return "LeftStickX"; } }

	public string L2 { get { return "L2"; } }
	public string R2 { get { return "R2"; } }

	public string R3 { get { return "R3"; } }
	public string L3 { get { return "L3"; } }

	public string Touchpad { get { return "Touchpad"; } }

	public eAxisOrButton L2AsAxis { get { return eAxisOrButton.Button; } }
	public eAxisOrButton R2AsAxis { get { return eAxisOrButton.Button; } }
	

	public float LeftStickXModifier { 
		get {
			return 1f;
		} 
	}
	public float LeftStickYModifier { 
		get {
			return 1f;
		}
	}
	public float RightStickYModifier { 
		get {
			return 1f;
		}
	}
	public float RightStickXModifier { 
		get {
			return -1f;
		}
	}
	public float DpadXModifier {
		get {
			return 1f;
		}
	}
	public float DpadYModifier {
		get {
			return 1f;
		}
	}

	public string DpadUp 
	{
		get {
			return string.Empty;
		}
	}
	public string DpadDown 
	{
		get {
			return string.Empty;
		}
	}
	public string DpadLeft
	{
		get
		{
			return string.Empty;
		}
	}
	public string DpadRight
	{
		get
		{
			return string.Empty;
		}
	}

	public bool IsDpadAnAxis { 
		get {
			return true;
		}
	}

	public string FriendlyName
	{
		get
		{
			return "Logitech F710";
		}
	}
}
