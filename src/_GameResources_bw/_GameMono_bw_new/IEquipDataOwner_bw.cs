/// <summary>
/// 装备栏界面: EquipPartMgr_bw 按装备栏的物品填充它的格子与角色形象
/// </summary>
public interface IEquipDataOwner_bw
{
    /// <summary>
    /// 装备栏中格子 slotID 的装备卸下
    /// </summary>
    void ClearEquipData_bw(int slotID);

    /// <summary>
    /// 穿上装备 equip
    /// </summary>
    void SetEquipData_bw(ClientItem equip);

    /// <summary>
    /// 各装备格子对应的打造 (图纸) 格子, 可为 null
    /// </summary>
    EquipDeCraftCellMgr_bw[] GetCraftDatas_bw();

    /// <summary>
    /// 装备格子, 下标为装备栏中的格子号
    /// </summary>
    ItemPlus_bw[] GetItemCellData_bw();
}
