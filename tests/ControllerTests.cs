/*
 * Exercises the controller layer through the Game helper. It checks that a pad's name picks a
 * scheme, how menu moves repeat, that two triggers can be read from one shared axis, how vibration
 * requests merge, and how the keyboard and controller settings files are read at boot. Most tests
 * boot into a fresh settings folder. Tests that need a settings file first call
 * Game.NewDataFolder, write the file, and then boot with keepFolder so the file survives. One test
 * instead edits the file an earlier boot wrote, then reboots in the same folder.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ControllerTests
{
    /// <summary>
    /// Feeds one frame of raw input straight into Input: empty key and string arrays, plus the
    /// given axis values and connected pad names. The test that uses it then calls
    /// Controller.Update itself rather than running a frame.
    /// </summary>
    private static void Feed(Dictionary<string, float> axes, params string[] pads)
    {
        Input.Feed(new KeyCode[0], new string[0], axes, pads);
    }

    [Fact]
    public void APadsNamePicksItsSchemeAndAChangeOfPadsRescans()
    {
        MainScript main = Game.Boot(eStartUp.Full);
        // An unrecognised pad name still yields a scheme, and the assertion pins which one.
        Game.Run("pad:Some Unknown Pad");
        Assert.IsType<SchemeXbox360>(main.Controller.Scheme);

        // Reporting a different pad name in a later frame makes the controller choose again, with
        // no reboot.
        Game.Run("pad:Wireless Controller");
        Assert.IsType<SchemePS4>(main.Controller.Scheme);

        // Booting again replaces MainScript.Main, so the last assertion reads the new instance,
        // not the earlier main.
        Game.Boot(eStartUp.Full);
        Game.Run("pad:Wireless Gamepad F710 (Controller)");
        Assert.IsType<SchemeLogitechF710>(MainScript.Main.Controller.Scheme);
    }

    /// <summary>
    /// Finds the focused card by its tilt: the index of the first card whose local rotation has a
    /// nonzero z, or -1 when no card is tilted.
    /// </summary>
    private static int FocusedCard(ScreenManageCrew screen)
    {
        return System.Array.FindIndex(screen.Cards, c => c.transform.localRotation.z != 0f);
    }

    [Fact]
    public void AFlickMovesOnceAndHoldingRepeatsEveryPointThreeSeconds()
    {
        MainScript main = Game.Boot();
        Game.Press("Alpha1");
        Assert.Equal("manage_crew", Game.Top);
        ScreenManageCrew screen = main.Menus.ScreenManageCrew;
        Assert.Equal(0, FocusedCard(screen));

        // Holding right for 17 frames moves focus once, because the press itself moves it and no
        // repeat is due yet. Three more held frames cross the repeat delay and move it a second
        // time, to card 2.
        Game.Run("RightArrow", 17);
        Assert.Equal(1, FocusedCard(screen));
        Game.Run("RightArrow", 3);
        Assert.Equal(2, FocusedCard(screen));
        // An empty frame releases the key, so the pad input that follows starts from nothing held.
        Game.Run("");

        Game.Run("pad:Wireless Controller");
        // After switching to a pad, one frame of d-pad X at 1 reaches the same screen, and the
        // test expects card 1 afterwards.
        Game.Run("axis:DpadX=1");
        Assert.Equal(1, FocusedCard(screen));
    }

    [Fact]
    public void HalfAxisTriggersShareOneAxis()
    {
        MainScript main = Game.Boot(eStartUp.Full);
        Controller c = main.Controller;
        Assert.IsType<SchemeXbox360>(c.Scheme);

        // Under the scheme chosen at boot, both triggers are read from one stick axis: a positive
        // value presses L2 and a negative value presses R2.
        Feed(new Dictionary<string, float> { { "RightStickX", 0.8f } });
        c.Update(0.016f);
        Assert.True(c.L2Pressed && c.L2Held);
        Assert.False(c.R2Pressed || c.R2Held);

        // Flipping the sign within one update presses R2 and releases L2, so each half of the axis
        // is tracked as its own button.
        Feed(new Dictionary<string, float> { { "RightStickX", -0.6f } });
        c.Update(0.016f);
        Assert.True(c.R2Pressed && c.R2Held && c.L2Released);
        Assert.False(c.L2Held);
    }

    [Fact]
    public void VibrationRequestsMergeAndRunDown()
    {
        MainScript main = Game.Boot(eStartUp.Full);
        Controller c = main.Controller;
        Assert.True(c.VibrationEnabled);

        // Two overlapping requests merge: the larger duration (0.5 over 0.1) and the larger
        // falloff (0.4 over 0.2) are kept, and the motors end at 255 big and 150 small.
        c.Vibrate(0.5f, 0.2f, Controller.eVibrationPreset.Low);
        c.Vibrate(0.1f, 0.4f, Controller.eVibrationPreset.High);
        Assert.Equal(0.5f, c._vibrationDuration);
        Assert.Equal(0.4f, c._vibrationFalloffDuration);
        Assert.Equal(255, c._vibrationBigMotor);
        Assert.Equal(150, c._vibrationSmallMotor);

        // After 30 frames the big motor is still at full strength; after 40 more, both motors have
        // run down to 0.
        Game.Run("", 30);
        Assert.Equal(255, c._vibrationBigMotor);
        Game.Run("", 40);
        Assert.Equal(0, c._vibrationBigMotor);
        Assert.Equal(0, c._vibrationSmallMotor);
    }

    [Fact]
    public void AnEditedKeyFileTakesEffectAtTheNextStart()
    {
        Game.Boot();
        string file = Path.Combine(Application.persistentDataPath, "keyboard_settings.yaml");
        // Rewrites the file the first boot left in the folder, changing the pause binding from
        // Escape to O.
        File.WriteAllText(file, File.ReadAllText(file).Replace("pause: Escape", "pause: O"));

        // keepFolder reuses the edited folder, so the new binding is read at start-up and pressing
        // O opens pause.
        MainScript main = Game.Boot(eStartUp.SkipToFirstIsland, keepFolder: true);
        Assert.Equal(KeyCode.O, main.Controller.KeyboardScheme.Options);
        Game.Press("O");
        Assert.Equal("pause", Game.Top);
    }

    [Fact]
    public void AMalformedKeyFileIsLoggedAndTheBindingsStay()
    {
        string dir = Game.NewDataFolder();
        // The flow sequence is never closed, so the YAML cannot be parsed.
        File.WriteAllText(Path.Combine(dir, "keyboard_settings.yaml"), "pause: [O\ninteract: E");
        StringWriter log = new StringWriter();
        TextWriter stdout = System.Console.Out;
        // Console output is captured so the logged parse error can be checked. It is restored in
        // finally so that a failing assertion does not leave it redirected.
        System.Console.SetOut(log);
        try
        {
            MainScript main = Game.Boot(eStartUp.Full, keepFolder: true);
            Assert.Equal(KeyCode.Escape, main.Controller.KeyboardScheme.Options);
        }
        finally
        {
            System.Console.SetOut(stdout);
        }
        // The parser's message reaches the log, and boot still reaches the start state, with
        // Escape kept as the pause key.
        Assert.Contains("No node deserializer", log.ToString());
        Assert.Equal("start", Game.Top);
    }

    [Fact]
    public void TheAlternateXboxOneSchemeIsReadAndWritten()
    {
        string dir = Game.NewDataFolder();
        // The file is written before booting with keepFolder. Game.Boot clears XboxOneAltMode
        // first, so the true seen afterwards can only come from the file.
        File.WriteAllText(Path.Combine(dir, "controller_settings.yaml"), "alternate_xb1_scheme: true\n");
        MainScript main = Game.Boot(eStartUp.Full, keepFolder: true);
        Assert.True(Controller.XboxOneAltMode);
        Game.Run("pad:Controller (XBOX ONE FOR WINDOWS)");
        Assert.IsType<SchemeXboxOneWin10>(main.Controller.Scheme);

        // Clearing the static flag and writing the settings puts false in the file, and a reboot
        // in the same folder reads it back.
        Controller.XboxOneAltMode = false;
        main.WriteControllerSettings();
        Assert.Contains("alternate_xb1_scheme: false", File.ReadAllText(Path.Combine(dir, "controller_settings.yaml")));
        Game.Boot(eStartUp.Full, keepFolder: true);
        Assert.False(Controller.XboxOneAltMode);

        // A file that lacks the key, or holds nothing at all, leaves the mode off.
        foreach (string text in new[] { "{}\n", "# nothing here\n" })
        {
            // Each text overwrites the same file before a reboot in the same folder.
            File.WriteAllText(Path.Combine(dir, "controller_settings.yaml"), text);
            Game.Boot(eStartUp.Full, keepFolder: true);
            Assert.False(Controller.XboxOneAltMode);
        }
    }
}
