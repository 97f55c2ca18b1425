using UnityEngine;

/// <summary>
/// 带数量与装备可变数据的物品
/// </summary>
public class ClientItemInfo : ClientItemSeed
{
    // 属性值分档的颜色 (与物品名字的蓝, 紫, 橙同色)
    public static readonly Color _BlueTint = new Color(0f, 112f / 255f, 221f / 255f);
    public static readonly Color _PurpleTint = new Color(163f / 255f, 53f / 255f, 238f / 255f);
    public static readonly Color _Lemon = new Color(1f, 155f / 255f, 0f);
    // 不可用 (未激活, 未选中) 的灰色
    public static readonly Color _DisableTint = new Color(0.5f, 0.5f, 0.5f);

    // 装备属性的名字 (GameEquip 表 Power, Mentality, Trick 列)
    private static readonly string[] _AttrName_Field = new string[] { "力量", "智力", "特技" };

    // 数量
    public int _QualityValue;

    // 装备的可变数据 (强化, 宝石孔), 不是装备时为 null
    public EquipVariableAttr_bw Mutable;

    /// <summary>
    /// 初始化物品: 物品 id, 数量, 绑定标记 (推定, 客户端未用), 可变数据串, 是否仅供显示 (客户端未用)
    /// 装备 (GameEquip 表有这一行) 带可变数据; 没有这个物品时返回 false
    /// </summary>
    public bool Init(int itemID, int count, int bindFlag, string dataStr, bool isShowOnly = false)
    {
        if (!InitData_bw(itemID))
        {
            return false;
        }

        _QualityValue = count;
        Mutable = null;
        if (ExlDataMgr.GameEquip != null && ExlDataMgr.GameEquip.GetRowByIndex(itemID) != null)
        {
            Mutable = new EquipVariableAttr_bw();
            Mutable.UnpackDataStr_bw(dataStr);
        }
        return true;
    }

    /// <summary>
    /// 装备的属性文字: 强化等级一行, 再每个非 0 属性一行 "名字 +值"; 不是装备时为空
    /// </summary>
    public string GetCreateWeaponAttr_bw()
    {
        if (Mutable == null)
        {
            return string.Empty;
        }
        ExlRow_bw row = ExlDataMgr.GameEquip.GetRowByIndex(GetItemID_bw());
        int[] fields = new int[] { ExlField_GameEquip.Power, ExlField_GameEquip.Mentality, ExlField_GameEquip.Trick };
        System.Text.StringBuilder sb = new System.Text.StringBuilder(Mutable.GetLvStrInt_bw());
        for (int i = 0; i < fields.Length; i++)
        {
            int value = System.Convert.ToInt32(row.GetRowField(fields[i]));
            if (value != 0)
            {
                sb.Append('\n').Append(_AttrName_Field[i]).Append(" +").Append(value);
            }
        }
        return sb.ToString();
    }
}
