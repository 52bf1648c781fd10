// Stand-in for the engine's Screen: the host sets its size.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static float dpi = 160;
        public static int sleepTimeout;
    }
}
