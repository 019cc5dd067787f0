using UnityEngine;

/// <summary>
/// Screen settings: the desktop resolution found at start, anti-aliasing from the user's settings,
/// and an outline width that follows the resolution.
/// </summary>
public static class ResolutionResolver
{
    /// <summary>Outline width in pixels at a height of 1080.</summary>
    public const float OutlineWidth = 1.5f;

    private static readonly int OutlineWidthId = Shader.PropertyToID("_OutlineWidth");

    public static ESResolution DesktopRes { get; set; }

    public static void ApplyAA()
    {
        QualitySettings.antiAliasing = MainScript.Main.UserSettings.AntiAliasing;
    }

    public static void SetupOutline()
    {
        Shader.SetGlobalFloat(OutlineWidthId, OutlineWidth * DesktopRes.Height / 1080f);
    }
}
