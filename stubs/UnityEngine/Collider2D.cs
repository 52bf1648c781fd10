// Stand-in for the engine's Collider2D.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
