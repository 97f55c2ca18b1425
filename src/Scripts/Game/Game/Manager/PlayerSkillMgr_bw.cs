/// <summary>
/// 玩家角色的技能列表 (Game.RoleSkillList)
/// </summary>
public class PlayerSkillMgr_bw
{
}
