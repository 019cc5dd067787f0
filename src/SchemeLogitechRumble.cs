/// <summary>
/// Maps each logical input to an input name for this pad. The face buttons keep their names: Accept
/// "X", Square "Square", Decline "Circle". Share reads "R2", the same input as R2. The left stick
/// and RightStickX keep their names, while RightStickY reads "ForthAxis". DPadX reads "FifthAxis"
/// and DPadY "RightStickY". The right-stick and d-pad modifiers are all -1, and the left-stick ones
/// are 1. Both triggers are buttons, and the d-pad is an axis, with empty names for its four
/// separate directions.
/// </summary>
public class SchemeLogitechRumble : IControlScheme
{
	public const string Id = "Logitech Cordless RumblePad 2";

	public string Accept { get { return "X"; } }
	public string Square { get { return "Square"; } }
	public string Decline { get { return "Circle"; } }
	public string Triangle { get { return "Triangle"; } }

	public string Options { get { return "Options"; } }
	public string Share { get  { return "R2"; } }

	public string L1 { get {return "L1"; }}
	public string R1 { get { return "R1"; }}

	public string L2 { get { return "L2"; } }
	public string R2 { get { return "R2"; } }

	public string R3 { get { return "R3"; } }
	public string L3 { get { return "L3"; } }

	public string Touchpad { get { return "Touchpad"; } }

	public eAxisOrButton L2AsAxis { get { return eAxisOrButton.Button; } }
	public eAxisOrButton R2AsAxis { get { return eAxisOrButton.Button; } }

	public string LeftStickX { get { return "LeftStickX"; } }
	public string LeftStickY { get { return "LeftStickY";} }
	public string RightStickX { get { return "RightStickX";} }
	public string RightStickY { get { return "ForthAxis"; } }

	public string DPadY { get { return "RightStickY"; } }
	public string DPadX { get { return "FifthAxis"; } }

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
			return -1f;
		}
	}
	public float RightStickXModifier { 
		get {
			return -1f;
		}
	}
	public float DpadXModifier {
		get {
			return -1f;
		}
	}
	public float DpadYModifier {
		get {
			return -1f;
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
			return "Logitech Rumnle Pad 2";
		}
	}
}
