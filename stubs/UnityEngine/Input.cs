// Stand-in for Unity's Input: keys, mouse, touches, joystick names and axes, set by the host between frames.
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
        static string[] joystickNames = new string[0];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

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
        public static void SetMouse(Vector3 position, bool button0Held)
        {
            mouse = position;
            SetKey(KeyCode.Mouse0, button0Held);
        }
        public static void SetJoystick(string[] names) { joystickNames = names == null ? new string[0] : (string[])names.Clone(); }
        public static void SetAxis(string axis, float value) { axes[axis] = value; }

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
            joystickNames = new string[0];
            axes.Clear();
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

        // Unity's key names: "a", "1", "left", "escape", "space", "return", "left shift", "mouse 0"...
        static KeyCode KeyFromName(string name)
        {
            string n = name.ToLowerInvariant();
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return (KeyCode)n[0];
            if (n.Length == 1 && n[0] >= '0' && n[0] <= '9') return (KeyCode)n[0];
            switch (n)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "escape": return KeyCode.Escape;
                case "space": return KeyCode.Space;
                case "return": return KeyCode.Return;
                case "enter": return KeyCode.KeypadEnter;
                case "backspace": return KeyCode.Backspace;
                case "tab": return KeyCode.Tab;
                case "delete": return KeyCode.Delete;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
                case "left ctrl": return KeyCode.LeftControl;
                case "right ctrl": return KeyCode.RightControl;
                case "mouse 0": return KeyCode.Mouse0;
                case "mouse 1": return KeyCode.Mouse1;
                case "mouse 2": return KeyCode.Mouse2;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        // ---- mouse ----
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        // ---- touches ----
        public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }

        // ---- joystick and axes ----
        public static string[] GetJoystickNames() { return (string[])joystickNames.Clone(); }
        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }
    }
}
