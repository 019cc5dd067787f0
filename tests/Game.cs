using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game through the start, in a settings folder of its own, and runs frames.
/// </summary>
public static class Game
{
    public static MainScript Main
    {
        get { return MainScript.Main; }
    }

    public static string Top
    {
        get { return MainScript.Main.States.Top.IdForCompare; }
    }

    public static string NewDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        return dir;
    }

    /// <summary>Boots in a new settings folder unless keepFolder, and runs frames until the start-up settles.</summary>
    public static MainScript Boot(eStartUp startUp = eStartUp.SkipToFirstIsland, bool keepFolder = false)
    {
        if (!keepFolder) { NewDataFolder(); }
        MainScript.TrophyManager = null;
        Controller.XboxOneAltMode = false;
        UnityEngine.Random.seed = 1234;
        Program.Start(startUp);
        Run("");
        if (startUp != eStartUp.Full && startUp != eStartUp.IslandChoose) { RunUntil("play"); }
        return MainScript.Main;
    }

    /// <summary>One line of the start's input: a frame (or frames:N) with what it names held.</summary>
    public static void Run(string line, int frames = 1)
    {
        Program.RunLine(line + ", frames:" + frames);
    }

    public static void RunUntil(string state, int maxFrames = 2000)
    {
        for (int i = 0; i < maxFrames && Top != state; i++) { Run(""); }
        Assert.Equal(state, Top);
    }

    /// <summary>Presses (one frame held) then releases.</summary>
    public static void Press(string keys)
    {
        Run(keys);
        Run("");
    }

    public static T Spawn<T>(GameObject prefab, Vector3 position) where T : Component
    {
        return UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity).GetComponent<T>();
    }
}
