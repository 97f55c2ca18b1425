// Stand-in for NGUI 2.x TweenTransform: moves the object between the position, rotation and scale
// of two other transforms.
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Transform t = transform;
        if (from != null)
        {
            t.position = from.position * (1f - factor) + to.position * factor;
            t.localScale = from.localScale * (1f - factor) + to.localScale * factor;
            t.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
        }
        else
        {
            t.position = to.position;
            t.localScale = to.localScale;
            t.rotation = to.rotation;
        }
    }
}
