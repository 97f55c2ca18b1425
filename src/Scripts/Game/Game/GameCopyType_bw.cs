/// <summary>
/// 副本类型 (GameCopy 表 TownsType 列)
/// </summary>
public enum GameCopyType_bw
{
    // 玩家对战副本 (推定: 多人副本为 500, 见 PVEMoreMgr)
    GCType_PK = 600,
}
