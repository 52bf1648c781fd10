// Stand-in for the engine's immediate-mode GUI: labels are kept for the host's text screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static List<string> labels = new List<string>();

        public static void Label(Rect position, string text)
        {
            labels.Add(text);
        }
    }
}
