/// <summary>
/// TradeunionDuty 公会职务权限表: 每列的列号
/// </summary>
public class ExlField_TradeUnionDuty
{
    public static readonly int ChairmanRight;
    public static readonly int VicechairmanRight;
    public static readonly int OfficalRight;
    public static readonly int MemberRight;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.TradeUnionDuty is null then, all four rights
    /// columns stay 0 permanently. Each header string must match its column name exactly, including
    /// the OfficalRight spelling.
    /// </summary>
    static ExlField_TradeUnionDuty()
    {
        ExlData_bw exlData = ExlDataMgr.TradeUnionDuty;

        if (exlData != null)
        {
            exlData.GetFieldByName("ChairmanRight", out ChairmanRight);
            exlData.GetFieldByName("VicechairmanRight", out VicechairmanRight);
            exlData.GetFieldByName("OfficalRight", out OfficalRight);
            exlData.GetFieldByName("MemberRight", out MemberRight);
        }
    }
}
