/*
 * Holds the keyboard key bindings and loads changes to them from YAML files in
 * Application.persistentDataPath. AttemptToLoadSettings parses keyboard_settings.yaml into
 * KeyboardSettingsInFileMac, and ApplySettings copies each entry onto a binding field. If that
 * file is absent, the method writes the default text from MainScript.Main.KeyboardSettingsMac
 * instead. It then reads controller_settings.yaml, if present, to set Controller.XboxOneAltMode.
 * Some bindings are static and others are per instance, so loading through any instance changes
 * the static ones for every instance.
 */
using UnityEngine;

public class SchemeKeyboard
{
	public const string Id = "Keyboard";
	
	public KeyCode Accept = KeyCode.E;
	public KeyCode Square = KeyCode.RightControl;
	public KeyCode SquareAlt = KeyCode.LeftAlt;
	public KeyCode Triangle = KeyCode.Q;
	public KeyCode Decline = KeyCode.Space;
	public KeyCode DeclineAlt = KeyCode.Backspace;
	/// <summary>
	/// Neither ApplySettings overload assigns DeclineAlt2, so loading settings leaves it at Escape.
	/// </summary>
	public KeyCode DeclineAlt2 = KeyCode.Escape;
	public KeyCode MenuAccept = KeyCode.Return;
	public KeyCode MenuAcceptAlt = KeyCode.KeypadEnter;

	/// <summary>
	/// These are static, so every SchemeKeyboard shares them, and ApplySettings on any instance
	/// overwrites them for all.
	/// </summary>
	public static KeyCode DpadUp = KeyCode.UpArrow;
	public static KeyCode DpadDown = KeyCode.DownArrow;
	public static KeyCode DpadLeft = KeyCode.LeftArrow;
	public static KeyCode DpadRight = KeyCode.RightArrow;

	public static KeyCode MoveUp = KeyCode.W;
	public static KeyCode MoveDown = KeyCode.S;
	public static KeyCode MoveLeft = KeyCode.A;
	public static KeyCode MoveRight = KeyCode.D;
	public static KeyCode RotateLeft = KeyCode.K;
	public static KeyCode RotateRight = KeyCode.L;



	/// <summary>
	/// Some defaults overlap on purpose or not by key alone: Options shares Escape with
	/// DeclineAlt2, L1 shares KeypadEnter with MenuAcceptAlt, and L1Alt shares Return with
	/// MenuAccept.
	/// </summary>
	public KeyCode Options = KeyCode.Escape;
	public KeyCode Touchpad = KeyCode.Tab;
	public KeyCode L1 = KeyCode.KeypadEnter;
	public KeyCode L1Alt = KeyCode.Return;
	public KeyCode R1 = KeyCode.Alpha1;
	public KeyCode L2 = KeyCode.RightShift;
	public KeyCode R2 = KeyCode.LeftShift;
	public KeyCode R3 = KeyCode.M;
	public KeyCode L3 = KeyCode.N;

	public string FriendlyName
	{
		get
		{
			return "The Keyboard";
		}
	}

	public string SettingsFileName { get
		{
			return "keyboard_settings.yaml";
		}
	}

	/// <summary>
	/// Reads the keyboard file first, then the controller file, both from the same directory. On a
	/// first run it creates the keyboard file but does not parse it in that call, so the fields
	/// keep their initial values until a later call finds the file.
	/// </summary>
	public void AttemptToLoadSettings()
	{
		var dir = System.IO.Path.GetFullPath(@".");
		// The path used is the platform's persistent data folder plus SettingsFileName.
		dir = Application.persistentDataPath;
		var filePath = System.IO.Path.Combine(dir, SettingsFileName);

		if (System.IO.File.Exists(filePath))
		{
			Debug.Log ("PATH EXISTS " + filePath);
			try
			{
				var t = System.IO.File.ReadAllText(filePath);

				var stringReader = new System.IO.StringReader(t);
				// The default YamlDotNet deserializer matches YAML keys to property names exactly
				// as written, such as interact or move_up. A key with no matching property throws
				// here, before ApplySettings runs, so the catch below logs it and no binding
				// changes.
				var deserializer = new YamlDotNet.Serialization.Deserializer();
				// The file is always parsed in the Mac layout, the one with attack_alt. An empty
				// file deserializes to null, and ApplySettings then throws on output.interact; the
				// catch below logs that too.
				var player = deserializer.Deserialize<KeyboardSettingsInFileMac>(stringReader);
				ApplySettings(player);
			}
			catch (System.Exception e)
			{
				Debug.Log(e.Message);
			}
		}
		else
		{
			Debug.Log ("Writing to " + filePath);
			// Only the missing-file case writes; an existing file is never overwritten.
			System.IO.File.WriteAllText (filePath, MainScript.Main.KeyboardSettingsMac.text);
		}

		//controller settings
		var controllerSettingsPath = System.IO.Path.Combine(dir, "controller_settings.yaml");

		// Unlike the keyboard read, this read and parse sit outside any try block, so an exception
		// here reaches the caller.
		if (System.IO.File.Exists(controllerSettingsPath))
		{
			var t = System.IO.File.ReadAllText(controllerSettingsPath);
			
			var stringReader = new System.IO.StringReader(t);
			var deserializer = new YamlDotNet.Serialization.Deserializer();
			var player = deserializer.Deserialize<ControllerSettingsInFile>(stringReader);

			// The null-conditional operator covers an empty file, where Deserialize returns null.
			Debug.Log("Read in controller settings value is :" + player?.alternate_xb1_scheme);

			// Only the text "true", in any case, enables the alternate mode. Any other value, or a
			// file that lacks the key, disables it.
			Controller.XboxOneAltMode = (player?.alternate_xb1_scheme?.ToLowerInvariant() == "true");

		}
		else
		{
			Debug.LogFormat ("Couldn't find {0}. That's ok, not required.", controllerSettingsPath);
		}

	}

	/// <summary>
	/// Copies each YAML entry onto its binding, and the YAML names differ from the field names:
	/// interact goes to Accept, attack to Square, roll to Decline, menu_back to DeclineAlt, pause
	/// to Options, map to Touchpad, spin_attack to L1, dash_attack to L2, sprint to R2, crew_menu
	/// to R1. The second argument to each ToEnum call is the field's current value.
	/// </summary>
	void ApplySettings(KeyboardSettingsInFileMac output)
	{
		Accept = EnumHelper.ToEnum<KeyCode> (output.interact, Accept);
		Square = EnumHelper.ToEnum<KeyCode> (output.attack, Square);
		SquareAlt = EnumHelper.ToEnum<KeyCode> (output.attack_alt, SquareAlt);
		Triangle = EnumHelper.ToEnum<KeyCode> (output.order_crew, Triangle);
		Decline = EnumHelper.ToEnum<KeyCode> (output.roll, Decline);
		DeclineAlt = EnumHelper.ToEnum<KeyCode> (output.menu_back, DeclineAlt);
		MenuAccept = EnumHelper.ToEnum<KeyCode> (output.menu_accept, MenuAccept);
		MenuAcceptAlt = EnumHelper.ToEnum<KeyCode> (output.menu_accept_alt, MenuAcceptAlt);
		// These assignments write the static fields shared by all instances.
		DpadUp = EnumHelper.ToEnum<KeyCode> (output.dpad_up, DpadUp);
		DpadDown = EnumHelper.ToEnum<KeyCode> (output.dpad_down, DpadDown);
		DpadLeft = EnumHelper.ToEnum<KeyCode> (output.dpad_left, DpadLeft);
		DpadRight = EnumHelper.ToEnum<KeyCode> (output.dpad_right, DpadRight);
		MoveUp = EnumHelper.ToEnum<KeyCode> (output.move_up, MoveUp);
		MoveDown = EnumHelper.ToEnum<KeyCode> (output.move_down, MoveDown);
		MoveLeft = EnumHelper.ToEnum<KeyCode> (output.move_left, MoveLeft);
		MoveRight = EnumHelper.ToEnum<KeyCode> (output.move_right, MoveRight);
		RotateLeft = EnumHelper.ToEnum<KeyCode> (output.rotate_left, RotateLeft);
		RotateRight = EnumHelper.ToEnum<KeyCode> (output.rotate_right, RotateRight);

		Options = EnumHelper.ToEnum<KeyCode> (output.pause, Options);
		Touchpad = EnumHelper.ToEnum<KeyCode> (output.map, Touchpad);
		L1 = EnumHelper.ToEnum<KeyCode> (output.spin_attack, L1);
		L1Alt = EnumHelper.ToEnum<KeyCode> (output.spin_attack_alt, L1Alt);
		R1 = EnumHelper.ToEnum<KeyCode> (output.crew_menu, R1);
		L2 = EnumHelper.ToEnum<KeyCode> (output.dash_attack, L2);
		R2 = EnumHelper.ToEnum<KeyCode> (output.sprint, R2);
		L3 = EnumHelper.ToEnum<KeyCode> (output.breadcrumbs, L3);
		R3 = EnumHelper.ToEnum<KeyCode> (output.reset_camera, R3);
	}

	/// <summary>
	/// Same mapping for KeyboardSettingsInFile, a layout that has no attack_alt key.
	/// </summary>
	void ApplySettings(KeyboardSettingsInFile output)
	{
		Accept = EnumHelper.ToEnum<KeyCode>(output.interact, Accept);
		Square = EnumHelper.ToEnum<KeyCode>(output.attack, Square);
		SquareAlt = EnumHelper.ToEnum<KeyCode>(output.attack, Square);
		Triangle = EnumHelper.ToEnum<KeyCode>(output.order_crew, Triangle);
		Decline = EnumHelper.ToEnum<KeyCode>(output.roll, Decline);
		DeclineAlt = EnumHelper.ToEnum<KeyCode>(output.menu_back, DeclineAlt);
		MenuAccept = EnumHelper.ToEnum<KeyCode>(output.menu_accept, MenuAccept);
		MenuAcceptAlt = EnumHelper.ToEnum<KeyCode>(output.menu_accept_alt, MenuAcceptAlt);
		DpadUp = EnumHelper.ToEnum<KeyCode>(output.dpad_up, DpadUp);
		DpadDown = EnumHelper.ToEnum<KeyCode>(output.dpad_down, DpadDown);
		DpadLeft = EnumHelper.ToEnum<KeyCode>(output.dpad_left, DpadLeft);
		DpadRight = EnumHelper.ToEnum<KeyCode>(output.dpad_right, DpadRight);
		MoveUp = EnumHelper.ToEnum<KeyCode>(output.move_up, MoveUp);
		MoveDown = EnumHelper.ToEnum<KeyCode>(output.move_down, MoveDown);
		MoveLeft = EnumHelper.ToEnum<KeyCode>(output.move_left, MoveLeft);
		MoveRight = EnumHelper.ToEnum<KeyCode>(output.move_right, MoveRight);
		RotateLeft = EnumHelper.ToEnum<KeyCode>(output.rotate_left, RotateLeft);
		RotateRight = EnumHelper.ToEnum<KeyCode>(output.rotate_right, RotateRight);

		Options = EnumHelper.ToEnum<KeyCode>(output.pause, Options);
		Touchpad = EnumHelper.ToEnum<KeyCode>(output.map, Touchpad);
		L1 = EnumHelper.ToEnum<KeyCode>(output.spin_attack, L1);
		L1Alt = EnumHelper.ToEnum<KeyCode>(output.spin_attack_alt, L1Alt);
		R1 = EnumHelper.ToEnum<KeyCode>(output.crew_menu, R1);
		L2 = EnumHelper.ToEnum<KeyCode>(output.dash_attack, L2);
		R2 = EnumHelper.ToEnum<KeyCode>(output.sprint, R2);
		L3 = EnumHelper.ToEnum<KeyCode>(output.breadcrumbs, L3);
		R3 = EnumHelper.ToEnum<KeyCode>(output.reset_camera, R3);
	}

	/// <summary>
	/// Each property name is the exact YAML key it receives; a key missing from the file leaves its
	/// property null. ToString reports only interact.
	/// </summary>
	class KeyboardSettingsInFile {
		public string interact { get; set; }
		public string attack { get; set; }
		public string order_crew { get; set; }
		public string roll { get; set; }
		public string menu_accept { get; set; }
		public string menu_accept_alt { get; set; }
		public string menu_back { get; set; }
		public string dpad_up { get; set; }
		public string dpad_down { get; set; }
		public string dpad_left { get; set; }
		public string dpad_right { get; set; }
		public string move_up { get; set; }
		public string move_down { get; set; }
		public string move_left { get; set; }
		public string move_right { get; set; }
		public string rotate_left { get; set; }
		public string rotate_right { get; set; }
		public string pause { get; set; }
		public string map { get; set; }
		public string spin_attack { get; set; }
		public string spin_attack_alt { get; set; }
		public string crew_menu { get; set; }
		public string dash_attack { get; set; }
		public string sprint { get; set; }
		public string reset_camera { get; set; }
		public string breadcrumbs { get; set; }

		public override string ToString()
		{
			return string.Format("Interact is {0}", interact);
		}
	}

	/// <summary>
	/// Same keys as KeyboardSettingsInFile plus attack_alt. AttemptToLoadSettings parses
	/// keyboard_settings.yaml into this type.
	/// </summary>
	class KeyboardSettingsInFileMac {
		public string interact { get; set; }
		public string attack { get; set; }
		public string attack_alt { get; set; }
		public string order_crew { get; set; }
		public string roll { get; set; }
		public string menu_accept { get; set; }
		public string menu_accept_alt { get; set; }
		public string menu_back { get; set; }
		public string dpad_up { get; set; }
		public string dpad_down { get; set; }
		public string dpad_left { get; set; }
		public string dpad_right { get; set; }
		public string move_up { get; set; }
		public string move_down { get; set; }
		public string move_left { get; set; }
		public string move_right { get; set; }
		public string rotate_left { get; set; }
		public string rotate_right { get; set; }
		public string pause { get; set; }
		public string map { get; set; }
		public string spin_attack { get; set; }
		public string spin_attack_alt { get; set; }
		public string crew_menu { get; set; }
		public string dash_attack { get; set; }
		public string sprint { get; set; }
		public string reset_camera { get; set; }
		public string breadcrumbs { get; set; }



		public override string ToString()
		{
			return string.Format("Interact is {0}", interact);
		}
	}

	/// <summary>
	/// Holds the one key read from controller_settings.yaml, kept as text and compared as a string
	/// when it is read.
	/// </summary>
	class ControllerSettingsInFile {
		public string alternate_xb1_scheme { get; set; }
	}

}
