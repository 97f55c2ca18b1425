/// <summary>
/// BaseAtt 基础属性表: 每列的列号
/// </summary>
public class ExlField_BaseAtt
{
    public static readonly int Sk_Emitters;

    /// <summary>
    /// Runs once, on first use of the class; if BaseAtt isn't loaded yet, the column index stays 0.
    /// </summary>
    static ExlField_BaseAtt()
    {
        ExlData_bw exlData = ExlDataMgr.BaseAtt;

        if (exlData != null)
        {
            exlData.GetFieldByName("Sk_Emitters", out Sk_Emitters);
        }
    }
}
