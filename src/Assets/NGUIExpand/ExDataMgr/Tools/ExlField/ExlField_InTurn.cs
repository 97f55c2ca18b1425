/// <summary>
/// InTurn 新手引导步骤表: 每列的列号
/// </summary>
public class ExlField_InTurn
{
    public static readonly int ID;
    public static readonly int Type;
    public static readonly int WindowName;
    public static readonly int NextPopUp;
    public static readonly int Param;
    public static readonly int Text;
    public static readonly int OffsetX;
    public static readonly int OffsetX_1;
    public static readonly int OffsetY;

    /// <summary>
    /// Runs before the first read of any field here, and each out argument receives the column
    /// number for its header name. If ExlDataMgr.InTurn is null at that moment, all nine numbers
    /// stay 0, and because they are readonly they can never be set later.
    /// </summary>
    static ExlField_InTurn()
    {
        ExlData_bw exlData = ExlDataMgr.InTurn;

        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Type", out Type);
            exlData.GetFieldByName("WindowName", out WindowName);
            exlData.GetFieldByName("NextPopUp", out NextPopUp);
            exlData.GetFieldByName("Param", out Param);
            exlData.GetFieldByName("Text", out Text);
            exlData.GetFieldByName("OffsetX", out OffsetX);
            // OffsetX_1 is looked up under its own header, apart from OffsetX, so the two can
            // point at different columns.
            exlData.GetFieldByName("OffsetX_1", out OffsetX_1);
            exlData.GetFieldByName("OffsetY", out OffsetY);
        }
    }
}
