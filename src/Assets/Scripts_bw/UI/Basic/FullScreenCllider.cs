/*
 * Stretches the BoxCollider's x and y to the screen size in pixels once, keeping z, then removes
 * the component.
 */
using UnityEngine;

public class FullScreenCllider : MonoBehaviour
{
    void LateUpdate()
    {
        BoxCollider m_Box = collider as BoxCollider;
        Vector3 m_size = m_Box.size;
        m_size.x = Screen.width;
        m_size.y = Screen.height;
        m_Box.size = m_size;

        DestroyObject(this);
    }

}
