/// <summary>
/// Beast 宠物表: 每列的列号
/// </summary>
public class ExlField_Beast
{
    /// <summary>
    /// Each field holds the position of the same-named column in the Beast table, looked up by
    /// header name and used as the field index when reading a row.
    /// </summary>
    public static readonly int Name;
    public static readonly int Phase;
    public static readonly int Resource;
    public static readonly int Target_X;
    public static readonly int Add_Spead;
    public static readonly int Begin_Spead;
    public static readonly int Benison;
    public static readonly int CostItem;
    public static readonly int CostNum;
    public static readonly int Energy;
    public static readonly int MaxLv;
    public static readonly int Money;
    public static readonly int Potential;
    public static readonly int Skill;
    public static readonly int Offset_LX;
    public static readonly int Offset_LY;
    public static readonly int Offset_RX;
    public static readonly int Offset_RY;
    public static readonly int Size_LX;
    public static readonly int Size_LY;
    public static readonly int Size_RX;
    public static readonly int Size_RY;

    /// <summary>
    /// A static constructor runs once, the first time the class is touched. The Beast table must
    /// therefore be loaded before any of these fields is read, and reloading the table later
    /// doesn't refresh them.
    /// </summary>
    static ExlField_Beast()
    {
        ExlData_bw exlData = ExlDataMgr.Beast;

        // Without a table, every index keeps its default of 0, which is the first column's
        // position.
        if (exlData != null)
        {
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Phase", out Phase);
            exlData.GetFieldByName("Resource", out Resource);
            exlData.GetFieldByName("Target_X", out Target_X);
            // The strings are the header names exactly as the table spells them, such as Add_Spead
            // and Begin_Spead, so renaming a header needs the same change here.
            exlData.GetFieldByName("Add_Spead", out Add_Spead);
            exlData.GetFieldByName("Begin_Spead", out Begin_Spead);
            exlData.GetFieldByName("Benison", out Benison);
            exlData.GetFieldByName("CostItem", out CostItem);
            exlData.GetFieldByName("CostNum", out CostNum);
            exlData.GetFieldByName("Energy", out Energy);
            exlData.GetFieldByName("MaxLv", out MaxLv);
            exlData.GetFieldByName("Money", out Money);
            exlData.GetFieldByName("Potential", out Potential);
            exlData.GetFieldByName("Skill", out Skill);
            // The order of these calls doesn't matter, because each index depends only on where
            // its header sits in the table's first line.
            exlData.GetFieldByName("Offset_LX", out Offset_LX);
            exlData.GetFieldByName("Offset_LY", out Offset_LY);
            exlData.GetFieldByName("Offset_RX", out Offset_RX);
            exlData.GetFieldByName("Offset_RY", out Offset_RY);
            exlData.GetFieldByName("Size_LX", out Size_LX);
            exlData.GetFieldByName("Size_LY", out Size_LY);
            exlData.GetFieldByName("Size_RX", out Size_RX);
            exlData.GetFieldByName("Size_RY", out Size_RY);
        }
    }
}
