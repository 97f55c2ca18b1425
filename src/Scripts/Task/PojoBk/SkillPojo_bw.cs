/// <summary>
/// 技能配置（Skills / SkInit / SkPass 表）与使用状态
/// </summary>
public class SkillPojo_bw : BasePojo_bw
{
    /// <summary>
    /// 技能类型：1 主动（SkInit），2 被动（SkPass）
    /// </summary>
    public int Skill_Type { get; set; }

    public int Id { get; set; }

    public int Level { get; set; }

    /// <summary>
    /// 技能图标 (Textures/UI/Skill/ 下的贴图名)
    /// </summary>
    public string Icon { get; set; }

    /// <summary>
    /// 开始冷却的时间
    /// </summary>
    public float BeginTime { get; set; }

    /// <summary>
    /// 攻击区域：距离、宽、高
    /// </summary>
    public float Offset { get; set; }

    public float Att_Width { get; set; }

    public float Att_Height { get; set; }

    public int GetSkillId()
    {
        return Id;
    }
}
