// Stand-in for the Unity engine: Input (keys, mouse, touches, axes), set by the host's commands.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        /// <summary>
        /// Only two keys exist in this stub; Unity's KeyCode names every key.
        /// </summary>
        Escape, R
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly bool[] buttonDown = new bool[3], buttonHeld = new bool[3], buttonUp = new bool[3];
        private static readonly List<Touch> touchList = new List<Touch>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return touchList.Count; } }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// An unknown key name gives false here, unlike Unity, which throws.
        /// </summary>
        public static bool GetKeyDown(string key) { KeyCode k; return Enum.TryParse(key, true, out k) && GetKeyDown(k); }
        public static bool GetMouseButtonDown(int button) { return buttonDown[button]; }
        public static bool GetMouseButton(int button) { return buttonHeld[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonUp[button]; }
        public static Touch GetTouch(int index) { return touchList[index]; }
        /// <summary>
        /// An unset axis gives 0 here, unlike Unity, which throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

        // ---- set by the host, one frame at a time ----

        internal static void PressKey(KeyCode key) { keysDown.Add(key); }

        internal static void Pointer(TouchPhase phase, Vector2 position)
        {
            mousePosition = new Vector3(position.x, position.y, 0);
            if (phase == TouchPhase.Began) { buttonDown[0] = true; buttonHeld[0] = true; }
            if (phase == TouchPhase.Ended) { buttonUp[0] = true; buttonHeld[0] = false; }
            touchList.Clear();
            touchList.Add(new Touch { position = position, phase = phase });
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            for (int i = 0; i < 3; i++) { buttonDown[i] = false; buttonUp[i] = false; }
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
            {
                Touch t = touchList[i];
                t.phase = TouchPhase.Stationary;
                touchList[i] = t;
            }
        }

        internal static void Reset()
        {
            EndFrame();
            touchList.Clear();
            axes.Clear();
            for (int i = 0; i < 3; i++) buttonHeld[i] = false;
            mousePosition = Vector3.zero;
        }
    }
}
