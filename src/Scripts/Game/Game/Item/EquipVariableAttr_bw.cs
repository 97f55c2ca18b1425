/// <summary>
/// 装备的可变数据: 宝石孔
/// </summary>
public class EquipVariableAttr_bw
{
    // 宝石孔
    public EquipJewelSlot_bw[] Slots = new EquipJewelSlot_bw[0];

    /// <summary>
    /// 复制 (宝石孔逐个复制)
    /// </summary>
    public EquipVariableAttr_bw Copy()
    {
        EquipVariableAttr_bw attr = new EquipVariableAttr_bw();
        attr.Slots = new EquipJewelSlot_bw[Slots.Length];
        for (int i = 0; i < Slots.Length; i++)
        {
            attr.Slots[i] = Slots[i].Copy_bw();
        }
        return attr;
    }
}
