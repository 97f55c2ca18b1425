// Stand-in for NGUI 2.x UIPanel (with the game's ConstrainTargetToBounds1Top): the parent of a group of widgets,
// with an optional clip rectangle (clipRange: centre x, y and size z, w in the panel's local space).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 clipRange = Vector4.zero;

    public Transform cachedTransform { get { return transform; } }

    /// <summary>The panel on trans or its nearest parent; created on trans when none and createIfMissing.</summary>
    public static UIPanel Find(Transform trans, bool createIfMissing)
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null) return p;
        }
        return (createIfMissing && trans != null) ? trans.gameObject.AddComponent<UIPanel>() : null;
    }

    /// <summary>Offset that brings the box (min, max) inside the clip area; a box larger than the area
    /// is kept touching its left and top edges.</summary>
    Vector3 ConstrainOffset(Vector3 min, Vector3 max)
    {
        float left = clipRange.x - clipRange.z * 0.5f;
        float right = clipRange.x + clipRange.z * 0.5f;
        float bottom = clipRange.y - clipRange.w * 0.5f;
        float top = clipRange.y + clipRange.w * 0.5f;
        float dx = 0f, dy = 0f;
        if (max.x - min.x > right - left) dx = left - min.x;
        else if (min.x < left) dx = left - min.x;
        else if (max.x > right) dx = right - max.x;
        if (max.y - min.y > top - bottom) dy = top - max.y;
        else if (max.y > top) dy = top - max.y;
        else if (min.y < bottom) dy = bottom - min.y;
        return new Vector3(dx, dy, 0f);
    }

    /// <summary>Moves target by offset: at once when immediate, else by a spring. True when it had to move.</summary>
    bool MoveBy(Transform target, ref Bounds targetBounds, Vector3 offset, bool immediate)
    {
        if (offset.sqrMagnitude <= 0f) return false;
        if (immediate)
        {
            target.localPosition = target.localPosition + offset;
            targetBounds.center = targetBounds.center + offset;
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;
        }
        else
        {
            SpringPosition sp = SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
            sp.ignoreTimeScale = true;
            sp.worldSpace = false;
        }
        return true;
    }

    /// <summary>Keeps the target's bounds (in panel space) inside the clip area.</summary>
    public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate)
    {
        if (clipping == UIDrawCall.Clipping.None) return false;
        return MoveBy(target, ref targetBounds, ConstrainOffset(targetBounds.min, targetBounds.max), immediate);
    }

    /// <summary>Brings the top of the target's bounds back to the top of the clip area.</summary>
    public bool ConstrainTargetToBounds1Top(Transform target, ref Bounds targetBounds, bool immediate)
    {
        if (clipping == UIDrawCall.Clipping.None) return false;
        float top = clipRange.y + clipRange.w * 0.5f;
        return MoveBy(target, ref targetBounds, new Vector3(0f, top - targetBounds.max.y, 0f), immediate);
    }
}
