// Stand-in for Unity's Input: keys and touches, set by the host between frames; no joystick, so no axes.
// Pressed = held now but not at the end of the previous frame; released = the other way round.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> previous = new HashSet<KeyCode>();
        static Touch[] currentTouches = new Touch[0];
        static Vector3 mouse = Vector3.zero;

        // ---- host side ----
        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld) held.Add(key); else held.Remove(key);
        }
        public static void SetTouches(params Touch[] touches)
        {
            currentTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
            // As Unity's simulateMouseWithTouches (on by default): the first finger also works mouse
            // button 0, so a finger touching down counts in anyKeyDown.
            bool down = currentTouches.Length > 0 && currentTouches[0].phase != TouchPhase.Ended && currentTouches[0].phase != TouchPhase.Canceled;
            if (currentTouches.Length > 0) mouse = currentTouches[0].position;
            SetKey(KeyCode.Mouse0, down);
        }

        internal static void EndFrame()
        {
            previous.Clear();
            previous.UnionWith(held);
        }

        internal static void Reset()
        {
            held.Clear();
            previous.Clear();
            currentTouches = new Touch[0];
            mouse = Vector3.zero;
        }

        // ---- keys ----
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !previous.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && previous.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }

        public static bool anyKeyDown
        {
            get
            {
                foreach (KeyCode k in held) if (!previous.Contains(k)) return true;
                return false;
            }
        }

        // Unity's key names for letters: "a", "d", "w", "s"...
        static KeyCode KeyFromName(string name)
        {
            string n = name.ToLowerInvariant();
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return (KeyCode)n[0];
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        // ---- mouse ----
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        // ---- touches ----
        public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }

        // ---- joystick and axes ----
        public static string[] GetJoystickNames() { return new string[0]; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
