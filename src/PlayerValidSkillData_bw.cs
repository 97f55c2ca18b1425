/// <summary>
/// 角色已学会的可用技能
/// </summary>
public class PlayerValidSkillData_bw
{
    public SkillPojo_bw skill;
}
