// Stand-in for the engine's Color.
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
    }
}
