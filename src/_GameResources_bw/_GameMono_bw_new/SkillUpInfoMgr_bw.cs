using UnityEngine;

/// <summary>
/// 技能页中的一行: 这一行显示的已学技能
/// </summary>
public class SkillUpInfoMgr_bw : MonoBehaviour
{
    public PlayerValidSkillData_bw mPlayerSkillData;
}
