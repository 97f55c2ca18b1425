/// <summary>
/// 每日次数类型 (StructDayCount.type, 值为服务器的类型 id, 推定)
/// </summary>
public enum GC_PlayerDayCount_bw
{
    // 在线登录奖励
    GC_OnlineLoginAward = 1,
    // 炼金
    GC_LianJin,
    // 刷新金蛋
    GC_EggRefreshCount,
    // 购买竞技场次数
    GC_BuyPvaiCount,
    // 购买玩家对战次数
    GC_BuyPvpCount,
    // 购买花园种子
    GC_BuyGardenSeed,
    // 花园刷新
    GC_GardenRefresh,
}
