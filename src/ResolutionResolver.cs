using UnityEngine;

/// <summary>
/// Screen settings: the desktop resolution found at start and anti-aliasing from the user's
/// settings.
/// </summary>
public static class ResolutionResolver
{
    public static ESResolution DesktopRes { get; set; }

    public static void ApplyAA()
    {
        QualitySettings.antiAliasing = MainScript.Main.UserSettings.AntiAliasing;
    }

    public static void SetupOutline()
    {
        // The outline is the renderer's, which the stand-in engine leaves out.
    }
}
