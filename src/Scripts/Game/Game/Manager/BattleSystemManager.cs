/// <summary>
/// 战役与副本进度 (Game.BattleSysMgr)
/// </summary>
public class BattleSystemManager
{
}
