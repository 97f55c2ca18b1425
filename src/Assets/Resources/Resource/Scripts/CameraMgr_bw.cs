/*
 * Each frame after updates, while Working is set, moves the object named Camera2D to this object's
 * x and keeps the camera's own y and z.
 */
using UnityEngine;

/// <summary>
/// 镜头跟随挂件: 挂在被跟随的角色上
/// </summary>
public class CameraMgr_bw : MonoBehaviour
{
    public bool Working;

    void LateUpdate()
    {
        GameObject camera = Working ? GameObject.Find("Camera2D") : null;
        if (camera != null)
        {
            Vector3 p = camera.transform.position;
            p.x = transform.position.x;
            camera.transform.position = p;
        }
    }
}
