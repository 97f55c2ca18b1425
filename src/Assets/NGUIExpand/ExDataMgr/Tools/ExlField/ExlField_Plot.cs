/// <summary>
/// Plot 对话表: 每列的列号
/// </summary>
public class ExlField_Plot
{
    public static readonly int Plot;

    /// <summary>
    /// Runs once. If ExlDataMgr.Plot is null at first access, Plot stays 0.
    /// </summary>
    static ExlField_Plot()
    {
        ExlData_bw exlData = ExlDataMgr.Plot;

        if (exlData != null)
        {
            exlData.GetFieldByName("Plot", out Plot);
        }
    }
}
