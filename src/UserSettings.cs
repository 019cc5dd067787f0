using System;

/// <summary>
/// The player's settings, applied to the game by Load.
/// </summary>
[Serializable]
public class UserSettings
{
    public bool Vibration = true;
    public int AntiAliasing = 2;

    public void Load()
    {
        MainScript.Main.Controller.VibrationEnabled = Vibration;
        ResolutionResolver.ApplyAA();
    }
}
