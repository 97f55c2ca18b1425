/// <summary>
/// 客户端状态 (Game._CurStatus)
/// </summary>
public enum GameClientStatus_bw
{
    // 无状态 (界面上未指定场景状态)
    GC_Null = -1,
    // 未登录 (Game 创建时的状态)
    GC_Unknown = 0,
    // 登录
    GC_Login,
    // 主城
    GC_GameCity,
    // 断线重连
    GC_Reconecttion,
    // 多人副本
    GC_PveMulity,
    // 异步玩家对战
    GC_PvplayerAsync,
    // 功能系统场景
    E_CS_FeatureSystem,
}
