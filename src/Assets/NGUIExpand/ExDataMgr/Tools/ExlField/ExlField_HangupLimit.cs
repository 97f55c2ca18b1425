/// <summary>
/// Hang_upLimit 挂机限制表: 每列的列号
/// </summary>
public class ExlField_HangupLimit
{
    public static readonly int Scene;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.HangupLimit is still null then, Scene stays 0.
    /// </summary>
    static ExlField_HangupLimit()
    {
        ExlData_bw exlData = ExlDataMgr.HangupLimit;

        if (exlData != null)
        {
            exlData.GetFieldByName("Scene", out Scene);
        }
    }
}
