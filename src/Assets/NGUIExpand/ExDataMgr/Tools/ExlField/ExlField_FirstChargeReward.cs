/// <summary>
/// Firstcharge 首充奖励表: 每列的列号
/// </summary>
public class ExlField_FirstChargeReward
{
    /// <summary>
    /// Each field is the position of the same-named column in the first-charge reward table.
    /// </summary>
    public static readonly int Lv;
    public static readonly int Makeup;
    public static readonly int Button;
    public static readonly int Button_1;
    public static readonly int RewardType_1;
    public static readonly int Reward_1_1;
    public static readonly int Reward_1_2;
    public static readonly int RewardType_2;
    public static readonly int Reward_2_1;
    public static readonly int Reward_2_2;
    public static readonly int RewardType_3;
    public static readonly int Reward_3_1;
    public static readonly int Reward_3_2;
    public static readonly int RewardType_4;
    public static readonly int Reward_4_1;
    public static readonly int Reward_4_2;
    public static readonly int RewardType_5;
    public static readonly int Reward_5_1;
    public static readonly int Reward_5_2;

    /// <summary>
    /// Runs once, on first use of the class; if the table is null, every index stays 0.
    /// </summary>
    static ExlField_FirstChargeReward()
    {
        ExlData_bw exlData = ExlDataMgr.FirstChargeReward;

        if (exlData != null)
        {
            exlData.GetFieldByName("Lv", out Lv);
            exlData.GetFieldByName("Makeup", out Makeup);
            exlData.GetFieldByName("Button", out Button);
            exlData.GetFieldByName("Button_1", out Button_1);
            // The five reward groups are written out one by one, each as RewardType_n, Reward_n_1
            // and Reward_n_2. ExlField_CompetReward builds its four groups in a loop instead.
            // Adding a sixth group needs three new fields and three more calls here.
            exlData.GetFieldByName("RewardType_1", out RewardType_1);
            exlData.GetFieldByName("Reward_1_1", out Reward_1_1);
            exlData.GetFieldByName("Reward_1_2", out Reward_1_2);
            exlData.GetFieldByName("RewardType_2", out RewardType_2);
            exlData.GetFieldByName("Reward_2_1", out Reward_2_1);
            exlData.GetFieldByName("Reward_2_2", out Reward_2_2);
            exlData.GetFieldByName("RewardType_3", out RewardType_3);
            exlData.GetFieldByName("Reward_3_1", out Reward_3_1);
            exlData.GetFieldByName("Reward_3_2", out Reward_3_2);
            exlData.GetFieldByName("RewardType_4", out RewardType_4);
            exlData.GetFieldByName("Reward_4_1", out Reward_4_1);
            exlData.GetFieldByName("Reward_4_2", out Reward_4_2);
            exlData.GetFieldByName("RewardType_5", out RewardType_5);
            exlData.GetFieldByName("Reward_5_1", out Reward_5_1);
            exlData.GetFieldByName("Reward_5_2", out Reward_5_2);
        }
    }
}
