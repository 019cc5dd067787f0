// Stand-in for UnityEngine.Time: the host sets the frame's step; deltaTime is scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float unscaledDeltaTime { get; internal set; }

        public static float deltaTime
        {
            get { return unscaledDeltaTime * timeScale; }
        }
    }
}
