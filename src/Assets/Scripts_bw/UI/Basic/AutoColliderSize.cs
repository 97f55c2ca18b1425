/*
 * Resizes this object's BoxCollider once, in the first LateUpdate, from how its size projects onto
 * the screen through the UI root's scale and camera, then removes the component.
 */
using UnityEngine;

public class AutoColliderSize : MonoBehaviour
{
    public Transform root;
    public Camera cam;
    private BoxCollider m_Box;

    // Use this for initialization
    void Start()
    {

        if (root == null || cam == null)
        {
            root = GameObject.Find("UI Root (2D)").transform;
            cam = root.GetComponentInChildren<Camera>();
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        m_Box = collider as BoxCollider;
        Vector3 old = m_Box.size;
        Vector3 m_size = old;
        m_size.x *= root.localScale.x;
        m_size.y *= root.localScale.y;
        m_size = cam.WorldToScreenPoint(m_size);

        // Example for x: old 100, screen width 1920 and projected x 1060 give an extent of 100 px,
        // so the new size is 100*100/960*1920/100 = 200.
        m_size.x = old.x * old.x / 960.0f * Screen.width / (m_size.x - Screen.width * 0.5f);
        m_size.y = old.y * old.y / 640.0f * Screen.height / (m_size.y - Screen.height * 0.5f);
        m_Box.size = m_size;

        DestroyObject(this);
    }
}
