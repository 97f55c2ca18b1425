/*
 * Picks and fires normal-attack combo steps from _attackList, each an AttackPojo_bw hit box
 * measured from this object's position, and counts the fired steps in _currenNormalAttackIndex.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 普通攻击连招
/// </summary>
public class NormalAttackMgr_bw : MonoBehaviour
{
    public List<AttackPojo_bw> _attackList = new List<AttackPojo_bw>();
    public int _currenNormalAttackIndex;

    /// <summary>
    /// 第 index 招，目标在它的攻击区域内才有效
    /// </summary>
    public AttackPojo_bw GetValidSkillPoByIndex_bw(Vector3 target, int index)
    {
        if (_attackList.Count == 0)
        {
            return null;
        }
        // The index wraps around the list: with 3 steps, index 4 uses the step at position 1.
        AttackPojo_bw po = _attackList[index % _attackList.Count];
        float dx = Mathf.Abs(target.x - transform.position.x);
        float dy = Mathf.Abs(target.y - transform.position.y);
        // Distances are absolute, so facing does not matter: dx 1.5 fits a step with Offset 1 and
        // width 2, as long as dy is at most half of Att_Height.
        if (dx >= po.Offset && dx <= po.Offset + po.Att_Width && dy <= po.Att_Height / 2)
        {
            return po;
        }
        return null;
    }

    /// <summary>
    /// 出招: 打中对方在这招攻击区域内的角色
    /// </summary>
    public bool NormalAttackBegin_bw(AttackPojo_bw po, Vector3 target)
    {
        if (po == null)
        {
            return false;
        }
        _currenNormalAttackIndex++;
        if (BattleMgr_bw.Instance != null)
        {
            BattleMgr_bw.Instance.AttackHit_bw(gameObject, po.Offset, po.Att_Width, po.Att_Height);
        }
        return true;
    }

    /// <summary>
    /// 攻击距离最远的一招
    /// </summary>
    public AttackPojo_bw GetSkillFarPo_bw()
    {
        AttackPojo_bw far = null;
        foreach (AttackPojo_bw po in _attackList)
        {
            // Reach is Offset plus Att_Width; on a tie the earlier step stays, and an empty list
            // gives null.
            if (far == null || po.Offset + po.Att_Width > far.Offset + far.Att_Width)
            {
                far = po;
            }
        }
        return far;
    }

    /// <summary>
    /// 是否还能接下一招
    /// </summary>
    public bool IfValidNextNormalAttack_bw(int count)
    {
        // count is the number of steps already done; with 3 steps this is true for 0 to 2.
        return count < _attackList.Count;
    }
}
