// Stand-in for the engine's BoxCollider2D: a box centred on its object, 1x1 unless sized.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
