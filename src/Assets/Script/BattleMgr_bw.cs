/*
 * Sets up and runs a battle scene. Awake registers the component as Instance. Start takes the
 * battle type and scene id from the current scene attributes, reads map, difficulty, drops,
 * revives and music from the GameCopy table row, then loads attack areas, the map and the first
 * scene cell. Each frame, Update shows the timer for some battle types and preloads the next scene
 * order. Once the game has begun, it also spawns monsters and players and moves the battle to the
 * next stage as the main player walks right. BattleEndCheck polls every 0.05 s and picks a result
 * check by BattleType; the disconnect handlers and OnDestroy stop coroutines and unsubscribe the
 * network events.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 游戏类玩法总控制器，用以控制建立游戏内角色，管理掉落内容，刷怪，AI等多方面.
/// </summary>
public partial class BattleMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Reads and writes _RelivAddPro; Start fills it from the Relive_Add column of the GameCopy
    /// row.
    /// </summary>
    public int RelivAddPro
    {
        get
        {
            return this._RelivAddPro;
        }
        set
        {
            this._RelivAddPro = value;
        }
    }

    #region 运营战斗战功结算部分

    /// <summary>
    /// Loops forever, waking every 0.05 s, and checks results only while the game has begun and not
    /// ended. Type 2, and type 1 without IfPveDuorenServer, are never checked here.
    /// </summary>
    private IEnumerator<WaitForSeconds> BattleEndCheck()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (_gameBegin && !_gameEnd)
            {
                if (BattleType == 0 ||
                    BattleType == 4 || BattleType == 3 || BattleType == 5 ||
                    (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer))
                {
                    #region 运营战斗结算处理

                    // Type 3 uses the vs-AI check, type 5 the challenge check, and types 0, 4 and
                    // multiplayer 1 the common check.
                    if (BattleType == 3)
                    {
                        BattleVSAiResultCheck_bw();
                    }
                    else if (BattleType == 5)//新增挑战
                    {
                        BattleVSChallengeAiResultCheck_bw();
                    }
                    else
                    {
                        BattleResultCheckCommon_bw();
                    }

                    #endregion
                }
            }
        }
    }

    #endregion



    /// <summary>
    /// 玩法内的断线监听函数
    /// </summary>
    void DisconnectHandler()
    {
        // Opens the disconnect panel first, then tears down the battle objects and coroutines.
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        DestroyBattleSceneObjects_bw();
    }

    /// <summary>
    /// 销毁战斗场景内的对象(离开战斗或断线时)
    /// </summary>
    public void DestroyBattleSceneObjects_bw()
    {
        // Stops every coroutine on this component, BattleEndCheck included if it is running here,
        // before the battle UI is destroyed.
        base.StopAllCoroutines();
        BattleUIAllDestory_bw();
    }

    void OnDestroy()
    {
        // Restores normal time scale so a pause made during the battle does not carry into the
        // next scene.
        Time.timeScale = 1.0f;

        base.StopAllCoroutines();

        // Clears the multiplayer flag so a later battle does not inherit it.
        Game.CurSceneAttrInfo.IfPveDuorenServer = false;

        // Pairs with the subscription made in Start, which only happens when ClientRoleInfo
        // already existed.
        Singleton<Game>.Instance.NetDisconnectEvt -= NetStateToDisconnent_bw;

        Instance = null;
    }

    void OnEnable()
    {
        // Subscribed only while enabled; OnDisable removes it, so disabled instances get no
        // disconnect calls.
        Singleton<Game>.Instance.NetDisconnectEvt += DisconnectHandler;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.NetDisconnectEvt -= DisconnectHandler;
    }


    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Types 2, 3 and 5 always show the timer; types 0, 1 and 4 show it only when
        // _battlePlayType is 1.
        if (
            (BattleType == 2) ||
            (BattleType == 3) ||
            (BattleType == 5) ||
            ((BattleType == 1 ||
                BattleType == 0 ||
                BattleType == 4) &&
                _battlePlayType == 1))
        {
            BattleTimeDisplay_bw();
        }

        // Cleared at the start of every frame; the group spawn check below needs it to be false.
        _alreadyBeforeLoad = false;
        // Preloads the next scene order at most every 800 ms, and only while the current order is
        // between 1 and total minus 1. With a total of 3, order 2 preloads order 3, and order 3
        // preloads nothing.
        if (_needBeforeLoad == false &&
            Game.GainServerTimeInMills_bw() - _lastBeforeLoadTime > 800 &&
            _currentAttackBattleSceneOrder < _battleMapTotalOrder &&
            _currentAttackBattleSceneOrder > 0)
        {
            if (BattleType == 0 ||
                BattleType == 4 ||
                (BattleType == 1 &&
                Game.CurSceneAttrInfo.IfPveDuorenServer))
            {
                BattleSceneOrderInitBeforeByIndex_bw(_currentAttackBattleSceneOrder + 1);
            }

        }
        if (_gameBegin == false)
        {
            return;
        }

        // Battle time grows only after the game has begun, using smoothed frame time.
        _battleCurrentTime += Time.smoothDeltaTime;

        if (BattleType == 0 ||
            BattleType == 4 ||
            BattleType == 1)
        {
            // Reset each frame. It is set when a monster group was spawned this frame, and that
            // stops a player from also being added in the same frame.
            _ifBrushScene = false;
            if (_needBushMonster)
            {
                //刷怪
                if (Game.GainServerTimeInMills_bw() - _currentAddMonsterCheckTime >= _monsterAddCheckTime && _sceneStart)
                {
                    // Runs once per _monsterAddCheckTime ms, and only after the scene has started;
                    // the timestamp is taken after the refresh.
                    RefeshBattleScene_bw();
                    _currentAddMonsterCheckTime = Game.GainServerTimeInMills_bw();
                }
                //刷分组怪
                if (Game.GainServerTimeInMills_bw() - _lastAddMonsterTime >= _monsterAddCurrentTime && _alreadyBeforeLoad == false &&
                    Game.GainServerTimeInMills_bw() - _lastAddMonsterGroupTime >= _monsterGroupAddCheckTime)
                {
                    //加载战役怪物
                    if (BattleType == 0 ||
                        BattleType == 4 ||
                        (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer))
                    {

                        // Group spawning is limited to types 0, 4 and multiplayer 1, although the
                        // outer branch also admits plain type 1.
                        RefreshSceneAdd_bw();

                        _ifBrushScene = true;
                    }
                }
            }

            if (_ifBrushScene == false && _ifAddPlayer)
            {
                //加入玩家
                RefeshAddPlayer_bw(GetCallPlayerPo_bw());
            }

            // With _brushMonsterType 1, the stages advance as the main player moves right.
            if (_mainPlayerObject != null &&
                (_brushMonsterType == 1))
            {
                //判断创建场景
                if (_sceneStart == false)
                {
                    // The scene begins once the player is 20 units past _moveXOffset; with an
                    // offset of 500, that is at x ≥ 520.
                    if (_mainPlayerObject._gameObject.transform.position.x - 20 >= _moveXOffset)
                    {
                        SetBattleMapLeftRange_bw(_currentBattleSceneOrder);
                        _playerMgr.Role = true;
                        // Passes the order minus one, the same index that the hide and remove
                        // calls below use for the stage being left.
                        BattleSceneOrderBegin_bw(_currentBattleSceneOrder - 1);

                        #region 多人副本 (主要玩法加载完毕)
                        // In multiplayer, the game unpauses and waits for the others, sets status
                        // 1 and reports the stage order to the room. The left bound is sent only
                        // when more than one friend is present.
                        if (BattleType == 1)
                        {
                            BattleStopPause_bw();
                            BattleWaitingOtherPlayer_bw();
                            _battleMgrStatus = 1;
                            GameSendMsg.MutiplePveCopyOrder_bw(Game.CurSceneAttrInfo.RoomId, _currentBattleSceneOrder, _currentBattleSceneId);

                            //rpc消息
                            if (_friendList.Count > 1)
                            {
                                GameSendMsg.MutiplePveLeftSet_bw(_mainPlayerObject.SessionId, _currentBattleSceneOrder);
                            }
                        }
                        #endregion
                    }
                }

                #region 监测是否引发战斗
                // Spawning is switched on once the player is 300 past LeftMax, the offset has
                // reached RightMax and the order is still within the total. The previous stage's
                // goods, enemies and traps are then cleared.
                if (_needBushMonster == false)
                {
                    //设定移动临界值
                    if (_mainPlayerObject._gameObject.transform.position.x >= _battleMoveRange.LeftMax + 300 &&
                        _moveXOffset == _battleMoveRange.RightMax && _currentBattleSceneOrder <= _battleMapTotalOrder)
                    {
                        _needBushMonster = true;
                        UnDisplayBattleOrderGoods_bw(_currentBattleSceneOrder - 1);
                        RmBattleOrderEnemy_bw(_currentBattleSceneOrder - 1);
                        UnDisplayBattleOrderTrap_bw(_currentBattleSceneOrder - 1);
                    }
                }
                #endregion

                //陷阱检测陷阱
                TrapProcessCheck_bw();

            }
        }

    }


    void Start()
    {
        // Cleared before the player attributes are requested from the server.
        _ifGameBeginAfterGameStart = false;
        //请求场景角色信息
        GameSendMsg.GetBattlePlayerAttribute_bw();

        //音乐控制器
        _musicChoose = GameObject.Find("MusicGameObject").GetComponent<MusicChoose_bw>();

        if (_battlePlayMessage != null)
        {
            _battlePlayMessage.Visible = false;
        }

        //临时状态
        _battleMgrStatus = -1;

        // Without role info, the battle runs as type 0 with a made-up level 1 role, empty scene
        // configs and the default castle map, and no NetStateToDisconnent_bw subscription is made.
        if (Game.ClientRoleInfo == null)
        {
            Singleton<Game>.Instance.InitGame_bw();
            Game.CurSceneAttrInfo.BattleType = 0;
            _firstBattleSceneUseConfig = _currentBattleSceneUseConfig = string.Empty;

            Game.ClientRoleInfo = new socket_struct.StructRoleInfo();
            Game.ClientRoleInfo.role_id = 1;
            Game.ClientRoleInfo.profession = 2;
            Game.ClientRoleInfo.role_name = "TheBlackWing";
            Game.ClientRoleInfo.role_level = 1;
            _battleMapName = "Maps/chengbao"; 
        }
        else
        {
            // Maps the role's profession to the player occupation id.
            _professionId = PlayerPojo_bw.GetPlayerByOccupation(Game.ClientRoleInfo.profession);
            Singleton<Game>.Instance.NetDisconnectEvt += NetStateToDisconnent_bw;
        }

        _playersPanel = GameObject.Find("ActorParent");

        GameObject speakPanelGo = GameObject.Find("Speak");
        if (speakPanelGo != null)
        {
            _speakPanel = speakPanelGo.GetComponent<SpeakPanel_bw>();
        }

        // The battle type and scene id both come from the current scene attributes, so they must
        // be set before this scene loads.
        BattleType = Game.CurSceneAttrInfo.BattleType;
        _battleSceneId = Game.CurSceneAttrInfo.ID;

        // Table values are read only when the id is positive and the GameCopy table is loaded.
        // Each column is checked on its own, so a missing column leaves that field unchanged.
        if (_battleSceneId > 0 && ExlDataMgr.GameCopy != null)
        {
            ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(_battleSceneId);

            if (row != null && row.GetRowField(ExlField_GameCopy.UseCopy) != null)
            {
                _firstBattleSceneUseConfig = _currentBattleSceneUseConfig = row.GetRowField(ExlField_GameCopy.UseCopy).ToString();
            }

            if (row != null && row.GetRowField(ExlField_GameCopy.CopyMap) != null)
            {
                _battleMapName = row.GetRowField(ExlField_GameCopy.CopyMap).ToString();
            }

            if (row != null && row.GetRowField(ExlField_GameCopy.Strength_1) != null)
            {
                // Convert.ToInt32 throws on text that is not a number, which would stop the rest
                // of Start.
                BattleDifficulty = Convert.ToInt32(row.GetRowField(ExlField_GameCopy.Strength_1).ToString());
            }

            if (row != null && row.GetRowField(ExlField_GameCopy.B_Drop) != null)
            {
                _moneyDropTotalNum = Convert.ToInt32(row.GetRowField(ExlField_GameCopy.B_Drop).ToString());
            }

            if (row != null && row.GetRowField(ExlField_GameCopy.B_Pro) != null)
            {
                _moneyDropProbability = Convert.ToInt32(row.GetRowField(ExlField_GameCopy.B_Pro).ToString());
            }

            if (row != null && row.GetRowField(ExlField_GameCopy.Continue) != null)
            {
                _totalReLiveCount = Convert.ToInt32(row.GetRowField(ExlField_GameCopy.Continue).ToString());
            }

            if (row != null && row.GetRowField(ExlField_GameCopy.CopyMuisc) != null)
            {
                _bgMusic = row.GetRowField(ExlField_GameCopy.CopyMuisc).ToString();
            }
            if (row != null && row.GetRowField(ExlField_GameCopy.Strength_2) != null)
            {
                this._battleDifficultyType = Convert.ToSingle(row.GetRowField(ExlField_GameCopy.Strength_2).ToString());
            }
            /**加血成功,再走一个标识*/
            if (row != null && row.GetRowField(ExlField_GameCopy.Relive_Add) != null)
            {
                this.RelivAddPro = Convert.ToInt32(row.GetRowField(ExlField_GameCopy.Relive_Add).ToString());
            }
            // Music plays, looped, only when a non-empty name was read and the music component was
            // found.
            if (_bgMusic != null && _bgMusic != string.Empty && _musicChoose != null)
            {
                //加载地图背景音乐
                AudioClip outClip = Global.Instance.BundleManagerN.LoadMusic(_bgMusic);

                _musicChoose.Play(outClip, true);
            }

        }
        //加载攻击区域
        _attackRangeHandle = new AttackRangeHandle_bw();
        // The attack area config is loaded before the map and the scene cells are built.
        _attackRangeHandle.LoadAttackAreaConfig_bw();

        //重构战斗场景地图加载方式
        InitMap(_battleMapName);


        if (BattleType == 0 ||
            BattleType == 1 ||
            BattleType == 4)
        {
            ///加载多关卡配置
            BattleSceneConfigInit_bw();
        }

        //开始战斗场景第一次加载
        BattleSceneCellInit_bw(0);
        // Runs after cell 0 is initialized; for types 0, 1 and 4 the multi-stage config was loaded
        // just before.
        BattelSceneInit_bw();

        // The auto-fight object stays active only for type 0.
        if (BattleType != 0)
        {
            _autoFightGo.SetActive(false);
        }
        // Forces a garbage collection after the heavy loading done above.
        GC.Collect();
    }
}
