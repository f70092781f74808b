// Stand-in for the Unity engine: key input, reported by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Escape is defined; Unity's KeyCode has every key.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static HashSet<KeyCode> released = new HashSet<KeyCode>();
        static HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            released.Add(key);
        }

        internal static void NextFrame()
        {
            up = released;
            released = new HashSet<KeyCode>();
        }

        internal static void Clear()
        {
            up.Clear();
            released.Clear();
        }
    }
}
