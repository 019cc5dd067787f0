/// <summary>
/// Matches SchemeXbox360 for the face buttons, Options, Share, R3, L3, Touchpad and the right
/// stick. The differences are in the d-pad and the triggers. DPadX and DPadY read "DpadX" and
/// "DpadY", and only DpadXModifier is -1. L2 reads "RightStickX" as HalfAxisPlus, while R2 reads a
/// separate input, "RightStickY", as HalfAxisMinus. FriendlyName returns "Xbox360 Controller", the
/// same text as SchemeXbox360, so that name alone does not tell the two schemes apart.
/// </summary>
public class SchemeXboxOneWin10 : IControlScheme
{
	public const string Id = "Controller (XBOX 360 For Windows 10)";
	
	public string Accept { get { return "Square"; } }
	
	public string Square { get { return "Circle"; } }
	public string Triangle { get { return "Triangle"; } }
	public string Decline { get { return "X"; } }
	
	public  string Options { get { return "R2"; } }
	public  string Share { get  { return "L2"; } }
	
	public string L1 { get { return "L1"; } }
	public string R1 { get {
			return "R1"; } }
	
	public string R3 { get { return "Options"; } }
	public string L3 { get { return "Share"; } }
	
	public string Touchpad { get { return "L2"; } }
	
	public string LeftStickX { get { return "LeftStickX"; } }
	public string LeftStickY { get { return "LeftStickY"; } }
	public string RightStickX { get { return "ForthAxis"; } }
	public string RightStickY { get { return "FifthAxis"; } }
	
	public string DPadY { get { return "DpadY"; } }
	public string DPadX { get { return "DpadX"; } }
	
	public string L2 { get { return "RightStickX"; } }
	public string R2 { get { return "RightStickY"; } }
	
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
	public eAxisOrButton L2AsAxis { get { return eAxisOrButton.HalfAxisPlus; } }
	public eAxisOrButton R2AsAxis { get { return eAxisOrButton.HalfAxisMinus; } }
		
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
			return "Xbox360 Controller";
		}
	}
}
