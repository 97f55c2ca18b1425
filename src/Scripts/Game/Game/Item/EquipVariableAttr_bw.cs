/// <summary>
/// 装备的可变数据: 强化等级, 宝石孔
/// </summary>
public class EquipVariableAttr_bw
{
    // 强化等级
    public int StrLevel;

    // 宝石孔
    public EquipJewelSlot_bw[] Slots = new EquipJewelSlot_bw[0];

    /// <summary>
    /// 复制 (宝石孔逐个复制)
    /// </summary>
    public EquipVariableAttr_bw Copy()
    {
        EquipVariableAttr_bw attr = new EquipVariableAttr_bw();
        attr.StrLevel = StrLevel;
        // Each slot is cloned, so changing a slot on the copy leaves this object unchanged.
        attr.Slots = new EquipJewelSlot_bw[Slots.Length];
        for (int i = 0; i < Slots.Length; i++)
        {
            attr.Slots[i] = Slots[i].Copy_bw();
        }
        return attr;
    }

    /// <summary>
    /// 设置强化等级 (不小于 0)
    /// </summary>
    public void SetStrLvInfo_bw(int level)
    {
        // Negative levels are clamped to 0.
        StrLevel = System.Math.Max(level, 0);
    }

    /// <summary>
    /// 打包成可变数据串: "强化等级;孔号,是否开孔,宝石id;..."
    /// </summary>
    public string PackDataStr_bw()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(StrLevel);
        for (int i = 0; i < Slots.Length; i++)
        {
            // Level 3 with open slot 1 holding item 500 and closed empty slot 2 packs as
            // "3;1,1,500;2,0,0".
            sb.Append(';').Append(Slots[i]._SlotID).Append(',').Append(Slots[i]._HasBeOpened ? 1 : 0).Append(',').Append(Slots[i]._ItemID);
        }
        return sb.ToString();
    }

    /// <summary>
    /// 强化等级的显示文字 "+等级"
    /// </summary>
    public string GetLvStrInt_bw()
    {
        return "+" + StrLevel;
    }

    /// <summary>
    /// 从可变数据串 (PackDataStr_bw 的格式) 读取强化等级与宝石孔; 空串或格式不对时不变
    /// </summary>
    public void UnpackDataStr_bw(string dataStr)
    {
        // Null or empty input keeps the current level and slots.
        if (string.IsNullOrEmpty(dataStr))
        {
            return;
        }
        string[] parts = dataStr.Split(';');
        int level;
        // An unreadable level aborts before anything changes. Once the level parses, Slots is
        // always replaced, even with an empty array.
        if (!int.TryParse(parts[0], out level))
        {
            return;
        }
        SetStrLvInfo_bw(level);
        System.Collections.Generic.List<EquipJewelSlot_bw> slots = new System.Collections.Generic.List<EquipJewelSlot_bw>();
        for (int i = 1; i < parts.Length; i++)
        {
            string[] values = parts[i].Split(',');
            EquipJewelSlot_bw slot = new EquipJewelSlot_bw();
            // A segment is dropped unless it has exactly three fields with numeric slot and item
            // ids. Any open flag other than "1" reads as closed, so "2;1,1,500;x" gives level 2
            // and one open slot.
            if (values.Length == 3 && int.TryParse(values[0], out slot._SlotID) && int.TryParse(values[2], out slot._ItemID))
            {
                slot._HasBeOpened = values[1] == "1";
                slots.Add(slot);
            }
        }
        Slots = slots.ToArray();
    }
}
