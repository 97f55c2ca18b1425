/// <summary>
/// 龙珠数据 (Game.DragonPearlMgr)
/// </summary>
public class DragPearlManager_bw
{
    /// <summary>
    /// 精炼石标记 (离开宠物材料提示时清除)
    /// </summary>
    public bool _finestone = false;
}
