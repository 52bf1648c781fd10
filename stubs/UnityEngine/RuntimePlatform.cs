// Stand-in for the engine's RuntimePlatform.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer,
        WindowsEditor,
        WindowsWebPlayer,
        OSXPlayer,
        OSXWebPlayer,
        Android
    }
}
