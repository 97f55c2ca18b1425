/*
 * Bundles one battle actor's GameObject with its movement, action, hit and placement components.
 * The constructor reuses each component already on the object or adds one. It takes the action
 * manager from the move manager rather than from the object. SessionId is not stored here: it is
 * read and written through the move manager, so the two values stay the same.
 */
using UnityEngine;

/// <summary>
/// 战斗中的一个角色(玩家或怪物)及其部件
/// </summary>
public class ActorObjectPojo_bw
{
    public GameObject _gameObject;
    public int _playerPojoId;
    public MoveMgr_bw _moveMgr;
    public ActionMgr_bw _actionMgr;
    public BeAttackedMgr_bw _beAttackMgr;
    public ActorInitMgr_bw _initMgr;
    public PlayerNameDisplay_bw _displayName;
    public BeastMgr_bw _BeastMgr_bw;
    public int _anyMoney;
    public bool Valid;
    public bool Working;
    public int BattleSceneOrderId;
    private int _attackTarget;
    private bool _sendMsg;

    public ActorObjectPojo_bw(GameObject go, int playerPojoId)
    {
        _gameObject = go;
        _playerPojoId = playerPojoId;
        _moveMgr = go.GetComponent<MoveMgr_bw>() ?? go.AddComponent<MoveMgr_bw>();
        // Relies on MoveMgr_bw.Awake having set _actionMgr, which it does by finding or adding an
        // ActionMgr_bw on the same object.
        _actionMgr = _moveMgr._actionMgr;
        _beAttackMgr = go.GetComponent<BeAttackedMgr_bw>() ?? go.AddComponent<BeAttackedMgr_bw>();
        _initMgr = go.GetComponent<ActorInitMgr_bw>() ?? go.AddComponent<ActorInitMgr_bw>();
        // Working starts true but Valid starts false, so Display_bw stays false until a caller
        // sets Valid.
        Working = true;
    }

    /// <summary>
    /// 会话Id, 移动部件回调时带回
    /// </summary>
    public long SessionId
    {
        // Both accessors go straight to the move manager, whose Update passes this value to the
        // move-end callback.
        get { return _moveMgr.SessionId; }
        set { _moveMgr.SessionId = value; }
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool Visible
    {
        // False when the object is missing; activeSelf ignores whether the object's parents are
        // active.
        get { return _gameObject != null && _gameObject.activeSelf; }
    }

    /// <summary>
    /// 是否在场上可被攻击
    /// </summary>
    public bool Display_bw
    {
        get { return Valid && Working; }
    }

    /// <summary>
    /// 攻击目标类型 1攻击玩家
    /// </summary>
    public void SetAttackTarget_bw(int target)
    {
        _attackTarget = target;
    }

    /// <summary>
    /// 是否向服务器同步这个角色
    /// </summary>
    public void SendMsgSet_bw(bool send = true)
    {
        _sendMsg = send;
    }
}
