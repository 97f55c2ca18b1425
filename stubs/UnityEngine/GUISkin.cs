// Stand-in for UnityEngine.GUISkin: the IMGUI styles the scripts ask for.
namespace UnityEngine
{
    public class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
    }
}
