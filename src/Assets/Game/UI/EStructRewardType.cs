/// <summary>
/// 奖励结构(StructReward.type)的类型
/// </summary>
public enum EStructRewardType
{
    /// <summary>
    /// Compared with StructReward.type numbers, so the values must not change.
    /// </summary>
    SRT_Exp = 1,    // 经验
    SRT_Money = 2,  // 铜钱
    SRT_Item = 3,   // 物品
    SRT_Rmb = 4,    // 水晶
}
