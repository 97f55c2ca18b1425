/*
 * Scales the button's transform by SelectScale when it is selected and restores the first-seen
 * scale when it is not.
 */
using UnityEngine;

/// <summary>
/// 缩放单选按钮 (创建角色的职业球): 选中的放大, 其它的恢复原大小
/// </summary>
public class UIRadioScaleButton : UIRadioButton
{
    // 选中时的放大倍数
    public float SelectScale = 1.2f;

    private Vector3 mNormalScale = Vector3.zero;

    protected override void ShowState(bool selected)
    {
        // Zero means the base scale is not yet captured; it is recorded on the first ShowState
        // call, before any enlargement.
        if (mNormalScale == Vector3.zero)
        {
            mNormalScale = transform.localScale;
        }
        transform.localScale = selected ? mNormalScale * SelectScale : mNormalScale;
    }
}
