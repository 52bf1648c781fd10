// Stand-in for the engine's Application: platform and language set by the host, levels loaded by
// the frame loop.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate;

        public static void LoadLevel(string name)
        {
            Frames.levelToLoad = name;
        }

        public static void Quit()
        {
            Frames.quit = true;
            Console.WriteLine("quit");
        }
    }
}
