/// <summary>
/// TradeunionBase 公会等级表: 每列的列号
/// </summary>
public class ExlField_TradeUnionBase
{
    public static readonly int experience;
    public static readonly int memberSnum;

    /// <summary>
    /// Runs once. The lowercase header names must match the table exactly. If
    /// ExlDataMgr.TradeUnionBase is null at first access, both numbers stay 0.
    /// </summary>
    static ExlField_TradeUnionBase()
    {
        ExlData_bw exlData = ExlDataMgr.TradeUnionBase;

        if (exlData != null)
        {
            exlData.GetFieldByName("experience", out experience);
            exlData.GetFieldByName("memberSnum", out memberSnum);
        }
    }
}
