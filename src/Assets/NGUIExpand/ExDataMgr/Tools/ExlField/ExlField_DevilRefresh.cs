/// <summary>
/// DevilRefresh 符文洗练表: 每列的列号
/// </summary>
public class ExlField_DevilRefresh
{
    public static readonly int Buff;
    public static readonly int Rise_Min;
    public static readonly int Rise_Max;
    public static readonly int Rise_Min1;
    public static readonly int Rise_Max1;
    public static readonly int Rise_Min2;
    public static readonly int Rise_Max2;

    /// <summary>
    /// Runs once, on first use of the class, so DevilRefresh must be loaded first; otherwise every
    /// index stays 0.
    /// </summary>
    static ExlField_DevilRefresh()
    {
        ExlData_bw exlData = ExlDataMgr.DevilRefresh;

        if (exlData != null)
        {
            exlData.GetFieldByName("Buff", out Buff);
            // The Rise columns come in three min/max pairs, with suffixes none, 1 and 2, each
            // looked up by its exact header name.
            exlData.GetFieldByName("Rise_Min", out Rise_Min);
            exlData.GetFieldByName("Rise_Max", out Rise_Max);
            exlData.GetFieldByName("Rise_Min1", out Rise_Min1);
            exlData.GetFieldByName("Rise_Max1", out Rise_Max1);
            exlData.GetFieldByName("Rise_Min2", out Rise_Min2);
            exlData.GetFieldByName("Rise_Max2", out Rise_Max2);
        }
    }
}
