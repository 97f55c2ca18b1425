// Stand-in for EasyMotion2D.SpriteRenderer: draws the sprites attached to it (nothing is drawn here);
// keeps colour, depth, scale factor and visibility, and knows the box its sprites cover.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteRenderer : MonoBehaviour
    {
        public Color color = Color.white;
        public int depth;
        public float scaleFactor = 1f;
        public bool visible = true;

        readonly List<Sprite> mSprites = new List<Sprite>();

        public void AttachSprite(Sprite sprite)
        {
            if (sprite != null) mSprites.Add(sprite);
        }

        /// <summary>Detaches every sprite.</summary>
        public void Clear()
        {
            mSprites.Clear();
        }

        /// <summary>Box of the largest attached sprite, scaled, centred on the object.</summary>
        public AABBox boundingAABB
        {
            get
            {
                float w = 0f, h = 0f;
                for (int i = 0; i < mSprites.Count; ++i)
                {
                    w = Mathf.Max(w, mSprites[i].imageRect.width);
                    h = Mathf.Max(h, mSprites[i].imageRect.height);
                }
                Vector3 s = transform.localScale;
                w *= scaleFactor * Mathf.Abs(s.x);
                h *= scaleFactor * Mathf.Abs(s.y);
                Vector3 p = transform.position;
                AABBox box;
                box.position = new Rect(p.x - w * 0.5f, p.y - h * 0.5f, w, h);
                return box;
            }
        }
    }
}
