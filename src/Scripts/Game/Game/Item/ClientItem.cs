using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 玩家拥有的物品 (服务器的物品实例)
/// </summary>
public class ClientItem : ClientItemInfo
{
    // 物品实例 id
    public long _ItemID;

    // 所在格子 (全局格子号, 见 StockTakeRule_bw)
    public int _SlotID;

    // 神纹孔 (装备上镶嵌的神纹)
    public List<StructGlyphsHole> _RuneSlotList;

    // 神力的可变数据 (装备位置), 不是神力时为 null
    public GodGoldVariableAttr_bw GodGold_Mutable;

    // 装备的固定属性, 第一次取用时读取
    private EquipAttrConst_bw _Const_Field;

    /// <summary>
    /// 装备的固定属性 (GameEquip 表), 不是装备时为 null
    /// </summary>
    public EquipAttrConst_bw Const
    {
        get
        {
            if (_Const_Field == null && EquipAttrConst_bw.CheckEquipAttr_bw(GetItemID_bw()))
            {
                _Const_Field = new EquipAttrConst_bw(GetItemID_bw());
            }
            return _Const_Field;
        }
    }

    /// <summary>
    /// 复制物品 (可变数据与神纹孔列表也复制)
    /// </summary>
    public ClientItem Clone_bw()
    {
        ClientItem item = (ClientItem)MemberwiseClone();
        if (Mutable != null)
        {
            item.Mutable = Mutable.Copy();
        }
        if (_RuneSlotList != null)
        {
            item._RuneSlotList = new List<StructGlyphsHole>(_RuneSlotList);
        }
        return item;
    }

    /// <summary>
    /// 物品名字 (不带颜色)
    /// </summary>
    public string GetItemName_bw()
    {
        if (_ItemRow_Field == null)
        {
            return string.Empty;
        }
        return System.Convert.ToString(_ItemRow_Field.GetRowField(ExlField_Item.ItemName));
    }

    /// <summary>
    /// 使用物品需要的角色等级 (Item 表 UseLv 列)
    /// </summary>
    public int GetItemCanBeUsedLevel_bw()
    {
        if (_ItemRow_Field == null || _ItemRow_Field.GetRowField(ExlField_Item.UseLv) == null)
        {
            return 0;
        }
        return (int)_ItemRow_Field.GetRowField(ExlField_Item.UseLv);
    }

    /// <summary>
    /// 能否销毁 (Item 表 Destroy 列为 0)
    /// </summary>
    public bool CheckItemCanBeDeleted_bw()
    {
        return System.Convert.ToInt32(GetExlRowField(ExlField_Item.Destroy)) == 0;
    }

    /// <summary>
    /// 能否出售 (不能销毁的物品也不能出售)
    /// </summary>
    public bool CheckItemCanBeSold_bw()
    {
        return CheckItemCanBeDeleted_bw();
    }

    /// <summary>
    /// 能否使用: 等级, 职业, 场景都符合
    /// </summary>
    public bool CheckItemCanBeUsed_bw()
    {
        return CheckRoleLv_bw() && CheckRoleCareer_bw() && CheckFieldEnable_bw();
    }

    /// <summary>
    /// 角色等级达到使用等级
    /// </summary>
    public bool CheckRoleLv_bw()
    {
        return Game.ClientRoleInfo.role_level >= GetItemCanBeUsedLevel_bw();
    }

    /// <summary>
    /// 角色职业符合 (Item 表 UseRole_1 列, 0 为不限职业)
    /// </summary>
    public bool CheckRoleCareer_bw()
    {
        int career = System.Convert.ToInt32(GetExlRowField(ExlField_Item.UseRole_1));
        return career == 0 || career == Game.ClientRoleInfo.profession;
    }

    /// <summary>
    /// 当前场景能否使用物品 (战斗场景中不能使用)
    /// </summary>
    public bool CheckFieldEnable_bw()
    {
        GameClientStatus_bw status = Game.Instance.CurStatus;
        return status != GameClientStatus_bw.GC_PveMulity && status != GameClientStatus_bw.GC_PvplayerAsync;
    }
}
