// Stand-in for the engine's Resources: prefabs registered by the host, text assets read from the
// output's Resources folder, and blank placeholder sprites for the missing art.
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Frames.prefabs.ContainsKey(path)) return Frames.prefabs[path];
            string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            return files.Length == 0 ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) };
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = Path.GetFileName(path) } as T;
            return Load(path) as T;
        }
    }
}
