// Stand-in for the engine's SystemLanguage.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Chinese,
        Japanese,
        Korean
    }
}
