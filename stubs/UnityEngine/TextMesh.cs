// Stand-in for the engine's TextMesh: its text is shown on the host's text screen.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = string.Empty;
    }
}
