/// <summary>
/// 物件类型 (Cargo 表 CargoType 列)
/// </summary>
public enum GCCargoType_bw
{
    // 传送到后续副本的物件 (推定: PlayerAIMgr_bw 以 5 为传送物件)
    GC_SuddenCopy = 5,
}
