/*
 * Tracks an actor's life and turns a lethal hit into a death that is reported to BattleMgr_bw.
 * BeAttacked_bw subtracts the damage while life stays above it. Otherwise it hands over to
 * DeathDirect_bw, which zeroes life, hides the object and notifies the battle.
 */
using UnityEngine;

/// <summary>
/// 受击与生命
/// </summary>
public class BeAttackedMgr_bw : MonoBehaviour
{
    public PlayerPojo_bw Data;
    public float Life;
    public float MaxLife = 1;

    /// <summary>
    /// 满血
    /// </summary>
    public void LifeInit_bw()
    {
        Life = MaxLife;
    }

    /// <summary>
    /// 剩余生命比例
    /// </summary>
    public float GetLifePercent_bw()
    {
        // A MaxLife of 0 or below gives 0 instead of dividing by zero.
        return MaxLife > 0 ? Life / MaxLife : 0;
    }

    /// <summary>
    /// 受击: 扣去伤害, 生命到0时死亡
    /// </summary>
    public void BeAttacked_bw(int damage, Vector3 attackPosition, long attackSession)
    {
        // A hit equal to the remaining life kills: with life 10 and damage 10, the actor dies
        // instead of being left at 0.
        if (Life > damage)
        {
            Life -= damage;
        }
        else
        {
            DeathDirect_bw(0, attackPosition, attackSession);
        }
    }

    /// <summary>
    /// 直接死亡
    /// </summary>
    public void DeathDirect_bw(int deathId, Vector3 attackPosition, long attackSession)
    {
        // Read before life is zeroed, so a second death call on an actor that is already dead does
        // not report again.
        bool alive = Life > 0;
        Life = 0;
        gameObject.SetActive(false);
        if (alive && BattleMgr_bw.Instance != null)
        {
            BattleMgr_bw.Instance.ActorDeath_bw(GetComponent<MoveMgr_bw>().SessionId, Data, deathId, attackPosition, attackSession);
        }
    }
}
