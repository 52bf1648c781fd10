// Stand-in for the engine's Quaternion: the scripts only pass identity.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity = new Quaternion();
    }
}
