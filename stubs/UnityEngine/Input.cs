// Stand-in for the Unity engine: Input, fed by the Host's Hold, Release, Click and Point.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, E, L, Q, S, W, Escape, Alpha1, Alpha2, Alpha3
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<int> clicks = new HashSet<int>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetMouseButtonDown(int button) => clicks.Contains(button);
    }
}
