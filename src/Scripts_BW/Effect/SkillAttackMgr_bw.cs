/*
 * Chooses and casts skills from _skillList using the same hit box test as normal attacks; casting
 * stamps the skill's BeginTime with Time.time and asks BattleMgr_bw to hit targets inside the box.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能攻击
/// </summary>
public class SkillAttackMgr_bw : MonoBehaviour
{
    public List<SkillPojo_bw> _skillList = new List<SkillPojo_bw>();

    /// <summary>
    /// 目标在范围内的技能
    /// </summary>
    public SkillPojo_bw GetValidSkillPo_bw(Vector3 target)
    {
        float dx = Mathf.Abs(target.x - transform.position.x);
        float dy = Mathf.Abs(target.y - transform.position.y);
        // Returns the first skill in list order whose box holds the target; BeginTime is not
        // checked here.
        foreach (SkillPojo_bw po in _skillList)
        {
            if (dx >= po.Offset && dx <= po.Offset + po.Att_Width && dy <= po.Att_Height / 2)
            {
                return po;
            }
        }
        return null;
    }

    /// <summary>
    /// 释放技能(记下开始冷却的时间), 打中对方在技能区域内的角色，失败为0
    /// </summary>
    public float BeginSkillAttack_bw(SkillPojo_bw po, Vector3 target)
    {
        if (po == null)
        {
            // 0 means nothing was cast; 1 is returned whether or not a BattleMgr_bw instance
            // exists.
            return 0;
        }
        po.BeginTime = Time.time;
        if (BattleMgr_bw.Instance != null)
        {
            BattleMgr_bw.Instance.AttackHit_bw(gameObject, po.Offset, po.Att_Width, po.Att_Height);
        }
        return 1;
    }

    /// <summary>
    /// 攻击距离最远的技能
    /// </summary>
    public SkillPojo_bw GetSkillFarPo_bw()
    {
        SkillPojo_bw far = null;
        foreach (SkillPojo_bw po in _skillList)
        {
            // Reach is Offset plus Att_Width; on a tie the earlier skill stays.
            if (far == null || po.Offset + po.Att_Width > far.Offset + far.Att_Width)
            {
                far = po;
            }
        }
        return far;
    }
}
