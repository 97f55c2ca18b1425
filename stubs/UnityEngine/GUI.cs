// Stand-in for UnityEngine.GUI (immediate-mode GUI): there is no renderer, so drawing shows nothing;
// the state the scripts read back (colour, matrix, skin, focused control) is kept. The host may give the
// keyboard focus to a named control (s_FocusedControl).
namespace UnityEngine
{
    public static class GUI
    {
        static GUISkin _skin;
        internal static string _nextControlName = "";
        internal static string s_FocusedControl = "";

        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static GUISkin skin
        {
            get { if (_skin == null) _skin = new GUISkin(); return _skin; }
            set { _skin = value; }
        }

        public static void DrawTexture(Rect position, Texture image) { }

        public static void SetNextControlName(string name) { _nextControlName = name ?? ""; }

        /// <summary>The control the host gave the focus to; "" when none.</summary>
        public static string GetNameOfFocusedControl() { return s_FocusedControl; }
    }
}
