// Stand-in for UnityEngine.GUILayout: automatic IMGUI layout; nothing is shown and nothing is clicked,
// so buttons answer false and fields return what they were given, unless the host typed (s_Typed) into
// the focused field. Label texts drawn are kept in s_Labels for the host to read.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition) { return scrollPosition; }
        public static void EndScrollView() { }
        internal static readonly System.Collections.Generic.List<string> s_Labels = new System.Collections.Generic.List<string>();
        internal static string s_Typed;

        public static void Label(GUIContent content) { s_Labels.Add(content.text); }

        public static string TextField(string text)
        {
            // The name from SetNextControlName stays set here, while Unity applies it to the next
            // control only.
            if (s_Typed == null || GUI._nextControlName != GUI.s_FocusedControl) return text;
            string typed = s_Typed;
            s_Typed = null;
            return typed;
        }
        public static bool Button(string text) { return false; }
    }
}
