// Stand-in for the engine's Input: the host sets this frame's keys, mouse and touches.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static List<KeyCode> keysUp = new List<KeyCode>();
        public static bool mouseHeld;
        public static bool mouseDown;
        public static bool mouseUp;
        public static Vector3 mousePosition;
        public static List<Touch> touchList = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        /// <summary>
        /// The button number is ignored, so every button reads the same state; Unity tracks each
        /// mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
        public static bool GetMouseButtonUp(int button) { return mouseUp; }
        public static Touch[] touches { get { return touchList.ToArray(); } }

        internal static void endFrame()
        {
            keysDown.Clear();
            keysUp.Clear();
            mouseDown = mouseUp = false;
            touchList.Clear();
        }
    }
}
