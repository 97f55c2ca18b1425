/// <summary>
/// 时效道具管理器 (Game.TimeItemMgr)
/// </summary>
public class ItemDestroyTimeMgr
{
}
