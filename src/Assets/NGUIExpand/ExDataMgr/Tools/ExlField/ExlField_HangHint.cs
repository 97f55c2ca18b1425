/// <summary>
/// Hang_upHint 挂机提示表: 每列的列号
/// </summary>
public class ExlField_HangHint
{
    public static readonly int HangTime;
    public static readonly int Show;
    public static readonly int HupVip;
    public static readonly int Text_1;
    public static readonly int Text_2;

    /// <summary>
    /// Runs once, on first access to any field here, so ExlDataMgr.HangHint must already be loaded.
    /// If it is null at that moment, every column number stays 0 for the rest of the run.
    /// </summary>
    static ExlField_HangHint()
    {
        ExlData_bw exlData = ExlDataMgr.HangHint;

        if (exlData != null)
        {
            exlData.GetFieldByName("HangTime", out HangTime);
            exlData.GetFieldByName("Show", out Show);
            exlData.GetFieldByName("HupVip", out HupVip);
            exlData.GetFieldByName("Text_1", out Text_1);
            exlData.GetFieldByName("Text_2", out Text_2);
        }
    }
}
