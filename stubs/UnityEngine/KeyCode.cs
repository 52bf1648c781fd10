// Stand-in for the engine's KeyCode: the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        F,
        Space,
        Escape
    }
}
