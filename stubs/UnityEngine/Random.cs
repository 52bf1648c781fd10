// Stand-in for the engine's Random: seeded, max excluded, min when max <= min.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random source = new System.Random();

        public static int seed { set { source = new System.Random(value); } }

        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }
    }
}
