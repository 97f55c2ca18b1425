// Stand-in for NGUI 2.x SpringPosition: eases the object's position towards target each frame,
// then stops (disables itself) once there.
using UnityEngine;

public class SpringPosition : IgnoreTimeScale
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;
    public bool ignoreTimeScale;

    void Update()
    {
        float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
        Transform t = transform;
        Vector3 pos = worldSpace ? t.position : t.localPosition;
        pos = NGUIMath.SpringLerp(pos, target, strength, delta);
        if ((pos - target).sqrMagnitude < 0.0001f)
        {
            pos = target;
            enabled = false;
        }
        if (worldSpace) t.position = pos;
        else t.localPosition = pos;
    }

    /// <summary>Starts (or retargets) the spring on go towards the local position pos.</summary>
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
