// Stand-in for the engine's Renderer: nothing is drawn; the host's text screen reads it.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public int sortingOrder;
    }
}
