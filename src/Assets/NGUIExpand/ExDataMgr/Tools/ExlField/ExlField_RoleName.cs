/// <summary>
/// RoleName 随机名字表: 每列的列号
/// </summary>
public class ExlField_RoleName
{
    public static readonly int LastName;
    public static readonly int BoyName;
    public static readonly int GirlName;

    /// <summary>
    /// Runs once. If ExlDataMgr.RoleName is null at first access, the three name columns all stay
    /// 0.
    /// </summary>
    static ExlField_RoleName()
    {
        ExlData_bw exlData = ExlDataMgr.RoleName;

        if (exlData != null)
        {
            exlData.GetFieldByName("LastName", out LastName);
            exlData.GetFieldByName("BoyName", out BoyName);
            exlData.GetFieldByName("GirlName", out GirlName);
        }
    }
}
