// Stand-in for UnityEngine.Application, Screen, Resolution and Cursor. The persistent data folder
// is a setting of the host; LoadLevel has the host build the scene again.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");

        public static bool runInBackground;

        public static bool isPlaying { get { return true; } }

        public static void LoadLevel(int index)
        {
            EngineHost.RequestLoad();
        }
    }

    public struct Resolution
    {
    }

    public static class Screen
    {
        public static Resolution currentResolution = new Resolution();
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}
