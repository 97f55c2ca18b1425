// Stand-in for NGUI 2.x UIDragObject: dragging this object's collider moves the target transform
// by the drag delta (screen pixels, as the UI's local units), on the axes given by scale.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    public Transform target;
    public Vector3 scale = Vector3.one;

    void OnDrag(Vector2 delta)
    {
        if (!enabled || target == null) return;
        SpringPosition sp = target.GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;
        target.localPosition = target.localPosition + new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
    }
}
