/// <summary>
/// 玩家角色的战斗数据 (Game.RoleBattleData)
/// </summary>
public class BattlePlayerData_bw
{
}
