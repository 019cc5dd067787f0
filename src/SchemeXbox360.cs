/// <summary>
/// Uses the same layout as SchemePS4True for the face buttons, the right stick, the d-pad (both
/// modifiers -1), R3, L3 and Touchpad. Share reads "L2" rather than "--". Both L2 and R2 read the
/// one input "RightStickX" and differ only in mode: L2 is HalfAxisPlus and R2 is HalfAxisMinus. So
/// a single axis serves both triggers, each taking one half of its range. The d-pad is an axis,
/// with empty names for its four separate directions.
/// </summary>
public class SchemeXbox360 : IControlScheme
{
	public const string Id = "Controller (XBOX 360 For Windows)";
	
	public string Accept { get { return "Square"; } }
	
	public string Square { get { return "Circle"; } }
	public string Triangle { get { return "Triangle"; } }
	public string Decline { get { return "X"; } }
	
	public  string Options { get { return "R2"; } }
	public  string Share { get  { return "L2"; } }
	
	public string L1 { get { return "L1"; } }
	public string R1 { get { return "R1"; } }
	
	public string R3 { get { return "Options"; } }
	public string L3 { get { return "Share"; } }
	
	public string Touchpad { get { return "L2"; } }

	public string LeftStickX { get { return "LeftStickX"; } }
	public string LeftStickY { get { return "LeftStickY"; } }
	public string RightStickX { get { return "ForthAxis"; } }
	public string RightStickY { get { return "FifthAxis"; } }

	public string DPadY { get { return "DpadX"; } }
	public string DPadX { get { return "RightStickY"; } }

	public string L2 { get { return "RightStickX"; } }
	public string R2 { get { return "RightStickX"; } }
	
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

	public eAxisOrButton L2AsAxis { get { return eAxisOrButton.HalfAxisPlus; } }
	public eAxisOrButton R2AsAxis { get { return eAxisOrButton.HalfAxisMinus; } }
	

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
			return "Xbox360 Controller";
		}
	}
}
