// Stand-in for EasyMotion2D.BitmapFontTextRenderer: text drawn with a bitmap font (nothing is drawn here);
// keeps the text, colours, depth, scale factor and visibility.
using UnityEngine;

namespace EasyMotion2D
{
    public class BitmapFontTextRenderer : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
        public Color colorLT = Color.white;
        public Color colorRT = Color.white;
        public Color colorLB = Color.white;
        public Color colorRB = Color.white;
        public int depth;
        public float scaleFactor = 1f;
        public bool visible = true;

        /// <summary>Drops the text.</summary>
        public void Clear()
        {
            text = "";
        }
    }
}
