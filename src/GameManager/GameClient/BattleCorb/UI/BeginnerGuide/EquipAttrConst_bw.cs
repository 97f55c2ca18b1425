/// <summary>
/// 装备的固定属性: GameEquip 表中的一行
/// </summary>
public class EquipAttrConst_bw : GameDataBase_bw
{
    public EquipAttrConst_bw(int itemID)
    {
        InitExlData(itemID, ExlDataMgr.GameEquip);
    }

    /// <summary>
    /// 物品是否是装备 (GameEquip 表有这一行)
    /// </summary>
    public static bool CheckEquipAttr_bw(int itemID)
    {
        // Returns false when the GameEquip table is not loaded, so the row lookup never runs on a
        // null table.
        return ExlDataMgr.GameEquip != null && ExlDataMgr.GameEquip.GetRowByIndex(itemID) != null;
    }

    /// <summary>
    /// 装备的模型名 (Avatars 列)
    /// </summary>
    public string GetEquipAvatar_bw()
    {
        object avatar = GetExlRowField(ExlField_GameEquip.Avatars);
        // An empty Avatars cell gives null rather than an empty string.
        return avatar == null ? null : avatar.ToString();
    }

    /// <summary>
    /// 装备的部位 (PartType 列)
    /// </summary>
    public int GetPartType_bw()
    {
        object partType = GetExlRowField(ExlField_GameEquip.PartType);
        // An empty PartType cell gives part 0.
        return partType == null ? 0 : System.Convert.ToInt32(partType);
    }
}
