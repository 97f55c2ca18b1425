/*
 * Drives a monster's normal attacks toward the player's main actor. The target is fetched lazily
 * from BattleMgr_bw._mainPlayerObject. InitMonsterAIEvent_bw clears it so that it is fetched
 * again. Update attacks only while Working, MainAi and the battle state are all true. It spaces
 * the attacks by the B_Check value of the move manager's PlayerPojo.
 */
using UnityEngine;

/// <summary>
/// 怪物AI
/// </summary>
public class MonsterAIMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 本客户端是否主控这个怪物
    /// </summary>
    public bool MainAi = true;
    public bool Working;
    public long SessionId;
    /// <summary>
    /// 初始AI状态 2移动
    /// </summary>
    public int BeginAIState;
    public bool _ifSpeakStart;
    private bool _battleState = true;
    private float _battleRadius;
    private string _speak;
    private ActorObjectPojo_bw _attackTarget;
    private float _attackTime;

    /// <summary>
    /// 站在指定位置等待
    /// </summary>
    public void InitWaitingAction_bw(int dir, Vector3 position, float zoom)
    {
        transform.position = position;
        // A negative dir mirrors the monster by flipping the sign of the x scale.
        transform.localScale = new Vector3(dir < 0 ? -zoom : zoom, zoom, 1);
    }

    /// <summary>
    /// 是否处于战斗中，不在战斗时玩家进入半径才开战
    /// </summary>
    public void SetBattleState(bool state, float radius)
    {
        _battleState = state;
        _battleRadius = radius;
    }

    /// <summary>
    /// 当前攻击目标(主角)
    /// </summary>
    public ActorObjectPojo_bw CurrentAttackTarget_bw()
    {
        // Looked up only while unset, so a cached target is kept until InitMonsterAIEvent_bw
        // clears it.
        if (_attackTarget == null && BattleMgr_bw.Instance != null)
        {
            _attackTarget = BattleMgr_bw.Instance._mainPlayerObject;
        }
        return _attackTarget;
    }

    /// <summary>
    /// 载入怪物说话
    /// </summary>
    public void LoadMonsterAISpeakPo_bw(string talk)
    {
        _speak = talk;
    }

    /// <summary>
    /// 载入技能喊话
    /// </summary>
    public void LoadMonsterAISkillSpeak_bw(string talk)
    {
        // Writes the same field as LoadMonsterAISpeakPo_bw, so whichever load runs later wins.
        _speak = talk;
    }

    /// <summary>
    /// 初始化AI事件
    /// </summary>
    public void InitMonsterAIEvent_bw()
    {
        _attackTarget = null;
    }

    /// <summary>
    /// 主控且在战斗中时, 每隔AI检查间隔向攻击目标出招(目标在攻击区域内才打中)
    /// </summary>
    void Update()
    {
        NormalAttackMgr_bw attack = GetComponent<NormalAttackMgr_bw>();
        ActorObjectPojo_bw target = CurrentAttackTarget_bw();
        if (Working && MainAi && _battleState && attack != null && target != null && Time.time >= _attackTime)
        {
            // The next attack time is set before attacking; with B_Check 1.5 at time 10, the next
            // attack can come at 11.5.
            _attackTime = Time.time + GetComponent<MoveMgr_bw>().PlayerPojo.B_Check;
            Vector3 p = target._gameObject.transform.position;
            attack.NormalAttackBegin_bw(attack.GetValidSkillPoByIndex_bw(p, attack._currenNormalAttackIndex), p);
        }
    }
}
