/// <summary>
/// Towns 城镇表: 每列的列号
/// </summary>
public class ExlField_Towns
{
    public static readonly int UseMap;

    /// <summary>
    /// Runs once. If ExlDataMgr.Towns is null at first access, UseMap stays 0.
    /// </summary>
    static ExlField_Towns()
    {
        ExlData_bw exlData = ExlDataMgr.Towns;

        if (exlData != null)
        {
            exlData.GetFieldByName("UseMap", out UseMap);
        }
    }
}
