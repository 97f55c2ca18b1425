/*
 * Runs one side-scrolling battle: it loads the map, splits the level into segments from scene
 * config, spawns each segment's monster and cargo entries, and tracks every actor in friend and
 * enemy dictionaries keyed by session id. Hits, deaths and the result checks for each battle type
 * all read the same shared counters and lists. A segment's lifecycle is BattleSceneOrderBegin_bw,
 * which loads it through BattleSceneCellInit_bw, then repeated RefreshSceneAdd_bw spawning, then
 * ActorDeath_bw, which advances _currentBattleSceneOrder once the segment is cleared.
 * BattelSceneInit_bw subscribes AddMainPlayer_bw to the battle-attribute event, and
 * DestoryBattleRoleData_bw removes it again. Pausing works by setting Time.timeScale, and the
 * Destory* helpers tear everything down.
 */
using System;
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

/// <summary>
/// 战斗控制器：场景数据、刷怪分段、物品与战斗对象的清理
/// </summary>
public partial class BattleMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 当前战斗控制器
    /// </summary>
    public static BattleMgr_bw Instance;

    /// <summary>
    /// 战斗类型 0副本 1多人副本 2PVP 3PVAI 4爬塔 5挑战
    /// </summary>
    public int BattleType;
    /// <summary>
    /// 副本强度
    /// </summary>
    public int BattleDifficulty;

    private int _RelivAddPro;
    private float _battleDifficultyType;

    #region 战斗状态
    private bool _gameBegin;
    /// <summary>
    /// Set by the result checks, by disconnect and by server end messages; MutiplePveGameEnd_bw
    /// reads it so its summary opens only once.
    /// </summary>
    public bool _gameEnd;
    private bool _gameEndPlay;
    private bool _ifWinInTheEnd;
    private bool _alreadyBeforeLoad;
    private bool _needBeforeLoad;
    private bool _ifBrushScene;
    private bool _needBushMonster;
    private bool _sceneStart;
    private bool _ifAddPlayer;
    private bool _ifGameBeginAfterGameStart;
    private bool _currentIfAddMonster;
    public bool _autoFight;
    /// <summary>
    /// A value of 1 makes BattleTimeDisplay_bw show remaining time; any other value shows elapsed
    /// time.
    /// </summary>
    private int _battlePlayType = 3;
    private int _battleMgrStatus;
    private int _brushMonsterType = 1;
    private int _professionId;
    private int _taskId;
    private float _battleCurrentTime;
    private float _battleTotalTime;
    #endregion

    #region 关卡分段
    private int _battleSceneId;
    private int _currentBattleSceneId;
    private int _currentBattleSceneOrder;
    /// <summary>
    /// The segment where fighting is happening. ActorDeath_bw advances the level only while this
    /// equals _currentBattleSceneOrder; after it increments that order the two differ until
    /// BattleSceneOrderBegin_bw re-syncs them.
    /// </summary>
    public int _currentAttackBattleSceneOrder;
    /// <summary>
    /// Number of segments, counted by BattleSceneConfigInit_bw from the first scene config.
    /// </summary>
    private int _battleMapTotalOrder;
    private string _battleMapName;
    private string _bgMusic;
    private string _firstBattleSceneUseConfig;
    private string _currentBattleSceneUseConfig;
    /// <summary>
    /// Set to the right bound of a cleared segment and later copied to the move area's LeftMax, so
    /// the player cannot walk back.
    /// </summary>
    private float _moveXOffset;
    private float _battleMapGridWidth = 1;
    private float _battleMapGridHeight = 1;
    private MoveArea_bw _battleMoveRange;
    private GameObject _battleMap;
    private SceneMonsterPojo_bw _battleSceneMonsterPojo;
    private List<SceneMonsterPojo_bw> _battleSegmentMonsters = new List<SceneMonsterPojo_bw>();
    private int _currentSegmentMonsterIndex;
    /// <summary>
    /// Non-cargo entries only; compared with _currentMonsterDisplayNum to decide whether monsters
    /// are still due.
    /// </summary>
    private int _currentSegmentMonsterTotalNum;
    private int _currentMonsterDisplayNum;
    /// <summary>
    /// Everything still to spawn in the segment, cargo included; RefeshBattleScene_bw subtracts a
    /// cargo entry's whole MonNum at once.
    /// </summary>
    private int _currentAddMonsterNum;
    /// <summary>
    /// Starts at 1 and is post-incremented for each goods item, so the first item gets 1 and the
    /// next gets 2.
    /// </summary>
    private long _currentAddMonsterSession = 1;
    private int _battleTotalMonster;
    private int _deadMonsters;
    private int _currentEscapeMonsters;
    private int _totalEscapeMonsters;
    private int _bossId;
    private List<StructMonsterCount> _monsterDeadList = new List<StructMonsterCount>();
    #endregion

    #region 计时
    private long _lastBeforeLoadTime;
    private long _currentAddMonsterCheckTime;
    private long _monsterAddCheckTime = 500;
    private long _lastAddMonsterTime;
    private long _monsterAddCurrentTime = 1000;
    private long _lastAddMonsterGroupTime;
    private long _monsterGroupAddCheckTime = 1000;
    #endregion

    #region 结算
    private int _maxComboCount;
    private int _comboCount;
    private int _beAttackedCount;
    private int _moneyDropTotalNum;
    private int _moneyDropProbability;
    private int _totalReLiveCount;
    private int _battlePlayerFrientNum;
    private long _prestigeReceive;
    private long _honorReceive;
    #endregion

    #region 战斗对象
    public ActorObjectPojo_bw _mainPlayerObject;
    /// <summary>
    /// Friends and enemies share the session-id key space; GetActorObject_bw searches friends
    /// first.
    /// </summary>
    public Dictionary<long, ActorObjectPojo_bw> _friendList = new Dictionary<long, ActorObjectPojo_bw>();
    public Dictionary<long, ActorObjectPojo_bw> _enemyList = new Dictionary<long, ActorObjectPojo_bw>();
    public List<GoodsMgr_bw> _goodsList = new List<GoodsMgr_bw>();
    private Dictionary<int, ActorObjectPojo_bw> _monsterPoList = new Dictionary<int, ActorObjectPojo_bw>();
    /// <summary>
    /// Cache of goods configs by id, filled lazily by GetGoodsPo_bw.
    /// </summary>
    private Dictionary<int, GoodsPojo_bw> _goodsPoList = new Dictionary<int, GoodsPojo_bw>();
    private Dictionary<string, GameObject> _prefabList;
    #endregion

    #region ui 控件
    private MusicChoose_bw _musicChoose;
    public BattlePlayMessage_bw _battlePlayMessage;
    public BattlePlayGOText_bw _battlePlayGOText;
    public UIPlayerDataPanel_bw _leftPlayerInfoPanel;
    public UIPlayerDataPanel_bw _rightPlayerInfoPanel;
    public PlayerOperateObejctMgr_bw _playerOperateUI;
    public BattleSummaryUI_bw _summaryUINew;
    public BattleVSPlayerSummary_bw _pvpSummary;
    public ChallengeUI_bw _challengeUI;
    public BattlePlayText_bw _battlePlayText;
    public DamageNum_bw _damageNum;
    public GameObject _autoFightGo;
    private GameObject _playersPanel;
    private SpeakPanel_bw _speakPanel;
    private AttackRangeHandle_bw _attackRangeHandle;
    private PlayerOperatorMgr_bw _playerMgr;
    private GameObject _exitBtnObj;
    private GameObject _attackNumPrefab;
    private GameObject _playerNameObj;
    private GameObject _effectPrefab;
    private GameObject _bulletPrefab;
    private GameObject _goodsPrefab;
    private GameObject _trapPrefab;
    #endregion

    /// <summary>
    /// 当前关卡段
    /// </summary>
    public int CurrentBattleSceneOrder
    {
        get { return _currentBattleSceneOrder; }
    }

    /// <summary>
    /// 关卡总段数
    /// </summary>
    public int BattleSceneTotalOrder
    {
        get { return _battleMapTotalOrder; }
    }

    /// <summary>
    /// 场上存活的敌人数量
    /// </summary>
    private int GetCurrentMonsterCount_bw
    {
        get
        {
            // An enemy counts only if it is non-null, Valid and has life above zero, so dead or
            // removed entries still in the dictionary are ignored.
            int count = 0;
            foreach (ActorObjectPojo_bw po in _enemyList.Values)
            {
                if (po != null && po.Valid && po._beAttackMgr.Life > 0)
                {
                    count++;
                }
            }
            return count;
        }
    }

    #region 地图与分段
    /// <summary>
    /// 加载战斗地图
    /// </summary>
    private void InitMap(string mapName)
    {
        // The previous map is destroyed first so only one map instance exists at a time.
        DestoryBattleMap_bw();
        GameObject prefab = GetPrefab_bw(mapName);
        // A missing prefab falls back to an empty object named after the map. That keeps
        // _battleMap non-null for the lookups below.
        _battleMap = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject(mapName);
        _battleMoveRange = _battleMap.GetComponentInChildren<MoveArea_bw>();
        if (_battleMoveRange == null)
        {
            // Adding a MoveArea_bw when the map has none guarantees _battleMoveRange is set, which
            // ActorDeath_bw and AddBattleOtherPlayer_bw rely on.
            _battleMoveRange = _battleMap.AddComponent<MoveArea_bw>();
        }
    }

    /// <summary>
    /// 多关卡配置: UseCopy 为副本场景名, 其 CopyStructure 每项一段
    /// </summary>
    private void BattleSceneConfigInit_bw()
    {
        // Segments are later loaded by 0-based index, from 0 up to this count minus one.
        _battleMapTotalOrder = SceneMonsterPojo_bw.LoadOrders_bw(_firstBattleSceneUseConfig).Count;
    }

    /// <summary>
    /// 加载第 index 段的刷怪配置
    /// </summary>
    private void BattleSceneCellInit_bw(int index)
    {
        // Per-segment counters are reset before reloading so nothing carries over from the
        // previous segment.
        _currentSegmentMonsterIndex = 0;
        _currentSegmentMonsterTotalNum = 0;
        _currentMonsterDisplayNum = 0;
        _currentAddMonsterNum = 0;
        _currentBattleSceneId = _battleSceneId;
        _battleSegmentMonsters = SceneMonsterPojo_bw.LoadScene_bw(_firstBattleSceneUseConfig, index);
        foreach (SceneMonsterPojo_bw po in _battleSegmentMonsters)
        {
            // Example: entries of 5 monsters and 2 Cargo give a total of 5 and an add count of 7.
            _currentSegmentMonsterTotalNum += po.MonStyle == "Cargo" ? 0 : po.MonNum;
            _currentAddMonsterNum += po.MonNum;
        }
        // Points at the first entry; an empty segment leaves it null, which makes
        // RefeshBattleScene_bw return at once.
        _battleSceneMonsterPojo = _battleSegmentMonsters.Count > 0 ? _battleSegmentMonsters[0] : null;
        // Orders are 1-based, so index 0 becomes order 1.
        _currentBattleSceneOrder = index + 1;
    }

    /// <summary>
    /// 战斗场景开始
    /// </summary>
    private void BattelSceneInit_bw()
    {
        // Only the currently loaded segment's entries are summed, cargo entries included.
        _battleTotalMonster = 0;
        foreach (SceneMonsterPojo_bw po in _battleSegmentMonsters)
        {
            _battleTotalMonster += po.MonNum;
        }
        _currentAttackBattleSceneOrder = _currentBattleSceneOrder;
        _gameBegin = true;
        _gameEnd = false;
        _battleCurrentTime = 0;
        // The main player is created only when battle attributes arrive through this event;
        // AddMainPlayer_bw unsubscribes itself if another controller has become Instance.
        Singleton<Game>.Instance.ChangeBattleAttrEvt += AddMainPlayer_bw;
        StartCoroutine(BattleEndCheck());
    }

    /// <summary>
    /// 预加载下一段
    /// </summary>
    private void BattleSceneOrderInitBeforeByIndex_bw(int order)
    {
        // Records when the preload was requested, in server milliseconds.
        _needBeforeLoad = true;
        _alreadyBeforeLoad = true;
        _lastBeforeLoadTime = Game.GainServerTimeInMills_bw();
    }

    /// <summary>
    /// 开始一段战斗
    /// </summary>
    private void BattleSceneOrderBegin_bw(int index)
    {
        BattleSceneCellInit_bw(index);
        // Re-syncs the attack order with the loaded order so a later clear can advance the level
        // again.
        _currentAttackBattleSceneOrder = _currentBattleSceneOrder;
        _sceneStart = true;
        _needBushMonster = true;
        _needBeforeLoad = false;
        // A segment with nothing to add never enables spawning.
        _currentIfAddMonster = _currentAddMonsterNum > 0;
    }

    /// <summary>
    /// 设置地图左边界
    /// </summary>
    private void SetBattleMapLeftRange_bw(int order)
    {
        if (_battleMoveRange != null)
        {
            // Uses _moveXOffset, which ActorDeath_bw sets to the cleared segment's RightMax;
            // nothing happens if the move area is missing.
            _battleMoveRange.LeftMax = _moveXOffset;
        }
    }

    /// <summary>
    /// 取出下一条刷怪配置，没有时返回false
    /// </summary>
    public bool CurrentBattleScenePoUpdate_bw()
    {
        // Advances only while a further entry exists. With 3 entries and the index at 2 it returns
        // false and the pointer stays on the last entry.
        if (_currentSegmentMonsterIndex + 1 < _battleSegmentMonsters.Count)
        {
            _currentSegmentMonsterIndex++;
            _battleSceneMonsterPojo = _battleSegmentMonsters[_currentSegmentMonsterIndex];
            return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新当前段的怪物或物品
    /// </summary>
    private void RefeshBattleScene_bw()
    {
        // Does nothing without a current entry or once spawning has been switched off.
        if (_battleSceneMonsterPojo == null || !_currentIfAddMonster)
        {
            return;
        }
        if (_battleSceneMonsterPojo.MonStyle == "Cargo")
        {
            // 物品也计入待刷数量, 排在怪物之后的物品同样刷出
            _currentAddMonsterNum -= _battleSceneMonsterPojo.MonNum;
            _currentIfAddMonster = _currentAddMonsterNum > 0;
            AddBattleSceneGoods_bw();
        }
        else
        {
            // Monster entries are handed to AddBattleMonster_bw.
            AddBattleMonster_bw();
        }
    }

    /// <summary>
    /// 分组刷怪
    /// </summary>
    private void RefreshSceneAdd_bw()
    {
        if (_currentIfAddMonster)
        {
            RefeshBattleScene_bw();
        }
        // The timestamp is refreshed even when nothing spawned, so the group interval restarts
        // every call.
        _lastAddMonsterGroupTime = Game.GainServerTimeInMills_bw();
    }

    /// <summary>
    /// 段落切换检测: 还有下一段时开始下一段
    /// </summary>
    private bool SwithBattleSceneTest_bw(int order)
    {
        if (order < _battleMapTotalOrder)
        {
            BattleSceneOrderBegin_bw(order);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 加入结束时出现的物品，有则返回true
    /// </summary>
    private bool AddEndGoods_bw(int order)
    {
        bool added = false;
        foreach (SceneMonsterPojo_bw po in _battleSegmentMonsters)
        {
            // Appearance value 4 marks goods that appear when the segment ends; every such entry
            // in the loaded segment is added.
            if (po.MonAppear == 4)
            {
                AddBattleEndSceneGoods_bw(po);
                added = true;
            }
        }
        return added;
    }

    /// <summary>
    /// 是否有本关的剧情任务
    /// </summary>
    private bool HasDialogThisBattle_bw(int taskId)
    {
        // Short-circuits so QuestMgr is never queried for non-positive task ids or when it is
        // null.
        return taskId > 0 && Game.QuestMgr != null && Game.QuestMgr.HaveQuest_bw(taskId);
    }

    /// <summary>
    /// 剧情回调
    /// </summary>
    public void Plot(int plotId)
    {
        // A plot callback resumes play by restoring normal time scale.
        BattleStopPause_bw();
    }
    #endregion

    #region 战斗对象
    /// <summary>
    /// 按会话Id找战斗对象
    /// </summary>
    public ActorObjectPojo_bw GetActorObject_bw(long sessionId)
    {
        ActorObjectPojo_bw po;
        // If an id were in both dictionaries, the friend entry would win.
        if (_friendList.TryGetValue(sessionId, out po) || _enemyList.TryGetValue(sessionId, out po))
        {
            return po;
        }
        return null;
    }

    /// <summary>
    /// 建一个怪物对象, 带它在怪物表里的配置
    /// </summary>
    public ActorObjectPojo_bw GetMonsterPo_bw(int monsterId)
    {
        // Invalid ids, a missing monster table or a missing row return null before any GameObject
        // is created.
        if (monsterId <= 0 || ExlDataMgr.Monsters == null || ExlDataMgr.Monsters.GetRowByIndex(monsterId) == null)
        {
            return null;
        }
        GameObject go = new GameObject("Monster" + monsterId);
        if (_playersPanel != null)
        {
            go.transform.parent = _playersPanel.transform;
        }
        ActorObjectPojo_bw po = new ActorObjectPojo_bw(go, monsterId);
        po._moveMgr.PlayerPojo = new PlayerPojo_bw();
        po._moveMgr.PlayerPojo.LoadConfig_bw(ExlDataMgr.Monsters, ExlDataMgr.Monsters.GetRowByIndex(monsterId));
        po._beAttackMgr.Data = po._moveMgr.PlayerPojo;
        // Life is at least 1; for example, a Basis_6 of 0 still gives MaxLife 1.
        po._beAttackMgr.MaxLife = Mathf.Max(1, po._moveMgr.PlayerPojo.Basis_6);
        po._actionMgr.LoadCartoonTree_bw(go.name, po._moveMgr.PlayerPojo.B_Actor, null, null, null, null, go, false, null);
        // Requires _attackRangeHandle to be assigned; the attack list comes from the monster's
        // B_Attack.
        go.AddComponent<NormalAttackMgr_bw>()._attackList = _attackRangeHandle.GetAttackList_bw(po._moveMgr.PlayerPojo.B_Attack);
        go.AddComponent<MonsterAIMgr_bw>();
        return po;
    }

    /// <summary>
    /// 角色死亡: 队友移出战斗; 敌人计入击杀, 首领死亡时全部怪物死亡, 停顿后继续;
    /// 本段怪物都已出场且都死了, 本段结束: 排在后面还没刷出的物品随之刷出, 当前段指向下一段, 走过本段右边界开始下一段
    /// </summary>
    public void ActorDeath_bw(long sessionId, PlayerPojo_bw data, int deathId, Vector3 attackPosition, long attackSession)
    {
        ActorObjectPojo_bw po = GetActorObject_bw(sessionId);
        if (po == null)
        {
            return;
        }
        // Stops the actor's work before deciding whether it is a friend or an enemy.
        po.Working = false;
        if (!_enemyList.ContainsKey(sessionId))
        {
            // Any actor not in the enemy list is treated as a friend and removed from battle
            // without further counting.
            BattleRmFriend_bw(sessionId, false);
            return;
        }
        _deadMonsters++;
        AddBattleMonsterDeadList_bw(data.Id);
        // B_Type 2 marks a boss. Its death kills all monsters, and normal time scale is restored
        // after 1 real-time second.
        if (data.B_Type == 2)
        {
            _bossId = data.Id;
            AllMonsterDeath_bw(deathId, attackPosition, attackSession);
            StartCoroutine(BattleStopPauseLater_bw(1f));
        }
        // A segment clears only if this death belongs to the segment being fought, no live enemy
        // remains and every non-cargo entry has been shown.
        if (_currentBattleSceneOrder == _currentAttackBattleSceneOrder && GetCurrentMonsterCount_bw <= 0 && !JudgeCurrOrderHaveMonster())
        {
            // The loop is capped at the entry count, so it ends even if a call leaves
            // _currentAddMonsterNum unchanged.
            for (int i = 0; i < _battleSegmentMonsters.Count && _currentAddMonsterNum > 0; i++)
            {
                RefeshBattleScene_bw();
            }
            // Once the orders differ, later deaths skip this block until the next segment begins.
            _currentBattleSceneOrder++;
            _sceneStart = false;
            _needBushMonster = false;
            _moveXOffset = _battleMoveRange.RightMax;
        }
    }

    /// <summary>
    /// 攻击命中: 攻击者对方在攻击区域内的角色受击, 扣去攻击者的攻击力并显示伤害数字; 主角方记连击, 被击中断连击
    /// </summary>
    public void AttackHit_bw(GameObject attacker, float offset, float width, float height)
    {
        // The attacker must carry a MoveMgr_bw; being in _friendList decides which side it hits.
        PlayerPojo_bw data = attacker.GetComponent<MoveMgr_bw>().PlayerPojo;
        long session = attacker.GetComponent<MoveMgr_bw>().SessionId;
        bool friend = _friendList.ContainsKey(session);
        bool hit = false;
        foreach (ActorObjectPojo_bw po in (friend ? _enemyList : _friendList).Values)
        {
            // The hit box is a strip on both sides of the attacker. Example: offset 1, width 2 and
            // height 2 hit targets with dx from 1 to 3 and dy at most 1.
            float dx = Mathf.Abs(po._gameObject.transform.position.x - attacker.transform.position.x);
            float dy = Mathf.Abs(po._gameObject.transform.position.y - attacker.transform.position.y);
            if (po.Valid && po.Visible && dx >= offset && dx <= offset + width && dy <= height / 2)
            {
                hit = true;
                // Each target in range takes the attacker's full Basis_4 and gets its own damage
                // number.
                po._beAttackMgr.BeAttacked_bw(data.Basis_4, attacker.transform.position, session);
                if (_damageNum != null)
                {
                    _damageNum.DamageNumPlay_bw(data.Basis_4, po._gameObject, Color.yellow, Color.red);
                }
            }
        }
        // A hit by the player's side extends the combo and may raise the max. A hit on the
        // player's side counts a hit taken and resets the combo. A miss changes neither.
        if (hit && friend)
        {
            _comboCount++;
            _maxComboCount = Mathf.Max(_maxComboCount, _comboCount);
        }
        else if (hit)
        {
            _beAttackedCount++;
            _comboCount = 0;
        }
    }

    /// <summary>
    /// 物品配置
    /// </summary>
    public GoodsPojo_bw GetGoodsPo_bw(int goodsId)
    {
        GoodsPojo_bw po;
        // A missing row returns null and is not cached, so the table is looked up again on the
        // next call.
        if (!_goodsPoList.TryGetValue(goodsId, out po) && ExlDataMgr.Cargo != null)
        {
            ExlRow_bw row = ExlDataMgr.Cargo.GetRowByIndex(goodsId);
            if (row != null)
            {
                po = new GoodsPojo_bw();
                po.LoadConfig_bw(ExlDataMgr.Cargo, row);
                _goodsPoList.Add(goodsId, po);
            }
        }
        return po;
    }

    /// <summary>
    /// 在场景里放一个物品
    /// </summary>
    public GoodsMgr_bw AddBattleGoods_bw(int goodsId)
    {
        GoodsPojo_bw data = GetGoodsPo_bw(goodsId);
        if (data == null)
        {
            return null;
        }
        GameObject prefab = GetBattleGoodsPrefab_bw();
        // Without a goods prefab, an empty object stands in and gets GoodsMgr_bw added below.
        GameObject go = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject("Goods" + goodsId);
        GoodsMgr_bw mgr = go.GetComponent<GoodsMgr_bw>();
        if (mgr == null)
        {
            mgr = go.AddComponent<GoodsMgr_bw>();
        }
        mgr.Data = data;
        // Goods draw session ids from the same counter across the whole battle.
        mgr.SessionId = _currentAddMonsterSession++;
        _goodsList.Add(mgr);
        return mgr;
    }

    /// <summary>
    /// 显示怪物名字
    /// </summary>
    private void MonsterNameDisplay_bw(ActorObjectPojo_bw po)
    {
        // The name plate is created lazily with play type 2 and shown only if creation succeeded.
        if (po._displayName == null)
        {
            AddNameDisplay_bw(po, false, 2);
        }
        if (po._displayName != null)
        {
            po._displayName.Visible = true;
        }
    }

    /// <summary>
    /// 给角色挂上名字牌(主角显示等级与称号)
    /// </summary>
    private void AddNameDisplay_bw(ActorObjectPojo_bw po, bool mainRole, int playType)
    {
        // The name prefab is loaded once and kept for later plates.
        if (_playerNameObj == null)
        {
            _playerNameObj = GetPrefab_bw("PrefabN/BattlePlayer/PlayerName_bw");
        }
        if (_playerNameObj != null)
        {
            po._displayName = ((GameObject)Instantiate(_playerNameObj)).GetComponent<PlayerNameDisplay_bw>();
            po._displayName.SetPlayerName(po, Color.white, mainRole, mainRole, playType);
        }
    }

    /// <summary>
    /// 存活的队友数量
    /// </summary>
    public int GetLiveFriendCount_bw()
    {
        int count = 0;
        foreach (ActorObjectPojo_bw po in _friendList.Values)
        {
            // Unlike the enemy count, life is not checked here; only Valid matters.
            if (po != null && po.Valid)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 当前段是否还有怪物要刷
    /// </summary>
    public bool JudgeCurrOrderHaveMonster()
    {
        // Example: 5 non-cargo monsters with 3 shown gives true; with 5 shown it gives false.
        return _currentMonsterDisplayNum < _currentSegmentMonsterTotalNum;
    }

    /// <summary>
    /// 待加入的玩家
    /// </summary>
    private ActorObjectPojo_bw GetCallPlayerPo_bw()
    {
        // Returns the first friend not yet in battle; when there is none it clears the
        // pending-player flag.
        foreach (ActorObjectPojo_bw po in _friendList.Values)
        {
            if (po != null && !po.Valid)
            {
                return po;
            }
        }
        _ifAddPlayer = false;
        return null;
    }

    /// <summary>
    /// 角色战斗属性到达(开始时请求的): 按职业建主角, 带技能栏上的技能(玩家按键与自动战斗都用), 接受玩家操作,
    /// 等待加入战斗; 同场的其他玩家随之进入; 竞技场与挑战(ai随机战斗)由AI替主角战斗
    /// </summary>
    private void AddMainPlayer_bw()
    {
        long id = Game.ClientRoleInfo.role_id;
        // Casting to object makes this a plain reference comparison, bypassing
        // UnityEngine.Object's overloaded equality.
        if ((object)Instance != this)
        {
            Singleton<Game>.Instance.ChangeBattleAttrEvt -= AddMainPlayer_bw;
            return;
        }
        // A repeated attribute event does not create a second main player.
        if (_friendList.ContainsKey(id))
        {
            return;
        }
        ActorObjectPojo_bw po = GetPlayerPo_bw(id, _professionId, Game.ClientRoleInfo.role_name, Game.ClientRoleInfo.role_level, Game.RoleBattleData.Battle);
        _playerMgr = po._gameObject.AddComponent<PlayerOperatorMgr_bw>();
        _playerMgr._moveArea = _battleMoveRange;
        SkillAttackMgr_bw skillMgr = po._gameObject.AddComponent<SkillAttackMgr_bw>();
        // The skill bar's valid skills are loaded into the skill manager that both key presses and
        // auto fight use.
        foreach (PlayerValidSkillData_bw data in Game.RoleSkillList.GetValidSkillList())
        {
            skillMgr._skillList.Add(LoadingMgr_bw.LoadSkillPo_bw(data.GetSkillId()));
        }
        AddCameraMgr_bw(po);
        // The main role is added as a friend. In types other than 0, 1 and 4 this also makes it
        // Valid and sets _mainPlayerObject.
        AddBattleFriend_bw(po, true);
        foreach (StructPlayerInfo info in Game.PlayerInfoList)
        {
            // Other players join only in battle types other than 0 and 4.
            if (info.role_id != id && BattleType != 0 && BattleType != 4)
            {
                AddBattleOtherPlayer_bw(info);
            }
        }
        // Types 3 and 5 already set _mainPlayerObject above. Since _autoFight starts false, this
        // toggle switches auto fight on.
        if (BattleType == 3 || BattleType == 5)
        {
            OnClickAutoFight_bw();
        }
    }

    /// <summary>
    /// 按职业(角色表)建一个玩家角色, 带名字、等级与战斗属性(攻击、生命)
    /// </summary>
    private ActorObjectPojo_bw GetPlayerPo_bw(long id, int profession, string name, int level, StructFightAttribute fight)
    {
        GameObject go = new GameObject("Player" + id);
        if (_playersPanel != null)
        {
            go.transform.parent = _playersPanel.transform;
        }
        ActorObjectPojo_bw po = new ActorObjectPojo_bw(go, profession);
        po.SessionId = id;
        po._moveMgr.PlayerPojo = new PlayerPojo_bw();
        // A missing role row leaves the config defaults, and the name, level and fight values are
        // set anyway.
        ExlRow_bw row = ExlDataMgr.Role != null ? ExlDataMgr.Role.GetRowByIndex(profession) : null;
        if (row != null)
        {
            po._moveMgr.PlayerPojo.LoadConfig_bw(ExlDataMgr.Role, row);
        }
        po._moveMgr.PlayerPojo.Name = name;
        po._moveMgr.PlayerPojo.B_Level = level;
        // Attack is taken from common_fight and cast to int; life comes from blood just below.
        po._moveMgr.PlayerPojo.Basis_4 = (int)fight.common_fight;
        po._beAttackMgr.Data = po._moveMgr.PlayerPojo;
        po._beAttackMgr.MaxLife = fight.blood;
        po._beAttackMgr.LifeInit_bw();
        po._actionMgr.LoadCartoonTree_bw(go.name, po._moveMgr.PlayerPojo.B_Actor, null, null, null, null, go, true, null);
        go.AddComponent<NormalAttackMgr_bw>()._attackList = _attackRangeHandle.GetAttackList_bw(po._moveMgr.PlayerPojo.R_Attack);
        return po;
    }

    /// <summary>
    /// 玩家作为队友, 由玩家AI操作, 等待加入战斗
    /// </summary>
    private void AddBattleFriend_bw(ActorObjectPojo_bw po, bool mainRole)
    {
        // Every friend gets a PlayerAIMgr_bw, including the main role; OnClickAutoFight_bw later
        // reads that component.
        PlayerAIMgr_bw ai = po._gameObject.AddComponent<PlayerAIMgr_bw>();
        ai.Data = po._moveMgr.PlayerPojo;
        ai.LoadPlayerAIConfig_bw(po._moveMgr.PlayerPojo.B_AI);
        ai.Working = true;
        AddNameDisplay_bw(po, mainRole, 1);
        // Dictionary.Add throws on a duplicate session id.
        _friendList.Add(po.SessionId, po);
        _ifAddPlayer = true;
        // 对战类(每帧刷怪之外)直接加入
        if (BattleType != 0 && BattleType != 1 && BattleType != 4)
        {
            RefeshAddPlayer_bw(po);
        }
    }

    /// <summary>
    /// 同场的其他玩家: 竞技场与挑战中是敌人, 由怪物AI操作, 站在地图右边; 多人副本与PVP中是队友
    /// </summary>
    private void AddBattleOtherPlayer_bw(StructPlayerInfo info)
    {
        ActorObjectPojo_bw po = GetPlayerPo_bw(info.role_id, PlayerPojo_bw.GetPlayerByOccupation(info.profession), info.role_name, info.role_level, info.fight_attr);
        if (BattleType != 3 && BattleType != 5)
        {
            AddBattleFriend_bw(po, false);
            return;
        }
        // Enemy players are Valid at once and tagged with the current attack order, so
        // RmBattleOrderEnemy_bw can remove them with their segment.
        po.Valid = true;
        po.BattleSceneOrderId = _currentAttackBattleSceneOrder;
        po.SetAttackTarget_bw(1);
        MonsterAIMgr_bw aiMgr = po._gameObject.AddComponent<MonsterAIMgr_bw>();
        // The AI waits at the move area's right bound.
        aiMgr.InitWaitingAction_bw(-1, new Vector3(_battleMoveRange.RightMax, 0, 0), 1f);
        aiMgr.Working = true;
        aiMgr.SessionId = po.SessionId;
        MonsterNameDisplay_bw(po);
        // A duplicate session id here makes Dictionary.Add throw.
        _enemyList.Add(po.SessionId, po);
    }

    /// <summary>
    /// 玩家加入战斗
    /// </summary>
    private void RefeshAddPlayer_bw(ActorObjectPojo_bw po)
    {
        if (po != null)
        {
            po.Valid = true;
            // The main player is recognised by matching the client's role id.
            if (po.SessionId == Game.ClientRoleInfo.role_id)
            {
                _mainPlayerObject = po;
            }
        }
    }

    /// <summary>
    /// 隐藏某段的物品
    /// </summary>
    private void UnDisplayBattleOrderGoods_bw(int order)
    {
        foreach (GoodsMgr_bw mgr in _goodsList)
        {
            if (mgr != null && mgr.BattleSceneOrderId == order)
            {
                mgr.Visible = false;
            }
        }
    }

    /// <summary>
    /// 移除某段的敌人
    /// </summary>
    private void RmBattleOrderEnemy_bw(int order)
    {
        // Ids are collected first because removing from a Dictionary while enumerating it throws.
        List<long> ids = new List<long>();
        foreach (ActorObjectPojo_bw po in _enemyList.Values)
        {
            if (po.BattleSceneOrderId == order)
            {
                ids.Add(po.SessionId);
            }
        }
        foreach (long id in ids)
        {
            // Enemies are only marked invalid and unlinked here; their GameObjects are not
            // destroyed.
            _enemyList[id].Valid = false;
            _enemyList.Remove(id);
        }
    }

    /// <summary>
    /// 隐藏某段的陷阱(陷阱是CargoType为1的物品)
    /// </summary>
    private void UnDisplayBattleOrderTrap_bw(int order)
    {
        foreach (GoodsMgr_bw mgr in _goodsList)
        {
            // Only goods with CargoType 1 in the given segment are hidden.
            if (mgr != null && mgr.BattleSceneOrderId == order && mgr.Data != null && mgr.Data.CargoType == 1)
            {
                mgr.Visible = false;
            }
        }
    }

    /// <summary>
    /// 陷阱检测
    /// </summary>
    private void TrapProcessCheck_bw()
    {
    }
    #endregion

    #region 暂停与结算
    /// <summary>
    /// 战斗暂停
    /// </summary>
    public void BattlePause_bw()
    {
        // A time scale of 0 freezes scaled time. Coroutines that yield null keep running, which
        // lets BattleStopPauseLater_bw count real time.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// 战斗继续
    /// </summary>
    public void BattleStopPause_bw()
    {
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// 暂停seconds秒(真实时间)后继续战斗
    /// </summary>
    private IEnumerator<object> BattleStopPauseLater_bw(float seconds)
    {
        // realtimeSinceStartup is used because scaled time may be frozen while waiting.
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
        BattleStopPause_bw();
    }

    /// <summary>
    /// 自动战斗按钮: 切换自动战斗, 自动时主角由AI操作, 不接受玩家操作
    /// </summary>
    void OnClickAutoFight_bw()
    {
        // Does nothing until the main player exists. _playerMgr, set in AddMainPlayer_bw, has
        // player input switched off while auto fight is on.
        if (_mainPlayerObject != null)
        {
            _autoFight = !_autoFight;
            _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>()._autoFightWorking = _autoFight;
            _playerMgr.OperateEnable_bw = !_autoFight;
        }
    }

    /// <summary>
    /// 多人副本: 等待其他玩家
    /// </summary>
    private void BattleWaitingOtherPlayer_bw()
    {
        if (_battlePlayMessage != null)
        {
            _battlePlayMessage.BattlePlayMsgDisplay("等待其他玩家");
        }
    }

    /// <summary>
    /// 显示战斗时间
    /// </summary>
    private void BattleTimeDisplay_bw()
    {
        if (_battlePlayText != null)
        {
            // Example: with type 1, a total of 120 and 30 elapsed, it shows 90.
            _battlePlayText.BattlePlayTimeDisplay_bw(_battlePlayType == 1 ? _battleTotalTime - _battleCurrentTime : _battleCurrentTime);
        }
    }

    /// <summary>
    /// PVAI 结算: 一方全灭
    /// </summary>
    private void BattleVSAiResultCheck_bw()
    {
        if (_mainPlayerObject == null)
        {
            return;
        }
        // Enemies are checked first, so a simultaneous wipe counts as a win.
        if (GetCurrentMonsterCount_bw <= 0)
        {
            BattleResultCheckWin_bw();
        }
        else if (GetLiveFriendCount_bw() <= 0)
        {
            _gameEnd = true;
            // A loss is reported to the server before the summary opens.
            GameSendMsg.PvAIEnd_bw((int)SceneMgr_bw.FightReasult.Fail);
            if (_pvpSummary != null)
            {
                _pvpSummary.BattleVSAiOpen_bw(false);
            }
        }
    }

    /// <summary>
    /// 挑战结算: 一方全灭时打开挑战结算界面, 比较双方剩余生命
    /// </summary>
    private void BattleVSChallengeAiResultCheck_bw()
    {
        // Nothing happens until the main player exists and one side is wiped out.
        bool win = GetCurrentMonsterCount_bw <= 0;
        if (_mainPlayerObject != null && (win || GetLiveFriendCount_bw() <= 0))
        {
            _gameEnd = true;
            _ifWinInTheEnd = win;
            float other = 0;
            foreach (ActorObjectPojo_bw po in _enemyList.Values)
            {
                // Takes the highest life percent among all enemies still in the dictionary.
                other = Mathf.Max(other, po._beAttackMgr.GetLifePercent_bw());
            }
            if (_challengeUI != null)
            {
                StructFightAttribute self = Game.RoleBattleData.Battle;
                StructFightAttribute rival = Game.PlayerInfoList.Find(delegate(StructPlayerInfo p) { return p.role_id != Game.ClientRoleInfo.role_id; }).fight_attr;
                _challengeUI.gameObject.SetActive(true);
                // Each stat pair goes through Share_bw in both directions, so the two shares of a
                // stat add up to 1 unless both values are zero.
                _challengeUI.Open(win, _mainPlayerObject._beAttackMgr.GetLifePercent_bw(), Share_bw(self.common_fight, rival.common_fight), Share_bw(self.common_defence, rival.common_defence),
                    other, Share_bw(rival.common_fight, self.common_fight), Share_bw(rival.common_defence, self.common_defence));
            }
        }
    }

    /// <summary>
    /// 一方的数值占双方之和的比例
    /// </summary>
    private static float Share_bw(long value, long other)
    {
        // Example: 300 against 100 gives 0.75; when both are 0 the result is 0 instead of dividing
        // by zero.
        return value + other > 0 ? (float)value / (value + other) : 0;
    }

    /// <summary>
    /// 玩家死亡(服务器通知): 离开战斗, 隐藏他的信息栏
    /// </summary>
    public void BattlePlayerDead_bw(long id)
    {
        BattleRmFriend_bw(id, true);
        RmPlayerInfoUI_bw(id);
    }

    /// <summary>
    /// PVP结束(服务器通知): 记下获得的声望(功勋)与荣誉; 胜方走战斗胜出, 负方直接打开PVP结算
    /// </summary>
    public void BattleVSPlayerEnd_bw(S2CStructRoomPvpGameEnd end)
    {
        _gameEnd = true;
        // Rewards are added onto totals that may already hold earlier amounts.
        foreach (StructReward reward in end.rewards)
        {
            if (reward.type == (int)Encourage_bw.GongXun)
            {
                _prestigeReceive += reward.arg1;
            }
            else if (reward.type == (int)Encourage_bw.RongYu)
            {
                _honorReceive += reward.arg1;
            }
        }
        // Only win value 1 counts as a win; any other value opens the losing PVP summary.
        if (end.win == 1)
        {
            BattleWin_bw();
        }
        else if (_pvpSummary != null)
        {
            _pvpSummary.BattleVSPlayerOpen_bw(false, _prestigeReceive, _honorReceive);
        }
    }

    /// <summary>
    /// 多人副本结束(服务器通知主控之外的玩家): 打开结算
    /// </summary>
    public void MutiplePveGameEnd_bw(S2CStructPveEnd end)
    {
        // The guard keeps a second end message from reopening the summary.
        if (!_gameEnd && _summaryUINew != null)
        {
            _gameEnd = true;
            _summaryUINew.Open(end.result == 1, end.time, _maxComboCount, end.death_monster, end.star, _monsterDeadList);
        }
    }

    /// <summary>
    /// 断线时退出战斗
    /// </summary>
    private void NetStateToDisconnent_bw()
    {
        // Ends the battle and clears the begin flag so it is not treated as running.
        _gameEnd = true;
        _gameBegin = false;
    }

    /// <summary>
    /// 退出战斗场景, 回到主城(换场景时销毁战斗对象)
    /// </summary>
    public void ExitBattleScene_bw()
    {
        // Leaving the scene loads GameCity asynchronously.
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
    }
    #endregion

    #region 销毁
    private void DestoryBattleBullet_bw() { _bulletPrefab = null; }
    private void DestoryBufferMgr_bw() { }
    private void DestoryBattleBulletPo_bw() { }
    /// <summary>
    /// Destroys friend GameObjects, then drops the main player reference.
    /// </summary>
    private void DestoryBattleFriendList_bw() { DestoryActors_bw(_friendList); _mainPlayerObject = null; }
    private void DestoryBattleEnemy_bw() { DestoryActors_bw(_enemyList); }
    private void DestroyBattleTrap_bw() { _trapPrefab = null; }
    /// <summary>
    /// Only clears the enemy dictionary; unlike DestoryBattleEnemy_bw, it destroys no GameObjects.
    /// </summary>
    private void DestoryAllBattleEnemy_bw() { _enemyList.Clear(); }
    /// <summary>
    /// Destroys each goods object and then empties the list.
    /// </summary>
    private void DestoryAllBattleGoods_bw()
    {
        foreach (GoodsMgr_bw mgr in _goodsList)
        {
            if (mgr != null)
            {
                Destroy(mgr.gameObject);
            }
        }
        _goodsList.Clear();
    }
    private void DestoryBattleMonsterDead_bw() { _monsterDeadList.Clear(); }
    private void DestoryBattleData_bw() { _battleSegmentMonsters.Clear(); _battleSceneMonsterPojo = null; }
    private void DestoryBattleDeathPo_bw() { }
    private void DestoryBattleEffectPo_bw() { }
    private void DestoryBattleEffectMgr_bw() { _effectPrefab = null; }
    private void DestoryBattlePrefab_bw() { if (_prefabList != null) { _prefabList.Clear(); } }
    private void DestoryBattleMonsterPo_bw() { _monsterPoList.Clear(); }
    private void DestoryBattlePlayerPo_bw() { }
    private void DestoryBattleCombo_bw() { _maxComboCount = 0; _comboCount = 0; }
    /// <summary>
    /// Removes the attribute handler added in BattelSceneInit_bw.
    /// </summary>
    private void DestoryBattleRoleData_bw() { Singleton<Game>.Instance.ChangeBattleAttrEvt -= AddMainPlayer_bw; }
    private void DestoryBattlePlayerUIPanel_bw() { _leftPlayerInfoPanel = null; _rightPlayerInfoPanel = null; }
    private void DestoryBattleDialogPanel_bw() { }
    private void DestoryBattlePlayText_bw() { _battlePlayGOText = null; _battlePlayMessage = null; }
    private void DestoryBattleGoodsPo_bw() { _goodsPoList.Clear(); _goodsPrefab = null; }
    private void DestoryBattleAttackNum_bw() { }
    private void DestoryBattleGO_bw() { }
    /// <summary>
    /// Damage numbers are destroyed before the reference is dropped.
    /// </summary>
    private void DestoryBattleDamageNum_bw() { if (_damageNum != null) { _damageNum.DestoryAll_bw(); _damageNum = null; } }
    private void DestoryBattleMoneyDrop_bw() { }
    /// <summary>
    /// Both summary helpers destroy their UI object and then clear the field.
    /// </summary>
    private void DestoryBattleSummary_bw() { if (_summaryUINew != null) { Destroy(_summaryUINew.gameObject); _summaryUINew = null; } }
    private void DestoryBattleFight_bw() { }
    private void DestoryBattleVSPlayerSummary_bw() { if (_pvpSummary != null) { Destroy(_pvpSummary.gameObject); _pvpSummary = null; } }
    private void DestoryBattleReady_bw() { }
    private void DestoryPlayerRebornUI_bw() { }
    private void DestoryBattleSpeakPanel_bw() { _speakPanel = null; }
    private void DestoryBattleBackTown_bw() { }
    /// <summary>
    /// Clearing the field after Destroy lets InitMap_bw's next call skip an already destroyed map.
    /// </summary>
    private void DestoryBattleMap_bw()
    {
        if (_battleMap != null)
        {
            Destroy(_battleMap);
            _battleMap = null;
        }
    }

    /// <summary>
    /// Destroys each actor's GameObject where present, then clears the dictionary.
    /// </summary>
    private void DestoryActors_bw(Dictionary<long, ActorObjectPojo_bw> list)
    {
        foreach (ActorObjectPojo_bw po in list.Values)
        {
            if (po != null && po._gameObject != null)
            {
                Destroy(po._gameObject);
            }
        }
        list.Clear();
    }
    #endregion
}
