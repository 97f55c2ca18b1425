/// <summary>
/// 玩家数据次数 id (StructCount.id, 值为服务器的数据 id, 推定)
/// </summary>
public enum GCPlayerCount_bw
{
    // 已开启的背包格子
    GC_Open_Bag_Size = 1,
    // 已开启的宝石背包格子
    GC_Open_GemBag_Size,
    // VIP 奖励领取状态
    GC_Vip_Award_State,
}
