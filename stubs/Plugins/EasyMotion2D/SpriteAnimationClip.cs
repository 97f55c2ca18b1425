// Stand-in for EasyMotion2D.SpriteAnimationClip: a named sprite animation asset of `length` seconds.
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteAnimationClip : Object
    {
        public float length;
    }
}
