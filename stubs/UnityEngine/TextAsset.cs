// Stand-in for the engine's TextAsset: a text file's contents.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }
}
