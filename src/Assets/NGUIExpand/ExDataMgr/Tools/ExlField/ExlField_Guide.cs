/// <summary>
/// Guide 新手引导表: 每列的列号
/// </summary>
public class ExlField_Guide
{
    public static readonly int TouchOff;
    public static readonly int InTurn;
    public static readonly int Skip;
    public static readonly int TOP_1;
    public static readonly int TOP_2;
    public static readonly int GuideInto;
    public static readonly int Message;

    /// <summary>
    /// Runs once, on first use of the class, so the Guide table must be loaded before that. If it
    /// is null, every index stays 0.
    /// </summary>
    static ExlField_Guide()
    {
        ExlData_bw exlData = ExlDataMgr.Guide;

        if (exlData != null)
        {
            exlData.GetFieldByName("TouchOff", out TouchOff);
            exlData.GetFieldByName("InTurn", out InTurn);
            exlData.GetFieldByName("Skip", out Skip);
            // TOP_1 and TOP_2 must match the upper-case header names exactly.
            exlData.GetFieldByName("TOP_1", out TOP_1);
            exlData.GetFieldByName("TOP_2", out TOP_2);
            exlData.GetFieldByName("GuideInto", out GuideInto);
            exlData.GetFieldByName("Message", out Message);
        }
    }
}
