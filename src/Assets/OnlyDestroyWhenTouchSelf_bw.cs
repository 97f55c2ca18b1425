/*
 * Destroys its own GameObject when clicked, but only while the component is enabled and after
 * InitData_bw has supplied a non-null owner.
 */
using UnityEngine;

/// <summary>
/// 只有点击自己时才销毁 (提示框用, 新手引导时关闭)
/// </summary>
public class OnlyDestroyWhenTouchSelf_bw : MonoBehaviour
{
    private Transform _Owner_Field;

    /// <summary>
    /// 记下打开提示框的界面
    /// </summary>
    public void InitData_bw(Transform owner)
    {
        _Owner_Field = owner;
    }

    void OnClick()
    {
        if (enabled && _Owner_Field != null)
        {
            Destroy(gameObject);
        }
    }
}
