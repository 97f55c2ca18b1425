/// <summary>
/// Meed 奖励说明表: 每列的列号
/// </summary>
public class ExlField_Meed
{
    public static readonly int Text_1;
    public static readonly int Text_2;
    public static readonly int Text_3;

    /// <summary>
    /// Runs once. If ExlDataMgr.Meed is not yet loaded, all three text column numbers stay 0.
    /// </summary>
    static ExlField_Meed()
    {
        ExlData_bw exlData = ExlDataMgr.Meed;

        if (exlData != null)
        {
            exlData.GetFieldByName("Text_1", out Text_1);
            exlData.GetFieldByName("Text_2", out Text_2);
            exlData.GetFieldByName("Text_3", out Text_3);
        }
    }
}
