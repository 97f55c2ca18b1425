// Stand-in for UnityEngine.Screen: the window size (960x640 unless the host sets another).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 960;
        public static int height { get; internal set; } = 640;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
