/// <summary>
/// CompetReward 竞技奖励表: 每列的列号
/// </summary>
public class ExlField_CompetReward
{
    public static readonly int Id;
    public static readonly int CompetType;
    public static readonly int LvMin;
    public static readonly int LvMax;

    // 每行的奖励个数
    public const int RewardNum = 4;
    /// <summary>
    /// Gets the same index as Reward_Param1[0], because both look up the header "Reward_1_1".
    /// </summary>
    public static readonly int Reward_1_1;
    // 奖励类型列 RewardType_1 ...
    public static readonly int[] RewardType = new int[RewardNum];
    // 奖励参数列 Reward_1_1 ...
    public static readonly int[] Reward_Param1 = new int[RewardNum];
    // 奖励数量列 Reward_1_2 ...
    public static readonly int[] Reward_Param2 = new int[RewardNum];

    /// <summary>
    /// Runs once, on first use of the class. Without the CompetReward table, every index, including
    /// the array elements, stays 0.
    /// </summary>
    static ExlField_CompetReward()
    {
        ExlData_bw exlData = ExlDataMgr.CompetReward;

        if (exlData != null)
        {
            exlData.GetFieldByName("Id", out Id);
            exlData.GetFieldByName("CompetType", out CompetType);
            exlData.GetFieldByName("LvMin", out LvMin);
            exlData.GetFieldByName("LvMax", out LvMax);
            exlData.GetFieldByName("Reward_1_1", out Reward_1_1);
            // For i from 0 to 3, this reads RewardType_1 to RewardType_4, Reward_1_1 to
            // Reward_4_1, and Reward_1_2 to Reward_4_2. For example, i = 2 reads RewardType_3,
            // Reward_3_1 and Reward_3_2. The array fields are readonly, but their elements are
            // written here through out.
            for (int i = 0; i < RewardNum; i++)
            {
                exlData.GetFieldByName("RewardType_" + (i + 1), out RewardType[i]);
                exlData.GetFieldByName("Reward_" + (i + 1) + "_1", out Reward_Param1[i]);
                exlData.GetFieldByName("Reward_" + (i + 1) + "_2", out Reward_Param2[i]);
            }
        }
    }
}
