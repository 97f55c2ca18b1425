/// <summary>
/// Login 登录奖励表: 每列的列号
/// </summary>
public class ExlField_Login
{
    public static readonly int Login_1;
    public static readonly int Login_2;
    public static readonly int Login_3;
    public static readonly int Login_4;
    public static readonly int BasisMoney;
    public static readonly int BasisMoney_1;
    public static readonly int BasisMoney_2;
    public static readonly int BasisMoney_3;
    public static readonly int BasisExp_1;
    public static readonly int BasisExp_2;
    public static readonly int BasisExp_3;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.Login is null then, every index stays 0, so the
    /// Login table must be loaded before this class is used.
    /// </summary>
    static ExlField_Login()
    {
        ExlData_bw exlData = ExlDataMgr.Login;

        if (exlData != null)
        {
            exlData.GetFieldByName("Login_1", out Login_1);
            exlData.GetFieldByName("Login_2", out Login_2);
            exlData.GetFieldByName("Login_3", out Login_3);
            exlData.GetFieldByName("Login_4", out Login_4);
            // BasisMoney and BasisMoney_1 to _3 are four separate headers, each resolved to its
            // own column. There is no unsuffixed BasisExp lookup.
            exlData.GetFieldByName("BasisMoney", out BasisMoney);
            exlData.GetFieldByName("BasisMoney_1", out BasisMoney_1);
            exlData.GetFieldByName("BasisMoney_2", out BasisMoney_2);
            exlData.GetFieldByName("BasisMoney_3", out BasisMoney_3);
            exlData.GetFieldByName("BasisExp_1", out BasisExp_1);
            exlData.GetFieldByName("BasisExp_2", out BasisExp_2);
            exlData.GetFieldByName("BasisExp_3", out BasisExp_3);
        }
    }
}
