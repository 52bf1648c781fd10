// Stand-in for the engine's Collision2D: the other object of a contact.
namespace UnityEngine
{
    public class Collision2D
    {
        public GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }
}
