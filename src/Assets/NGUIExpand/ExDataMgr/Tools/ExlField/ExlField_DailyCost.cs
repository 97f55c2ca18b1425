/// <summary>
/// DailyCost 每日消费表: 每列的列号
/// </summary>
public class ExlField_DailyCost
{
    public static readonly int Cost;

    /// <summary>
    /// Runs once, on first use; if DailyCost isn't loaded, Cost stays 0.
    /// </summary>
    static ExlField_DailyCost()
    {
        ExlData_bw exlData = ExlDataMgr.DailyCost;

        if (exlData != null)
        {
            exlData.GetFieldByName("Cost", out Cost);
        }
    }
}
