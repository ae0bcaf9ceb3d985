// A plain stand-in for the Unity engine, not the engine: Input, read by the scripts and set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, Return, Escape, UpArrow, D }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        static readonly bool[] buttons = new bool[3], lastButtons = new bool[3];

        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>Set by the host; cleared after each frame.</summary>
        public static Vector2 mouseScrollDelta { get; set; }

        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !lastKeys.Contains(k);
        public static bool GetKeyUp(KeyCode k) => !keys.Contains(k) && lastKeys.Contains(k);
        public static bool GetMouseButton(int b) => buttons[b];
        public static bool GetMouseButtonDown(int b) => buttons[b] && !lastButtons[b];
        public static bool GetMouseButtonUp(int b) => !buttons[b] && lastButtons[b];

        /// <summary>Host-only: holds or releases a key.</summary>
        public static void SetKey(KeyCode k, bool down) { if (down) keys.Add(k); else keys.Remove(k); }
        /// <summary>Host-only: holds or releases a mouse button.</summary>
        public static void SetMouseButton(int b, bool down) => buttons[b] = down;

        internal static void EndFrame()
        {
            lastKeys.Clear(); lastKeys.UnionWith(keys);
            buttons.CopyTo(lastButtons, 0);
            mouseScrollDelta = new Vector2(0, 0);
        }

        internal static void Clear()
        {
            keys.Clear(); lastKeys.Clear();
            for (int i = 0; i < 3; i++) buttons[i] = lastButtons[i] = false;
            mousePosition = Vector3.zero; mouseScrollDelta = new Vector2(0, 0);
        }
    }
}
