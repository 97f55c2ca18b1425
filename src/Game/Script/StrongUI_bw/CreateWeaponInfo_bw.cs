using UnityEngine;

/// <summary>
/// 合成页: 把装备栏的装备放入页中的物品格子, 属性文字待选中装备后显示
/// </summary>
public class CreateWeaponInfo_bw : MonoBehaviour
{
    // 选中装备的属性文字
    public UILabel _AttrLabel;

    /// <summary>
    /// 按装备栏刷新页中的物品格子 (按格子名字顺序)
    /// </summary>
    public void InitData_bw()
    {
        CreateRuneWeapon_bw.FillEquipCells_bw(gameObject);
        if (_AttrLabel != null)
        {
            _AttrLabel.text = string.Empty;
        }
    }
}
