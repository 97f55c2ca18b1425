using UnityEngine;

/// <summary>
/// UI 摄像机设置: 按屏幕高度 (设计高度 640) 得出 UI 根的缩放, 供 IMGUI 绘制和触摸判断使用
/// </summary>
public class CameraSetupMgr_bw : MonoBehaviour
{
    public static float _uiRootScale = 1f;

    void Awake()
    {
        _uiRootScale = Screen.height / 640f;
    }
}
