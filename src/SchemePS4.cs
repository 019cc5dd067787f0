/// <summary>
/// Maps each logical input to the input of the same name, with two exceptions: Accept reads "X" and
/// Decline reads "Circle". DPadX and DPadY read "DpadX" and "DpadY". All stick modifiers are 1, and
/// DpadYModifier is 1 too. DpadXModifier alone is -1, so only the d-pad X reading is flipped. Both
/// triggers are buttons, and the d-pad is an axis, with empty names for its four separate
/// directions.
/// </summary>
public class SchemePS4 : IControlScheme
{
	public const string Id = "Wireless Controller";
	
	public string Accept { get { return "X"; } }
	public string Square { get { return "Square"; } }
	public string Decline { get { return "Circle"; } }
	public string Triangle { get { return "Triangle"; } }
	public  string Options { get { return "Options"; } }
	public  string Share { get  { return "Share"; } }

	public string LeftStickX { get { return "LeftStickX"; } }
	public string LeftStickY { get { return "LeftStickY"; } }
	public string RightStickX { get { return "RightStickX"; } }
	public string RightStickY { get { return "RightStickY"; } }

	public string DPadX { get { return "DpadX"; } }
	public string DPadY { get { return "DpadY"; } }

	public string L1 { get { return "L1"; } }
	public string R1 { get { return "R1"; } }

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
			return 1f;
		}
	}
	public float DpadXModifier {
		get {
			return -1f;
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
			return "PlayStation 4 Controller";
		}
	}
}
