/// <summary>
/// 物品描述: Item 表中的一行
/// </summary>
public class ClientItemSeed
{
    // 各品质名字的颜色 (ItemLv 1 到 7: 灰, 白, 绿, 蓝, 紫, 橙, 红)
    private static readonly string[] _QualityColorStr_Field = new string[]
    {
        "a9a9a9", "ffffff", "00ff00", "0070dd", "a335ee", "ff9b00", "ff0000"
    };

    // Item 表中的行
    protected ExlRow_bw _ItemRow_Field;

    /// <summary>
    /// 按物品 id 读取 Item 表: 没有这一行时返回 false
    /// </summary>
    public bool InitData_bw(int itemID)
    {
        _ItemRow_Field = null;
        if (ExlDataMgr.Item != null)
        {
            _ItemRow_Field = ExlDataMgr.Item.GetRowByIndex(itemID);
        }
        return _ItemRow_Field != null;
    }

    /// <summary>
    /// 物品 id (Item 表 ItemID 列), 未读取时为 0
    /// </summary>
    public int GetItemID_bw()
    {
        if (_ItemRow_Field == null)
        {
            return 0;
        }
        return (int)_ItemRow_Field.GetRowField(ExlField_Item.ItemID);
    }

    /// <summary>
    /// 品质 (Item 表 ItemLv 列, 1 到 7), 未读取时为 0
    /// </summary>
    public int GetItemQualityValue_bw()
    {
        if (_ItemRow_Field == null || _ItemRow_Field.GetRowField(ExlField_Item.ItemLv) == null)
        {
            return 0;
        }
        return (int)_ItemRow_Field.GetRowField(ExlField_Item.ItemLv);
    }

    /// <summary>
    /// 带品质颜色的物品名字 (NGUI 颜色码)
    /// </summary>
    public string GetItemNameDoColored_bw()
    {
        if (_ItemRow_Field == null)
        {
            return string.Empty;
        }

        string name = System.Convert.ToString(_ItemRow_Field.GetRowField(ExlField_Item.ItemName));
        int quality = GetItemQualityValue_bw();
        if (quality < 1 || quality > _QualityColorStr_Field.Length)
        {
            return name;
        }
        return "[" + _QualityColorStr_Field[quality - 1] + "]" + name + "[-]";
    }

    /// <summary>
    /// Item 表中这一行某一列的值, 未读取时为 null
    /// </summary>
    public object GetExlRowField(int field)
    {
        if (_ItemRow_Field == null)
        {
            return null;
        }
        return _ItemRow_Field.GetRowField(field);
    }

    /// <summary>
    /// 物品功能类型 (Item 表 Class 列), 未读取时为 0
    /// </summary>
    public int GetItemFunc_bw()
    {
        return System.Convert.ToInt32(GetExlRowField(ExlField_Item.Class));
    }

    /// <summary>
    /// 物品图标名 (Item 表 ItemIcon 列), 未读取时为空
    /// </summary>
    public string GetItemIconStr_bw()
    {
        if (_ItemRow_Field == null)
        {
            return string.Empty;
        }
        return System.Convert.ToString(_ItemRow_Field.GetRowField(ExlField_Item.ItemIcon));
    }
}
