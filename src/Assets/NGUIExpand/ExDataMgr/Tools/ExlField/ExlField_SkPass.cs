/// <summary>
/// Sk_Pass 被动技能表: 每列的列号
/// </summary>
public class ExlField_SkPass
{
    public static readonly int Buff_1;
    public static readonly int Buff_1_1;
    public static readonly int Buff_1_2;
    public static readonly int Buff_2;
    public static readonly int Buff_2_1;
    public static readonly int Buff_2_2;
    public static readonly int Buff_3;
    public static readonly int Buff_3_1;
    public static readonly int Buff_3_2;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.SkPass is null then, all nine numbers stay 0. The
    /// Buff_n, Buff_n_1 and Buff_n_2 triples mirror the names in ExlField_SkInit, but they are
    /// resolved against this table.
    /// </summary>
    static ExlField_SkPass()
    {
        ExlData_bw exlData = ExlDataMgr.SkPass;

        if (exlData != null)
        {
            exlData.GetFieldByName("Buff_1", out Buff_1);
            exlData.GetFieldByName("Buff_1_1", out Buff_1_1);
            exlData.GetFieldByName("Buff_1_2", out Buff_1_2);
            exlData.GetFieldByName("Buff_2", out Buff_2);
            exlData.GetFieldByName("Buff_2_1", out Buff_2_1);
            exlData.GetFieldByName("Buff_2_2", out Buff_2_2);
            exlData.GetFieldByName("Buff_3", out Buff_3);
            exlData.GetFieldByName("Buff_3_1", out Buff_3_1);
            exlData.GetFieldByName("Buff_3_2", out Buff_3_2);
        }
    }
}
