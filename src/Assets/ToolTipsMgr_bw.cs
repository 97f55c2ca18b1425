/*
 * Places a floating label at a world position, moves it along the parent's local x by offset, and
 * sets its text from an item's colored name or a given string.
 */
using UnityEngine;

/// <summary>
/// 道具/登陆奖励的浮动提示框
/// </summary>
public class ToolTipsMgr_bw : MonoBehaviour
{
    public UILabel _Label;              //提示文字

    private Transform _Trans_Field;

    /// <summary>
    /// 取得提示框的位置与文字控件
    /// </summary>
    public void InitData_bw()
    {
        // Call this before either tip method, because Show_bw uses the cached transform.
        _Trans_Field = transform;
        if (_Label == null)
        {
            _Label = GetComponentInChildren<UILabel>();
        }
    }

    /// <summary>
    /// 道具提示: 显示带品质颜色的物品名字
    /// </summary>
    public void OnInitItemToolTips_bw(ClientItemSeed item, Vector3 postion, float offset)
    {
        // A null item clears the text but still moves the tip.
        Show_bw(item == null ? string.Empty : item.GetItemNameDoColored_bw(), postion, offset);
    }

    /// <summary>
    /// 登陆奖励提示
    /// </summary>
    public void OnInitLoginAwardTips_bw(string content, Vector3 postion, float offset)
    {
        Show_bw(content, postion, offset);
    }

    //显示文字, 放在 postion 右边 offset 处
    private void Show_bw(string text, Vector3 postion, float offset)
    {
        if (_Label != null)
        {
            _Label.text = text;
        }
        _Trans_Field.position = postion;
        Vector3 local = _Trans_Field.localPosition;
        local.x += offset;
        // Position is set in world space first, then offset is added in the parent's local space
        // and z is flattened to 0.
        local.z = 0f;
        _Trans_Field.localPosition = local;
    }
}
