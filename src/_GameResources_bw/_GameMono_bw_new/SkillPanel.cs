using UnityEngine;

/// <summary>
/// 技能详情弹框 (SkillClickXiangqing 创建): 介绍, 图标, 等级, 名字与三条附加属性
/// </summary>
public class SkillPanel : MonoBehaviour
{
    public UILabel Skill_JieShaoLabel;
    public UISprite SkillSprite;
    public UILabel Skill_levelNumber;
    public UILabel Skill_Name;
    public UILabel Skill_Dang_JiNeng_Label;
    public UILabel Skill_Dang_FuJia_Label;
    public UILabel Skill_Dang_FuJia_Label1;
}
