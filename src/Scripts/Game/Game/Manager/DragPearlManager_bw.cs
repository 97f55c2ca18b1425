/// <summary>
/// 龙珠数据 (Game.DragonPearlMgr)
/// </summary>
public class DragPearlManager_bw
{
}
