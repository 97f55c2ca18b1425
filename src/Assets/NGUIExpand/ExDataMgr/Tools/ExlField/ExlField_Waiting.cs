/// <summary>
/// Waiting 加载提示表: 每列的列号
/// </summary>
public class ExlField_Waiting
{
    public static readonly int Text;
    public static readonly int UseTex;

    /// <summary>
    /// Runs once. If ExlDataMgr.Waiting is null at first access, Text and UseTex stay 0.
    /// </summary>
    static ExlField_Waiting()
    {
        ExlData_bw exlData = ExlDataMgr.Waiting;

        if (exlData != null)
        {
            exlData.GetFieldByName("Text", out Text);
            exlData.GetFieldByName("UseTex", out UseTex);
        }
    }
}
