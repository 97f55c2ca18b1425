/// <summary>
/// 装备上的一个宝石孔
/// </summary>
public class EquipJewelSlot_bw
{
    // 孔号
    public int _SlotID;
    // 是否已开孔
    public bool _HasBeOpened;
    // 镶嵌的宝石物品 id (没有时为 0)
    public int _ItemID;

    /// <summary>
    /// 复制
    /// </summary>
    public EquipJewelSlot_bw Copy_bw()
    {
        return (EquipJewelSlot_bw)MemberwiseClone();
    }
}
