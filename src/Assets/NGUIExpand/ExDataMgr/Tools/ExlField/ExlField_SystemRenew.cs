/// <summary>
/// SystemRenew 更新公告表: 每列的列号
/// </summary>
public class ExlField_SystemRenew
{
    public static readonly int Title;
    public static readonly int Text_1;
    public static readonly int Text_2;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.SystemRenew is not loaded by then, Title, Text_1
    /// and Text_2 all stay 0.
    /// </summary>
    static ExlField_SystemRenew()
    {
        ExlData_bw exlData = ExlDataMgr.SystemRenew;

        if (exlData != null)
        {
            exlData.GetFieldByName("Title", out Title);
            exlData.GetFieldByName("Text_1", out Text_1);
            exlData.GetFieldByName("Text_2", out Text_2);
        }
    }
}
