// Stand-in for EasyMotion2D.Sprite: one image cut from a texture (an asset; the art itself is absent).
using UnityEngine;

namespace EasyMotion2D
{
    public class Sprite : Object
    {
        /// <summary>Pixel rectangle of the image in its texture.</summary>
        public Rect imageRect;
    }
}
