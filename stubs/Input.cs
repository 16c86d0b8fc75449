// Stand-in for the Unity engine's Input, KeyCode and Time. The host sets each frame's keys and
// mouse; a frame lasts 1/60 s times the time scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// Names of the keys held this frame ("up", "down", "left", "right").
        /// </summary>
        public static readonly HashSet<string> heldKeys = new HashSet<string>();

        /// <summary>
        /// Keys pressed this frame; cleared when the frame ends.
        /// </summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Whether the left button is held this frame.
        /// </summary>
        public static bool mouseHeld;

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(string name)
        {
            return heldKeys.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return timeScale / 60f; }
        }
    }
}
