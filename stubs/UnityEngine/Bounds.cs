// Stand-in for the engine's Bounds: a sprite's size.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 size;
    }
}
