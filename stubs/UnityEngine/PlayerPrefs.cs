// Stand-in for the engine's PlayerPrefs: values kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Memory only; Unity's PlayerPrefs keeps values between runs.
        /// </summary>
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.ContainsKey(key) ? (int)values[key] : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return values.ContainsKey(key) ? (float)values[key] : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }
    }
}
