// Stand-in for EasyMotion2D's bounding box type: the screen-aligned box a renderer covers.
using UnityEngine;

namespace EasyMotion2D
{
    public struct AABBox
    {
        public Rect position;
    }
}
