// Stand-in for the engine's Time: a fixed 60 frames a second, scaled.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return timeScale / 60f; } }
    }
}
