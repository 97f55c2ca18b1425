using UnityEngine;

/// <summary>
/// 面板的关闭按钮: 点击销毁 mPanel
/// </summary>
public class UICloseButton : MonoBehaviour
{
    public GameObject mPanel;

    void OnClick()
    {
        if (mPanel != null)
        {
            Destroy(mPanel);
        }
    }
}
