/// <summary>
/// Item 物品表: 每列的列号
/// </summary>
public class ExlField_Item
{
    /// <summary>
    /// Like every field here, this holds a column number, not an item id. Pass it together with a
    /// row number to the table's row and field accessors.
    /// </summary>
    public static readonly int ItemID;
    public static readonly int ItemName;
    public static readonly int ItemIcon;
    public static readonly int ItemLv;
    public static readonly int Class;
    public static readonly int UseRole_1;
    public static readonly int Destroy;
    public static readonly int Spend;
    public static readonly int Buy_1;
    public static readonly int P_1;
    // 使用等级 (列名推定)
    public static readonly int UseLv;
    public static readonly int Desc;

    /// <summary>
    /// Runs once, when any field is first touched. If ExlDataMgr.Item has not been loaded by then,
    /// all twelve column numbers stay 0 permanently, since readonly statics cannot be reassigned.
    /// </summary>
    static ExlField_Item()
    {
        ExlData_bw exlData = ExlDataMgr.Item;

        if (exlData != null)
        {
            exlData.GetFieldByName("ItemID", out ItemID);
            exlData.GetFieldByName("ItemName", out ItemName);
            exlData.GetFieldByName("ItemIcon", out ItemIcon);
            exlData.GetFieldByName("ItemLv", out ItemLv);
            exlData.GetFieldByName("Class", out Class);
            exlData.GetFieldByName("UseRole_1", out UseRole_1);
            exlData.GetFieldByName("Destroy", out Destroy);
            exlData.GetFieldByName("Spend", out Spend);
            exlData.GetFieldByName("Buy_1", out Buy_1);
            exlData.GetFieldByName("P_1", out P_1);
            exlData.GetFieldByName("UseLv", out UseLv);
            exlData.GetFieldByName("Desc", out Desc);
        }
    }
}
