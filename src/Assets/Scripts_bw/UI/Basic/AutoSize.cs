/*
 * Rescales this transform once, in the first LateUpdate, by comparing its scale projected through
 * the UI root's scale and camera with the screen size, then removes the component.
 */
using UnityEngine;

public class AutoSize : MonoBehaviour
{
    public bool ScaleXYByX = false;
    public bool ScaleY = true;
    public bool ScaleX = true;
    public Transform root;
    public Camera cam;

	// Update is called once per frame
	void LateUpdate () 
    {
        // Falls back to the object named UI Root (2D) and the first camera under it when either
        // reference is unset.
        if (root == null || cam == null)
        {        
            GameObject obj = GameObject.Find("UI Root (2D)");
            root = obj.transform;
            cam = root.GetComponentInChildren<Camera>();
        }

        Transform t = transform;
        Vector3 old = t.localScale;
        Vector3 m_size = old;
        m_size.x *= root.localScale.x;
        m_size.y *= root.localScale.y;
        m_size.z = 0;
        m_size = cam.WorldToScreenPoint(m_size);
        if (ScaleXYByX)
        {
            // One factor taken from x is applied to both axes: old (2,1), screen width 960 and
            // projected x 481 give scal 2/960*960/1 = 2 and a scale of (4,2).
            float scal = old.x / 960.0f * Screen.width / (m_size.x - Screen.width * 0.5f);
            m_size.x = old.x * scal;
            m_size.y = old.y * scal;
        }
        else
        {
            if (ScaleX)
                m_size.x = old.x * old.x / 960.0f * Screen.width / (m_size.x - Screen.width * 0.5f);
            else
                m_size.x = old.x;
            if (ScaleY)
                m_size.y = old.y * old.y / 640.0f * Screen.height / (m_size.y - Screen.height * 0.5f);
            else
                m_size.y = old.y;
        }

        t.localScale = m_size;

        DestroyObject(this);
	}
}
