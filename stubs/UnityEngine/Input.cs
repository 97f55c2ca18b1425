// Stand-in for UnityEngine.Input: no device; idle unless the host feeds touches, keys or the mouse position.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<string> keysUp = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>True in the frame the named key was released (the host fills keysUp for one frame).</summary>
        public static bool GetKeyUp(string name) { return keysUp.Contains(name); }
    }
}
