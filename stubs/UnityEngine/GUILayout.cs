// Stand-in for UnityEngine.GUILayout: automatic IMGUI layout; nothing is shown and nothing is clicked,
// so fields return what they were given and buttons answer false.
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
        public static void Label(GUIContent content) { }
        public static string TextField(string text) { return text; }
        public static bool Button(string text) { return false; }
    }
}
