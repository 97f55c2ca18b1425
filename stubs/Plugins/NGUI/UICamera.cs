// Stand-in for NGUI 2.x UICamera: NGUI's event camera. No touches are raycast here (a click is
// delivered as SendMessage("OnClick")); it keeps the last event's camera, hit and touch position.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera lastCamera;
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition = Vector2.zero;

    void Awake()
    {
        if (lastCamera == null) lastCamera = GetComponent<Camera>();
    }
}
