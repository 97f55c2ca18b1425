/// <summary>
/// 当前要进入的战斗 (Game.CurSceneAttrInfo)
/// </summary>
public class BattleProperties_bw
{
    private int _ID_Field;
    private int _BattleType_Field;
    private int _RoomId_Field;
    private int _BattleLevel_Field;
    private bool _IfPveDuorenServer_Field;

    /// <summary>
    /// 副本 id (GameCopy 表)
    /// </summary>
    public int ID
    {
        get
        {
            return _ID_Field;
        }
        set
        {
            _ID_Field = value;
        }
    }

    /// <summary>
    /// 战斗类型 (0 副本, 1 多人副本, 2 玩家对战, 3 竞技场, 5 挑战, 见 LoadingMgr_bw)
    /// </summary>
    public int BattleType
    {
        get
        {
            return _BattleType_Field;
        }
        set
        {
            _BattleType_Field = value;
        }
    }

    /// <summary>
    /// 副本难度 (1 简单, 2 普通, 3 困难, 4 英雄)
    /// </summary>
    public int BattleLevel
    {
        get
        {
            return _BattleLevel_Field;
        }
        set
        {
            _BattleLevel_Field = value;
        }
    }

    /// <summary>
    /// 多人副本的房间 id
    /// </summary>
    public int RoomId
    {
        get
        {
            return _RoomId_Field;
        }
        set
        {
            _RoomId_Field = value;
        }
    }

    /// <summary>
    /// 正在进行从房间开始的多人副本战斗
    /// </summary>
    public bool IfPveDuorenServer
    {
        get
        {
            return _IfPveDuorenServer_Field;
        }
        set
        {
            _IfPveDuorenServer_Field = value;
        }
    }

    /// <summary>
    /// 进入多人副本: 记下房间与副本, 战斗类型为多人副本, 跳转到战斗场景
    /// </summary>
    public void EnterPveMoreGame(int roomId, int copyId)
    {
        _RoomId_Field = roomId;
        _ID_Field = copyId;
        _BattleType_Field = 1;
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_PveMulity);
    }

    /// <summary>
    /// 进入与其他玩家的战斗 (2 PVP, 3 竞技场, 5 挑战): 对手已在 Game.PlayerInfoList, 跳转到战斗场景
    /// </summary>
    public void EnterVSPlayerGame(int battleType)
    {
        _BattleType_Field = battleType;
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleScene", GameClientStatus_bw.GC_PvplayerAsync);
    }
}
