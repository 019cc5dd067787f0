using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- LANG [STARTUP]. Builds the scene, then runs a frame
/// of 1/60 s for each line of standard input, with what the line names held during it:
///   Return, P, Alpha1 ...    keys (KeyCode names)
///   pad:Wireless Controller  plugs in a pad of that name (it stays plugged in)
///   button:X                 a pad button (by its input name)
///   axis:LeftStickY=-1       a pad axis and its value
///   frames:N                 the line's input held for N frames
/// Items are separated by commas. The settings folder is GAME_DATA_PATH (default ./save).
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 60f;

    private static readonly List<string> _pads = new List<string>();
    private static string _lastState;

    public static int Main(string[] args)
    {
        Application.persistentDataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? "save");
        Directory.CreateDirectory(Application.persistentDataPath);
        Start(args.Length > 1 ? (eStartUp)Enum.Parse(typeof(eStartUp), args[1]) : eStartUp.Full);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            RunLine(line);
        }
        return 0;
    }

    public static void Start(eStartUp startUp)
    {
        _pads.Clear();
        _lastState = null;
        Input.Feed(new KeyCode[0], new string[0], new Dictionary<string, float>(), _pads.ToArray());
        Scene.Load(startUp);
    }

    public static void RunLine(string line)
    {
        List<KeyCode> keys = new List<KeyCode>();
        List<string> buttons = new List<string>();
        Dictionary<string, float> axes = new Dictionary<string, float>();
        int frames = 1;
        foreach (string raw in line.Split(','))
        {
            string item = raw.Trim();
            if (item.StartsWith("pad:")) { _pads.Add(item.Substring(4)); }
            else if (item.StartsWith("button:")) { buttons.Add(item.Substring(7)); }
            else if (item.StartsWith("axis:"))
            {
                string[] axis = item.Substring(5).Split('=');
                axes[axis[0]] = float.Parse(axis[1], System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (item.StartsWith("frames:")) { frames = int.Parse(item.Substring(7)); }
            else if (item.Length > 0) { keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), item, true)); }
        }

        for (int i = 0; i < frames; i++)
        {
            Input.Feed(keys, buttons, axes, _pads.ToArray());
            EngineHost.Frame(FrameTime);
            string state = MainScript.Main.States.Top.IdForCompare;
            if (state != _lastState)
            {
                Console.WriteLine("[state] " + state);
                _lastState = state;
            }
        }
    }
}
