/// <summary>
/// Experience 经验表: 每列的列号
/// </summary>
public class ExlField_Experience
{
    public static readonly int Id;
    public static readonly int Exp;

    /// <summary>
    /// Runs once, on first use of the class; if the Experience table is null, both indexes stay 0.
    /// </summary>
    static ExlField_Experience()
    {
        ExlData_bw exlData = ExlDataMgr.Experience;

        if (exlData != null)
        {
            exlData.GetFieldByName("Id", out Id);
            exlData.GetFieldByName("Exp", out Exp);
        }
    }
}
