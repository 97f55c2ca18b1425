// Stand-in for UnityEngine.GUIStyle: an IMGUI style; measures text as unwrapped lines of fixed height.
namespace UnityEngine
{
    public class GUIStyle
    {
        const float LineHeight = 16f;

        /// <summary>Height of the content: one line per text line (no wrapping is measured).</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            string text = content != null ? content.text : null;
            int lines = string.IsNullOrEmpty(text) ? 1 : text.Split('\n').Length;
            return lines * LineHeight;
        }
    }
}
