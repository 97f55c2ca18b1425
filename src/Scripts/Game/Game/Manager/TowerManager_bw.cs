/// <summary>
/// 闯天庭数据 (Game.TowerMgr)
/// </summary>
public class TowerManager_bw
{
}
