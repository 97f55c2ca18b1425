using System.Collections;

/// <summary>
/// 玩家角色的技能列表 (Game.RoleSkillList)
/// </summary>
public class PlayerSkillMgr_bw
{
    ArrayList _ValidSkillList = new ArrayList();

    /// <summary>
    /// 已学会的可用技能 (PlayerValidSkillData_bw)
    /// </summary>
    public ArrayList GetValidSkillList()
    {
        return _ValidSkillList;
    }
}
