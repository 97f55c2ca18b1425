/// <summary>
/// 角色已学会的可用技能
/// </summary>
public class PlayerValidSkillData_bw
{
    public SkillPojo_bw skill;

    /// <summary>
    /// 已学到的技能等级
    /// </summary>
    public int _skillLevel;

    /// <summary>
    /// 技能 id (Skill 表)
    /// </summary>
    public int GetSkillId()
    {
        return skill.GetSkillId();
    }
}
