/// <summary>
/// Maps logical inputs onto different names for this controller. Accept reads "Square", Square
/// "Circle" and Decline "X". Options reads "R2", while Share reads "--". The right stick uses
/// "ForthAxis" and "FifthAxis". DPadX reads "RightStickY" and DPadY "DpadX", and both d-pad
/// modifiers are -1. The triggers are axes: L2 reads "DpadY" as HalfAxisPlus, and R2 reads
/// "RightStickX" as HalfAxisMinus. R3, L3 and Touchpad read "Options", "Share" and "L2".
/// </summary>
public class SchemePS4True : IControlScheme
{
	public const string Id = "True PS4 Controller";
	
	public string Accept { get { return "Square"; } }
	public string Square { get { return "Circle"; } }
	public string Decline { get { return "X"; } }
	public string Triangle { get { return "Triangle"; } }
	public  string Options { get { return "R2"; } }
	public  string Share { get  { return "--"; } }

	public string LeftStickX { get { return "LeftStickX"; } }
	public string LeftStickY { get { return "LeftStickY"; } }
	public string RightStickX { get { return "ForthAxis"; } }
	public string RightStickY { get { return "FifthAxis"; } }

	public string DPadX { get { return "RightStickY"; } }
	public string DPadY { get { return "DpadX"; } }
	
	public string L1 { get { return "L1"; } }
	public string R1 { get { return "R1"; } }

	public string L2 { get { return "DpadY"; } }
	public string R2 { get { return "RightStickX"; } }

	public string R3 { get { return "Options"; } }
	public string L3 { get { return "Share"; } }

	public string Touchpad { get { return "L2"; } }

	public eAxisOrButton L2AsAxis { get { return eAxisOrButton.HalfAxisPlus; } }
	public eAxisOrButton R2AsAxis { get { return eAxisOrButton.HalfAxisMinus; } }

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
			return "PlayStation 4 Controller on PS4 HW";
		}
	}
}
