/// <summary>
/// 每日奖励类型 (领奖请求与回复中的类型)
/// </summary>
public enum DailyChouJiang
{
    /// <summary>
    /// Values travel in claim requests and replies, so never renumber them.
    /// </summary>
    Level = 1,      // 等级奖励
    ArenaRank = 2,  // 竞技场排名奖励
    TitleLevel = 3, // 称号奖励
    Vip = 4,        // VIP奖励
}
