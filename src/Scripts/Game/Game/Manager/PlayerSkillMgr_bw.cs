/*
 * Keeps the player's usable skills as PlayerValidSkillData_bw entries in an untyped ArrayList,
 * updated one server skill at a time by SetSkill_bw: a skill with a positive slot index is added
 * or has its level updated, and one with index zero or less is dropped.
 */
using System.Collections;
using socket_struct;

/// <summary>
/// 玩家角色的技能列表 (Game.RoleSkillList)
/// </summary>
public class PlayerSkillMgr_bw
{
    /// <summary>
    /// SetSkill_bw casts every entry to PlayerValidSkillData_bw, so this list must hold only that
    /// type.
    /// </summary>
    ArrayList _ValidSkillList = new ArrayList();

    /// <summary>
    /// 已学会的可用技能 (PlayerValidSkillData_bw)
    /// </summary>
    public ArrayList GetValidSkillList()
    {
        return _ValidSkillList;
    }

    /// <summary>
    /// 服务器的技能: 装在技能栏上 (skill_index > 0) 的为可用技能, 卸下的移除; 返回它在列表中的位置, 不在列表中为 -1
    /// </summary>
    public int SetSkill_bw(StructSkill s)
    {
        for (int i = 0; i < _ValidSkillList.Count; i++)
        {
            PlayerValidSkillData_bw data = (PlayerValidSkillData_bw)_ValidSkillList[i];
            if (data.GetSkillId() == s.skill_id)
            {
                if (s.skill_index <= 0)
                {
                    // Removing shifts later entries down by one, so indexes returned earlier for
                    // those skills no longer match.
                    _ValidSkillList.RemoveAt(i);
                    return -1;
                }
                data.skill.Level = s.skill_level;
                data._skillLevel = s.skill_level;
                return i;
            }
        }
        // An unequipped skill that is not in the list changes nothing.
        if (s.skill_index <= 0)
        {
            return -1;
        }
        PlayerValidSkillData_bw skill = new PlayerValidSkillData_bw();
        skill.skill = new SkillPojo_bw();
        skill.skill.Id = s.skill_id;
        skill.skill.Level = s.skill_level;
        skill._skillLevel = s.skill_level;
        _ValidSkillList.Add(skill);
        return _ValidSkillList.Count - 1;
    }

    /// <summary>
    /// 清空 (重新收到全部技能时)
    /// </summary>
    public void Clear()
    {
        _ValidSkillList.Clear();
    }
}
