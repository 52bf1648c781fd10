// Stand-in for the engine's Sprite: the art is missing, so each sprite is a blank 1x1 placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
    }
}
