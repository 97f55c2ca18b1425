/// <summary>
/// VipReward VIP奖励表: 每列的列号
/// </summary>
public class ExlField_VipReward
{
    public static readonly int VipText;
    /// <summary>
    /// Rewards come in pairs: Reward_n_1 and Reward_n_2 for n from 1 to 7, which gives fourteen
    /// columns plus VipText.
    /// </summary>
    public static readonly int Reward_1_1;
    public static readonly int Reward_1_2;
    public static readonly int Reward_2_1;
    public static readonly int Reward_2_2;
    public static readonly int Reward_3_1;
    public static readonly int Reward_3_2;
    public static readonly int Reward_4_1;
    public static readonly int Reward_4_2;
    public static readonly int Reward_5_1;
    public static readonly int Reward_5_2;
    public static readonly int Reward_6_1;
    public static readonly int Reward_6_2;
    public static readonly int Reward_7_1;
    public static readonly int Reward_7_2;

    /// <summary>
    /// Runs once, on first access to any field. If ExlDataMgr.VipReward is null at that moment, all
    /// fifteen column numbers stay 0 permanently. Adding an eighth reward pair needs both a new
    /// readonly field and a matching GetFieldByName call here.
    /// </summary>
    static ExlField_VipReward()
    {
        ExlData_bw exlData = ExlDataMgr.VipReward;

        if (exlData != null)
        {
            exlData.GetFieldByName("VipText", out VipText);
            exlData.GetFieldByName("Reward_1_1", out Reward_1_1);
            exlData.GetFieldByName("Reward_1_2", out Reward_1_2);
            exlData.GetFieldByName("Reward_2_1", out Reward_2_1);
            exlData.GetFieldByName("Reward_2_2", out Reward_2_2);
            exlData.GetFieldByName("Reward_3_1", out Reward_3_1);
            exlData.GetFieldByName("Reward_3_2", out Reward_3_2);
            exlData.GetFieldByName("Reward_4_1", out Reward_4_1);
            exlData.GetFieldByName("Reward_4_2", out Reward_4_2);
            exlData.GetFieldByName("Reward_5_1", out Reward_5_1);
            exlData.GetFieldByName("Reward_5_2", out Reward_5_2);
            exlData.GetFieldByName("Reward_6_1", out Reward_6_1);
            exlData.GetFieldByName("Reward_6_2", out Reward_6_2);
            exlData.GetFieldByName("Reward_7_1", out Reward_7_1);
            exlData.GetFieldByName("Reward_7_2", out Reward_7_2);
        }
    }
}
