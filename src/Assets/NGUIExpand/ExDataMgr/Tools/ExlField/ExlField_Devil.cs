/// <summary>
/// Devil 符文表: 每列的列号
/// </summary>
public class ExlField_Devil
{
    public static readonly int ID;
    public static readonly int DevilId;

    /// <summary>
    /// Runs once, on first use of the class; if the Devil table is null, both indexes stay 0.
    /// </summary>
    static ExlField_Devil()
    {
        ExlData_bw exlData = ExlDataMgr.Devil;

        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("DevilId", out DevilId);
        }
    }
}
