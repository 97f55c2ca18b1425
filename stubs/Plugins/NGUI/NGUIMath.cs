// Stand-in for NGUI 2.x NGUIMath: the spring and bounds helpers the scripts call.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>Share of the remaining distance a spring of this strength covers in deltaTime.</summary>
    static float SpringFactor(float strength, float deltaTime)
    {
        return 1f - Mathf.Exp(-strength * deltaTime);
    }

    /// <summary>Moves from towards to like a critically damped spring.</summary>
    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        return from + (to - from) * SpringFactor(strength, deltaTime);
    }

    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return from + (to - from) * SpringFactor(strength, deltaTime);
    }

    /// <summary>The part of velocity used up this frame; velocity keeps the rest.</summary>
    public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
    {
        Vector3 used = velocity * SpringFactor(strength, deltaTime);
        velocity = velocity - used;
        return used;
    }

    /// <summary>Half-pixel shift is only for Direct3D 9 targets; the game runs on others, so pos is kept.</summary>
    public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale)
    {
        return pos;
    }

    /// <summary>Bounds of all widgets under child, in root's local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        bool first = true;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        for (int i = 0; i < widgets.Length; ++i)
        {
            Vector2 size = widgets[i].relativeSize;
            Transform t = widgets[i].transform;
            for (int c = 0; c < 4; ++c)
            {
                Vector3 local = new Vector3((c & 1) == 0 ? -0.5f * size.x : 0.5f * size.x, (c & 2) == 0 ? -0.5f * size.y : 0.5f * size.y, 0f);
                Vector3 p = root.InverseTransformPoint(t.TransformPoint(local));
                if (first) { b = new Bounds(p, Vector3.zero); first = false; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}
