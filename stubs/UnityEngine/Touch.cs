// Stand-in for the engine's Touch: one finger on the screen this frame.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
    }
}
