// Stand-in for the Android ad plug-in's bridge: off Android its constructor throws, as the engine
// does; on Android a static call is printed.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (Application.platform != RuntimePlatform.Android)
                throw new Exception("AndroidJavaObject is only available on Android");
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("android " + className + "." + methodName);
        }
    }
}
