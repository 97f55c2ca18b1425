using System.Collections.Generic;
using socket_struct;
using UnityEngine;

/// <summary>
/// 玩家拥有的物品 (服务器的物品实例)
/// </summary>
public class ClientItem : ClientItemInfo
{
    // 物品实例 id
    public long _ItemID;

    // 所在格子 (全局格子号, 见 StockTakeRule_bw), 未放入格子时为 INVAILD_SLOT
    public int _SlotID = ClientContainerObj_bw.INVAILD_SLOT;

    // 商城出售方式 (商城与限时商城中的物品为 1)
    public int _SellMallType;

    // 神纹的显示方式
    public RuneVariableAttr_bw MutableRune = new RuneVariableAttr_bw();

    // 各品质的颜色 (ItemLv 1 到 7, 与名字的颜色相同)
    private static readonly Color[] _QualityColor_Field = new Color[]
    {
        new Color(169f / 255f, 169f / 255f, 169f / 255f), Color.white, Color.green,
        _BlueTint, _PurpleTint, _Lemon, Color.red
    };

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
        item.MutableRune = new RuneVariableAttr_bw();
        item.MutableRune.RuneType = MutableRune.RuneType;
        item.MutableRune.TooltipType = MutableRune.TooltipType;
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

    /// <summary>
    /// 品质的颜色 (与名字的颜色相同), 未知品质为白色
    /// </summary>
    public Color GetItemQualityValueColor_bw()
    {
        int quality = GetItemQualityValue_bw();
        if (quality < 1 || quality > _QualityColor_Field.Length)
        {
            return Color.white;
        }
        return _QualityColor_Field[quality - 1];
    }

    /// <summary>
    /// 装备属性的提示文字 (强化等级与属性)
    /// </summary>
    public string GetEquipAttrTTStr_bw()
    {
        return GetCreateWeaponAttr_bw();
    }

    /// <summary>
    /// 物品说明 (Item 表 Desc 列)
    /// </summary>
    public string GetItemDescStr_bw()
    {
        object desc = GetExlRowField(ExlField_Item.Desc);
        return desc == null ? string.Empty : desc.ToString();
    }

    /// <summary>
    /// 商城价格 (Item 表 Buy_1 列)
    /// </summary>
    public int GetItemExpend_bw()
    {
        return System.Convert.ToInt32(GetExlRowField(ExlField_Item.Buy_1));
    }

    /// <summary>
    /// 购买的货币类型 (Item 表 Spend 列)
    /// </summary>
    public int GetCostType()
    {
        return System.Convert.ToInt32(GetExlRowField(ExlField_Item.Spend));
    }
}
