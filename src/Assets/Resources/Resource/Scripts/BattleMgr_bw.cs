/*
 * Decides when a battle ends and reports it. It also spawns monsters and goods from the current
 * scene-monster entry, moves a player with input locked, and handles friend removal and camera
 * reassignment, star scoring, prefab caching and teardown. BattleResultCheckCommon_bw reads the
 * kill, escape, display and time counters that AddBattleMonster_bw and AllMonsterDeath_bw keep. On
 * a win it goes through BattleResultCheckWin_bw, BattleWinSendMessage_bw and BattleWin_bw. On a
 * failure it sends the result and opens the summary itself. _gameEnd is the shared latch that lets
 * the win message go out only once per battle.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public partial class BattleMgr_bw : MonoBehaviour {
	#region 变量

	#region ui 控件
	#endregion

	#region 资源
	#endregion

	#endregion
	#region 方法
    #region 关卡结算
    /// <summary>
    /// 战斗结果检测胜方
    /// </summary>
    public void BattleResultCheckWin_bw() {
        // Music is optional; a missing chooser only skips the win track and does not stop the win
        // handling.
        if (_musicChoose != null) {
            _musicChoose.PlayWinMusic();
        }
        // The flag is raised before the win message is sent, so it is already true while
        // BattleWinSendMessage_bw and BattleWin_bw run.
        _ifWinInTheEnd = true;
        // 战斗获胜检测
        BattleWinSendMessage_bw();

        //将玩家和敌人的血量隐藏掉；预防，有些野怪没有检测到死亡
        if(_rightPlayerInfoPanel != null){
            // Only the right panel is hidden here.
            _rightPlayerInfoPanel.HideAllPlayerInfoUI_bw();
        }
    }
    /// <summary>
    /// 关卡结算检测
    /// </summary>
    private void BattleResultCheckCommon_bw() {
		// Only BattleType 0, 4, and 1 with IfPveDuorenServer are judged here; every other battle
		// type leaves the method without changing any state.
		if (BattleType == 0 || BattleType == 4 || (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer)) {
			// 检测queren玩家是否都死亡了
			if (_friendList != null && _friendList.Count > 0) {
				bool allDeath = true;// 是否全部死亡
				foreach (ActorObjectPojo_bw po in _friendList.Values) {
					if (po.Valid){
						allDeath = false;
						break;
					}
				}
			}

			// 胜利
			bool playerWin = false;
			// 失败
			_gameEndPlay = false;

            // Play type 1 fails on timeout when not every monster is dead. It wins when the kill
            // count reaches the total, or when every map order is passed with no live monster and
            // the whole segment displayed. This failure branch does not clear _gameBegin.
            if (_battlePlayType == 1) {
                if (_battleCurrentTime >= _battleTotalTime && _deadMonsters < _battleTotalMonster) {
                    _gameEndPlay = true;
                }
                else if (_deadMonsters >= _battleTotalMonster || (_currentBattleSceneOrder > _battleMapTotalOrder && GetCurrentMonsterCount_bw <= 0 && _currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum)) {
                    playerWin = true;
                    _gameBegin = false;
                }
            }
            else if (_battlePlayType == 2) {
                // Play type 2 wins on the kill count alone and has no failure condition here.
                if (_deadMonsters >= _battleTotalMonster) {
                    playerWin = true;
                    _gameBegin = false;
                }
            }
            else if (_battlePlayType == 4) {
                // 逃跑的怪物超过上限失败
                if (_currentEscapeMonsters > _totalEscapeMonsters)
                {
                    // Fails as soon as escapes exceed the limit. For example, a limit of 5 fails
                    // at 6 escapes but not at 5.
                    _gameEndPlay = true;
                    _gameBegin = false;
                }
                // 怪物杀死数量到胜利
                else if (GetCurrentMonsterCount_bw <= 0 && _currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum)
                {
                    // _gameEndPlay is set here too. Because playerWin is checked first further
                    // down, the failure branch is not taken when the inner test also passes.
                    _gameEndPlay = true;
                    // Inside this else-branch the escape count is already known to be at or under
                    // the limit, so this test passes whenever it is reached.
                    if (_currentEscapeMonsters <= _totalEscapeMonsters)
                    {
                        playerWin = true;
                        _gameBegin = false;
                    }
                }
            }
            else if (_battlePlayType == 3) {
                // Play type 3 wins only after the last map order is passed, no monster is alive,
                // and the whole current segment has been displayed.
                if (_currentBattleSceneOrder > _battleMapTotalOrder && GetCurrentMonsterCount_bw <= 0 && _currentMonsterDisplayNum >= _currentSegmentMonsterTotalNum) {
                    playerWin = true;
                    _gameBegin = false;
                }
            }




            if (playerWin) {
                // When this call returns true, the battle is marked ended and no win message is
                // sent from this method.
                if (SwithBattleSceneTest_bw(_currentAttackBattleSceneOrder)) {
                    _gameEnd = true;
                    return;
                }

                if (BattleType == 1) {
                    // For BattleType 1 only, a true result from AddEndGoods_bw also ends the check
                    // without calling BattleResultCheckWin_bw.
                    if (AddEndGoods_bw(_currentAttackBattleSceneOrder)) {
                        _gameEnd = true;
                        return;
                    }
                }

                BattleResultCheckWin_bw();
			}
			else if (_gameEndPlay) {
                // Stops any running coroutines before the failure is reported.
                StopAllCoroutines();
                if (_musicChoose != null) {
                    _musicChoose.PlayFailMusic();
                }

                // GetBattleStar_bw clamps _battleCurrentTime to the star time limit, so every time
                // value sent below is already clamped.
                int star = GetBattleStar_bw();
				if (BattleType == 0) {
                    // The third argument is 1 for scene id 1000 and 0 otherwise; the other
                    // arguments are the same in both calls.
                    if (_battleSceneId == 1000){
                        GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 1, (int)_battleCurrentTime, _maxComboCount, star, _monsterDeadList, 0, _bossId);
                    }
                    else{
                        GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, (int)_battleCurrentTime, _maxComboCount, star, _monsterDeadList, 0, _bossId);
                    }
				}
                else if (BattleType == 4){
                    GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 0, (int)_battleCurrentTime, _maxComboCount, star, _monsterDeadList, 0, _bossId);
                }
                else if(BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer){
                    // Calls GetBattleStar_bw again instead of reusing star; the result matches
                    // because the time was clamped by the first call.
                    GameSendMsg.MutiplePveEnd_bw(0, GetBattleStar_bw(), (int)_battleCurrentTime, _deadMonsters);
                    GameSendMsg.MutiplePveServerEnd_bw(0, Game.CurSceneAttrInfo.RoomId, _mainPlayerObject._anyMoney);
                }

                if (_exitBtnObj != null){
                    // Hides the exit button and all of its children so it cannot be pressed after
                    // the loss.
                    _exitBtnObj.SetActiveRecursively(false);
                }


				if (_summaryUINew != null)
				{
                    // The first argument false opens the summary as a loss, and the star count
                    // goes in the slot that BattleWin_bw fills with the score.
                    _summaryUINew.Open(false, (int)_battleCurrentTime, _maxComboCount, _deadMonsters, star, _monsterDeadList);
				}

                // Latches the end of the game so a later call to BattleWinSendMessage_bw returns
                // at once.
                _gameEnd = true;

                BattlePause_bw();
			}
		}
	}
    #endregion

    /// <summary>
    /// 角色慢慢移动到指定位置，移动过程中会锁定操作
    /// 到达指定位置后，会自动帮助战斗
    /// </summary>
    /// <param name="po"></param>
    public void PlayerMovePosition_bw(ActorObjectPojo_bw po, Vector3 p) {
        // Null or invalid actors are ignored. Otherwise input stays locked until
        // PlayerMovePositionHandler_bw runs when the move finishes.
        if (po != null && po.Valid) {
            PlayerOperatorMgr_bw m = po._gameObject.GetComponent<PlayerOperatorMgr_bw>();
            if (m != null) {
                m.Role = false;
                m.OperateEnable_bw = false;
            }


            // Existing moves are stopped first so the new move starts from a clean state.
            po._moveMgr.StopAll_bw();
            // Passes the completion handler. The mover reports back with a session id, which the
            // handler uses to look the actor up again.
            po._moveMgr.BeginMove_bw(0, p, Vector3.zero, PlayerMovePositionHandler_bw);
        }
    }

    /// <summary>
    /// Runs when a move started by PlayerMovePosition_bw completes. It restores control to the
    /// actor that moved and, in auto-fight mode, restarts the main player's AI.
    /// </summary>
    private void PlayerMovePositionHandler_bw(long sessionId) {
        ActorObjectPojo_bw po = GetActorObject_bw(sessionId);
        if (po != null) {
            PlayerOperatorMgr_bw m = po._gameObject.GetComponent<PlayerOperatorMgr_bw>();
            if (m != null) {
                m.Role = true;
                // Manual input stays off during auto-fight, so only the AI drives the character.
                if (!_autoFight) {
					m.OperateEnable_bw = true;
                }
            }

            po._moveMgr.StopAll_bw();
        }

        // This acts on _mainPlayerObject whatever actor finished moving, and it needs
        // _mainPlayerObject to be set.
        if (_autoFight) {
            PlayerAIMgr_bw m = _mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
            if (m != null) {
                m._autoFightWorking = true;

                m.SetAutoFightAttackTarget();
            }
        }
    }

    /// <summary>
    /// 战斗开始之前添加怪物
    /// </summary>
    /// <returns></returns>
    public bool AddBattleBeforMonsterMessage_bw(int id, int orderId, long session, Vector3 position, int outType, int dir, float zoom) {
        // The id, the order and the session must all be positive; otherwise nothing is added and
        // false is returned.
        if (id > 0 && orderId > 0 && session > 0) {
            ActorObjectPojo_bw po = GetMonsterPo_bw(id);
            if (po != null) {
                po.Valid = true;
                po.SessionId = session;

                // Moves the session counter past this monster, so AddBattleMonster_bw hands out
                // the next id. For example, session 57 makes the next spawned monster 58.
                _currentAddMonsterSession = session + 1;

                po.SetAttackTarget_bw(1);
                po._beAttackMgr.LifeInit_bw();

                // 怪物基础属性初始化数据
                po.SendMsgSet_bw();
                // 预地图需要去除怪物初始化数据发送
                if (BattleType == 0 || BattleType == 4 || BattleType == 3 || BattleType == 5) {
                    // The first call always runs. These battle types also make a second call with
                    // false.
                    po.SendMsgSet_bw(false);
                }

                MonsterAIMgr_bw aiMgr = po._gameObject.GetComponent<MonsterAIMgr_bw>();
                if (aiMgr != null) {
                    // 服务器每个监督都是主动的
                    if (BattleType == 1) {
                        // Only BattleType 1 changes MainAi here, using the multiplayer server
                        // flag; other types keep whatever value the component already has.
                        aiMgr.MainAi = Game.CurSceneAttrInfo.IfPveDuorenServer;
                    }

                    aiMgr.InitWaitingAction_bw(dir, position, zoom);//默认怪物站立在上下限内
                    aiMgr.Working = true;
                    aiMgr.SessionId = po.SessionId;
                }

                // Range checking is on only when Model_Out is 0.
                po._moveMgr.CheckRange = (po._moveMgr.PlayerPojo.Model_Out == 0) ? true : false;

                po.BattleSceneOrderId = orderId;

                if (_enemyList == null) {
                    _enemyList = new Dictionary<long, ActorObjectPojo_bw>();
                }
                // Dictionary.Add throws if this session id is already registered.
                _enemyList.Add(po.SessionId, po);

                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 添加战斗场景物品
    /// </summary>
    public void AddBattleSceneGoods_bw() {
        // 剧情关卡相关引导
        if (_battleSceneMonsterPojo.IsCopyTask == 1 && !HasDialogThisBattle_bw(_taskId)) {
            // A task entry with no dialog for this battle is skipped: the entry advances and
            // nothing spawns.
            CurrentBattleScenePoUpdate_bw();
            return;
        }
        int goodsId = _battleSceneMonsterPojo.GetId();

        GoodsPojo_bw po = GetGoodsPo_bw(goodsId);
        // Goods spawn here only when a pojo exists and MonAppear is not 3 or 4. Value 4 is handled
        // by AddBattleEndSceneGoods_bw.
        if (po != null && _battleSceneMonsterPojo.MonAppear != 3
            && _battleSceneMonsterPojo.MonAppear != 4) {
            GoodsMgr_bw mgr = AddBattleGoods_bw(goodsId);
            if (mgr != null) {
                mgr._initMgr.SetInitData_bw(_mainPlayerObject,
                                       _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax,
                                       _battleMapGridWidth, _battleMapGridHeight);

                mgr.BattleSceneOrderId = _currentAttackBattleSceneOrder;
                mgr.OutType = _battleSceneMonsterPojo.MonDisappear;

                // 需要通知服务器
                mgr.IfSendMessage = true;
                // Server notification is on by default, off for BattleType 0 and 4, and forced
                // back on for multiplayer PvE further down.
                if (BattleType == 0 || BattleType == 4) {
                    mgr.IfSendMessage = false;
                }

                int ifTalk = 0;// 是否说话   0不说话 1 说话 2最后一个物品
                if (_battleSceneMonsterPojo.Plot > 0) {
                    ifTalk = 1;
                    // Marks the last entry of the segment with 2. For example, with 5 entries the
                    // item at index 4 gets ifTalk 2.
                    if (_currentSegmentMonsterIndex >= _battleSegmentMonsters.Count - 1) {
                        ifTalk = 2;
                    }
                }

                // 随机出现
                if (_battleSceneMonsterPojo.MonAppear == 1) {
                    // MonAppear 1 places the item by grid line and column.
                    mgr.Enter(4, _battleSceneMonsterPojo.LineNum, _battleSceneMonsterPojo.ColumnNum, 1, _battleSceneMonsterPojo.Plot, ifTalk, Plot);
                }
                // 随机出现半径之内
                else if (_battleSceneMonsterPojo.MonAppear == 2
                    && _mainPlayerObject != null) {
                    // MonAppear 2 pauses the battle and places the item in an area around the main
                    // player. For any other MonAppear value, Enter is not called here.
                    BattlePause_bw();
                    mgr.Enter(_battleSceneMonsterPojo.Area, _mainPlayerObject._gameObject.transform.position, _battleSceneMonsterPojo.Plot, ifTalk, Plot);
                }

                if (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                    mgr.IfSendMessage = true;
                    // Multiplayer PvE reports the new goods with its session, order, position and
                    // direction so that other clients can create it.
                    GameSendMsg.MutiplePvePreInit_bw((int)SceneMgr_bw.DataType.DataType_Goods, goodsId, mgr.SessionId, mgr.BattleSceneOrderId,
                                                mgr.transform.position, _battleSceneMonsterPojo.MonDisappear, mgr.Dir, 1, _battleSceneMonsterPojo.MonDisappear);
                }
            }
        }

        // The entry advances in every case, including when nothing was spawned.
        CurrentBattleScenePoUpdate_bw();
    }

    /// <summary>
    /// 创建结束对话怪物
    /// </summary>
    public void AddBattleEndSceneGoods_bw(SceneMonsterPojo_bw po) {
        // Works on the entry passed in, not the current one, and never advances the current entry.
        int goodsId = po.GetId();

        if (po.IsCopyTask == 1 && !HasDialogThisBattle_bw(_taskId)) {
            return;
        }

        // 战胜获得
        if (po.MonAppear == 4) {
            GoodsMgr_bw mgr = AddBattleGoods_bw(goodsId);
            if (mgr != null) {
                mgr._initMgr.SetInitData_bw(_mainPlayerObject,
                                       _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax,
                                       _battleMapGridWidth, _battleMapGridHeight);

                mgr.BattleSceneOrderId = _currentAttackBattleSceneOrder;
                mgr.OutType = po.MonDisappear;
                // The next-copy value from the entry is kept on the goods and is also sent as the
                // last pre-init argument in multiplayer PvE.
                mgr.NextScene = po.NextCopy;

                // 需要通知服务器
                mgr.IfSendMessage = true;
                if (BattleType == 0 || BattleType == 4) {
                    mgr.IfSendMessage = false;
                }

                // Always placed by grid line and column with talk mode 0.
                mgr.Enter(4, po.LineNum, po.ColumnNum, 1, po.Plot, 0);

                if (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                    mgr.IfSendMessage = true;
                    GameSendMsg.MutiplePvePreInit_bw((int)SceneMgr_bw.DataType.DataType_Goods, goodsId, mgr.SessionId, mgr.BattleSceneOrderId,
                                                mgr.transform.position, mgr.OutType, mgr.Dir, 1, mgr.NextScene);
                }
            }
        }
    }

    /// <summary>
    /// 创建战斗怪兽
    /// </summary>
    public void AddBattleMonster_bw() {
        // Spawns at most one monster per call from the current entry and updates the counters that
        // BattleResultCheckCommon_bw reads.
        if (_battleSceneMonsterPojo != null) {
            int monsterId = _battleSceneMonsterPojo.GetId();

            // 如果怪物消息已经为空了，或者是出场方式为货物，更新战斗信息
            if (_battleSceneMonsterPojo.MonNum <= 0 || _battleSceneMonsterPojo.ComeStage == 5 || monsterId <= 0) {
                // An exhausted entry, a ComeStage 5 entry or a non-positive id advances once, and
                // the id is read again from the new entry.
                CurrentBattleScenePoUpdate_bw();
                monsterId = _battleSceneMonsterPojo.GetId();
            }

            // A monster is spawned only if the entry still has monsters, is not ComeStage 5, and
            // the pending add count is positive.
            if (_battleSceneMonsterPojo.MonNum > 0 && _battleSceneMonsterPojo.ComeStage != 5 && _currentAddMonsterNum > 0) {
                ActorObjectPojo_bw po = GetMonsterPo_bw(monsterId);
                if (po != null) {
                    po.BattleSceneOrderId = _currentAttackBattleSceneOrder;
                    // Uses the next session id, then moves the counter on, so each spawned monster
                    // gets a distinct key in _enemyList.
                    po.SessionId = _currentAddMonsterSession;
                    po._gameObject.name = "Monster" + _currentAddMonsterSession;
                    _currentAddMonsterSession++;

                    // 预设置角色攻击目标
                    po.SetAttackTarget_bw(1);

                    // 怪物战斗初始化状态
                    po._beAttackMgr.LifeInit_bw();
                    // 怪物基础属性初始化数据
                    po.SendMsgSet_bw();
                    // 预地图需要去除怪物初始化数据发送
                    if (BattleType == 0 || BattleType == 4 || BattleType == 3 || BattleType == 5) {
                        po.SendMsgSet_bw(false);
                    }

                    MonsterAIMgr_bw aiMgr = po._gameObject.GetComponent<MonsterAIMgr_bw>();
                    if (aiMgr != null) {
                        // battle_state 1 puts the monster into its battle state with
                        // battle_radius.
                        if (_battleSceneMonsterPojo.battle_state == 1) {
                            aiMgr.SetBattleState(false, _battleSceneMonsterPojo.battle_radius);
                        }
                        // 在线玩家自己是主要的AI
                        aiMgr.MainAi = true;
                        // 服务器每个监督都是主动的
                        if (BattleType == 1) {
                            aiMgr.MainAi = Game.CurSceneAttrInfo.IfPveDuorenServer;
                        }

                        // 战斗中怪物的初始化行为
                        if (po._initMgr != null) {
                            po._initMgr.SetInitData_bw(aiMgr.CurrentAttackTarget_bw(),
                                                  _battleMoveRange.TopMax, _battleMoveRange.BottomMax, _battleMoveRange.LeftMax, _battleMoveRange.RightMax,
                                                  _battleMapGridWidth, _battleMapGridHeight);
                            po._initMgr.PlayerPojo = po._moveMgr.PlayerPojo;
                            po._initMgr.SessionId = po.SessionId;
                            int playHang = -1;
                            if (_battleSceneMonsterPojo.ComeStage == 7 || _battleSceneMonsterPojo.ComeStage == 9) {
                                // For ComeStage 7 and 9 the row comes from this monster's position
                                // within the batch. For example, Count 5 and MonNum 3 give index
                                // 2.
                                playHang = _battleSceneMonsterPojo.GetRowCountsByIndex(_battleSceneMonsterPojo.Count - _battleSceneMonsterPojo.MonNum);
                            }
                            if (playHang == -1) {
                                // A result of -1 falls back to the entry's LineNum.
                                playHang = _battleSceneMonsterPojo.LineNum;
                            }
                            po._initMgr.Init(_battleSceneMonsterPojo.ComeStage,
                                             _currentAttackBattleSceneOrder,
                                             playHang, _battleSceneMonsterPojo.ColumnNum,
                                             po._moveMgr.PlayerPojo.B_Zoom);

                            if (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
                                po._initMgr.IfSendMessage = true;
                            }
                        }

                        // All of the setup below only happens when the monster has a
                        // MonsterAIMgr_bw component.
                        po._moveMgr.Working = true;
                        aiMgr.Working = true;
                        aiMgr.SessionId = po.SessionId;
                        aiMgr.LoadMonsterAISpeakPo_bw(po._moveMgr.PlayerPojo.B_Talk);
                        aiMgr.LoadMonsterAISkillSpeak_bw(po._moveMgr.PlayerPojo.B_Talk);
                        aiMgr._ifSpeakStart = true;
                        aiMgr.InitMonsterAIEvent_bw();

                        // 左侧移动过来的怪物，初始状态为移动状态
                        if (_battleSceneMonsterPojo.ComeStage == 1
                            || _battleSceneMonsterPojo.ComeStage == 6) {
                            // ComeStage 1 and 6 start the AI in state 2.
                            aiMgr.BeginAIState = 2;
                        }

                        // 左侧进入
                        if (_battleSceneMonsterPojo.ComeStage == 7
                            || _battleSceneMonsterPojo.ComeStage == 8) {
                            // ComeStage 7 and 8 walk toward LeftMax minus 100 at the current
                            // height, with range checking off so the monster can travel toward
                            // that point.
                            Vector3 p = new Vector3(_battleMoveRange.LeftMax - 100,
                                                    po._moveMgr.gameObject.transform.position.y,
                                                    0);
                            Vector3 dir = new Vector3(-1, 0, 0);
                            po._moveMgr.CheckRange = false;
                            ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(monsterId);
                            // The walk value is the monster table's B_Move field parsed as an int.
                            // int.Parse throws if the field is not numeric.
                            int walk = int.Parse(row.GetRowField(ExlField_Monsters.B_Move) + "");
                            po._moveMgr.AddMovePo_bw(walk);
                            po._moveMgr.BeginMove_bw(walk, p, dir, null);
                        }
                        // 右侧进入
                        else if (_battleSceneMonsterPojo.ComeStage == 9
                            || _battleSceneMonsterPojo.ComeStage == 10) {
                            // ComeStage 9 and 10 walk toward RightMax minus 100, facing +x.
                            Vector3 p = new Vector3(_battleMoveRange.RightMax - 100,
                                                    po._moveMgr.gameObject.transform.position.y,
                                                    0);
                            Vector3 dir = new Vector3(1, 0, 0);
                            po._moveMgr.CheckRange = false;
                            ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(monsterId);
                            int walk = int.Parse(row.GetRowField(ExlField_Monsters.B_Move) + "");
                            po._moveMgr.AddMovePo_bw(walk);
                            po._moveMgr.BeginMove_bw(walk, p, dir, null);
                        } else {
                            // Every other ComeStage uses range checking only when Model_Out is 0.
                            po._moveMgr.CheckRange = (po._moveMgr.PlayerPojo.Model_Out == 0) ? true : false;
                        }
                    }

                    // Needs _enemyList to exist already, because this method does not create it.
                    _enemyList.Add(po.SessionId, po);

                    MonsterNameDisplay_bw(po);

                    // Display and batch counters move together: one more monster is shown, one
                    // fewer is pending, and the entry has one fewer left.
                    _currentMonsterDisplayNum++;

                    _currentAddMonsterNum--;
                    _battleSceneMonsterPojo.MonNum--;

                    // 如果这一批的怪物数量为0的话，这个刷新怪物停止计时
                    if (_battleSceneMonsterPojo.MonNum <= 0) {
                        // When a batch empties, the server time is stored in
                        // _lastAddMonsterGroupTime.
                        _lastAddMonsterGroupTime = Game.GainServerTimeInMills_bw();
                    }

                    // The monster is marked valid only after all of its setup is done.
                    po.Valid = true;

                    if (_battlePlayGOText != null && _battlePlayGOText.Working) {
                        _battlePlayGOText.GOTextStop();
                    }
                }
            }
        }

        // 需要增加的怪物计数变为0，不进行刷新
        if (_currentAddMonsterNum <= 0) {
            // Monster adding stops once nothing is pending.
            _currentIfAddMonster = false;
        }

        // This timestamp is updated on every call, even when no monster was spawned.
        _lastAddMonsterTime = Game.GainServerTimeInMills_bw();
    }

    /// <summary>
    /// 战斗胜出发送信息
    /// </summary>
    private void BattleWinSendMessage_bw() {
        // The _gameEnd latch makes sure the win result is sent at most once.
        if (_gameEnd) {
            return;
        }

        StopAllCoroutines();

        _gameEnd = true;
        int star = GetBattleStar_bw();
        if (BattleType == 0) {
            // Only BattleType 0, 4 and multiplayer PvE send a result here; BattleType 3 reports
            // through BattleWin_bw. The win flag is 1 and money is included.
            GameSendMsg.GameCopyPassed_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 1, (int)_battleCurrentTime, _maxComboCount, star, _monsterDeadList, _mainPlayerObject._anyMoney, _bossId);
        } else if (BattleType == 1 && Game.CurSceneAttrInfo.IfPveDuorenServer) {
            GameSendMsg.MutiplePveEnd_bw(1, star, (int)_battleCurrentTime, _deadMonsters);
            GameSendMsg.MutiplePveServerEnd_bw(1, Game.CurSceneAttrInfo.RoomId, _mainPlayerObject._anyMoney);
        } else if (BattleType == 4) {
            GameSendMsg.SendTowerOut(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType, 1, (int)_battleCurrentTime, _maxComboCount, star, _monsterDeadList, _mainPlayerObject._anyMoney, _bossId);
        }

        // The win UI runs for every battle type that gets past the latch.
        BattleWin_bw();
    }
    /// <summary>
    /// 全部怪物死亡
    /// </summary>
    public void AllMonsterDeath_bw(int deathId, Vector3 attackPosition, long attackSession) {
        // Pauses the battle, counts all unspawned monsters in the segment as killed, and kills the
        // live enemies directly.
        BattlePause_bw();

        // For example, with a segment of 10 and 7 displayed, three monsters are tallied without
        // being spawned.
        while (_currentMonsterDisplayNum < _currentSegmentMonsterTotalNum) {
            if (_battleSceneMonsterPojo.MonNum <= 0) {
                bool next = CurrentBattleScenePoUpdate_bw();
                if (!next) {
                    // Stops early when there is no further entry to move to.
                    break;
                }
            }

            // Non-cargo entries are tallied one monster at a time. Cargo entries are zeroed, so
            // the next pass advances to a new entry.
            if (_battleSceneMonsterPojo.MonStyle != "Cargo"
                && _battleSceneMonsterPojo.MonNum > 0) {
                AddBattleMonsterDeadList_bw(_battleSceneMonsterPojo.GetId());
                _deadMonsters++;
                _currentMonsterDisplayNum++;
                _battleSceneMonsterPojo.MonNum--;
            }
            else {
                _battleSceneMonsterPojo.MonNum = 0;
            }
        }

        if (_enemyList != null) {
            if (BattleType == 0 || BattleType == 4 || BattleType == 1) {
                foreach (ActorObjectPojo_bw po in _enemyList.Values) {
                    // Enemies with B_Type 3 are left alive.
                    if (po._beAttackMgr.Data.B_Type != 3) {
                        po._beAttackMgr.DeathDirect_bw(deathId, attackPosition, attackSession);
                    }
                }
            }
        }

        _sceneStart = false;
        _needBushMonster = false;
        _currentAddMonsterNum = 0;
        // Forcing the display count to the segment total meets the display condition tested in
        // BattleResultCheckCommon_bw.
        _currentMonsterDisplayNum = _currentSegmentMonsterTotalNum;
    }

    /// <summary>
    /// 销毁战斗界面UI
    /// </summary>
    public void BattleUIAllDestory_bw() {
        // Field references are dropped first, along with each subsystem below, so the asset unload
        // near the end can reclaim what they held.
        _attackNumPrefab = null;

        _playerNameObj = null;
        _exitBtnObj = null;

		DestoryBattleBullet_bw();
        DestoryBufferMgr_bw ();
		DestoryBattleBulletPo_bw();
        DestoryBattleFriendList_bw();
        DestoryBattleEnemy_bw();
        DestroyBattleTrap_bw();
		DestoryAllBattleEnemy_bw();
        DestoryAllBattleGoods_bw();
        DestoryBattleMonsterDead_bw();
		DestoryBattleData_bw();
        DestoryBattleDeathPo_bw();
        DestoryBattleEffectPo_bw();
        DestoryBattleEffectMgr_bw();
		DestoryBattlePrefab_bw();
		DestoryBattleMonsterPo_bw();
        DestoryBattlePlayerPo_bw();
        DestoryBattleCombo_bw();
        DestoryBattleRoleData_bw();
        DestoryBattlePlayerUIPanel_bw();
        DestoryBattleDialogPanel_bw();
        DestoryBattlePlayText_bw();
        DestoryBattleGoodsPo_bw();
		
        DestoryBattleAttackNum_bw();
        DestoryBattleGO_bw();
        DestoryBattleDamageNum_bw();
        DestoryBattleMoneyDrop_bw();

	    DestoryBattleSummary_bw();
        DestoryBattleFight_bw();
        DestoryBattleVSPlayerSummary_bw();
        DestoryBattleReady_bw();
        DestoryPlayerRebornUI_bw();
        DestoryBattleSpeakPanel_bw();
        DestoryBattleBackTown_bw();

        // The map, the players and then the battle map are destroyed after the UI and the pools.
        GameMapMgr_bw.CloseGameMap();

        if (_playerMgr != null) {
            _playerMgr.DestoryAll_bw();
        }

        DestoryBattleMap_bw();

        // Resources.UnloadUnusedAssets only frees assets nothing still references, so it runs
        // after every destroy call above.
        Resources.UnloadUnusedAssets();

        // Asset bundles are destroyed last, after the unused assets have been unloaded.
        Global.Instance.BundleManagerN.DestoryAllBundle(true);
	}
    /// <summary>
    /// 战斗服务器发生
    /// 战斗胜出 抓取信息
    /// </summary>
    private void BattleWin_bw() {
        // 设置按钮不使用
        if (_playerOperateUI != null && !_autoFight) {

            // Attack and skill buttons are disabled only when the player is in manual mode.
            _playerOperateUI.NormalAttackEnable = false;
            _playerOperateUI.SkillAttack1Enable = false;
            _playerOperateUI.SkillAttack2Enable = false;
            _playerOperateUI.SkillAttack3Enable = false;
            _playerOperateUI.SkillAttack4Enable = false;
        }

        // 胜利
        if (BattleType == 0 || BattleType == 4 || BattleType == 1) {
            if (_summaryUINew != null) {
                // The win summary gets the raw score from GetBattleScore_bw in the slot where the
                // loss summary gets the star count.
                _summaryUINew.Open(true, (int)_battleCurrentTime, _maxComboCount, _deadMonsters, (int)GetBattleScore_bw(), _monsterDeadList);
            }
        }
        else if (BattleType == 2) {
            DestoryBattleSummary_bw();
            // For BattleType 2 each call decrements _battlePlayerFrientNum, and the versus-player
            // summary opens only once it reaches 0.
            _battlePlayerFrientNum--;
            if (_battlePlayerFrientNum <= 0) {
                _pvpSummary.BattleVSPlayerOpen_bw(true, _prestigeReceive, _honorReceive);
            }
        }
        else if (BattleType == 3) {
            // For BattleType 3 the success result is sent from here, because
            // BattleWinSendMessage_bw sends nothing for this type.
            GameSendMsg.PvAIEnd_bw((int)SceneMgr_bw.FightReasult.Success);
			_gameBegin = false;
			// 胜出后标记结束，避免PV AI 怪物无法继续动作导致战斗界面无法销毁
			_ifWinInTheEnd = true;
            _pvpSummary.BattleVSAiOpen_bw(true);
        }

        // 暂时关卡里面自动按钮
        if (BattleType == 0) {
            // Needs _autoFightGo to be set when BattleType is 0.
            _autoFightGo.SetActive(false);
        }
    }

    /// <summary>
    /// 获取战斗得星分数
    /// </summary>
    /// <returns></returns>
    private int GetBattleStar_bw() {
        // Clamps the shared time field itself, so anything that reads it afterwards sees the
        // clamped value.
        if (_battleCurrentTime > GamePlayerConfig_bw.CopyJudgeStarMaxTime) {
            _battleCurrentTime = GamePlayerConfig_bw.CopyJudgeStarMaxTime;
        }

        // The hit penalty is capped at the combo bonus, so combo points cannot drive the score
        // down.
        float maxCombo = _maxComboCount * 3;
        float attackedCount = _beAttackedCount * 2;
        if (attackedCount > maxCombo) {
            attackedCount = maxCombo;
        }
        // For example, a limit of 300, time 120, 10 combos and 20 hits give a combo bonus of 30
        // and a penalty of min(40, 30) = 30. The score is 180×3 + 30×2 − 30 = 570.
        float score = (GamePlayerConfig_bw.CopyJudgeStarMaxTime - _battleCurrentTime) * 3 + maxCombo * 2 - attackedCount;

        // The score is compared against two thresholds, giving 3, 2 or 1 stars.
        if (score >= GamePlayerConfig_bw.JudgeGoldStarTime) {
            return 3;
        }
        if (score >= GamePlayerConfig_bw.JudgeGoldSilverTime) {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// 获取得分
    /// </summary>
    /// <returns></returns>
    private float GetBattleScore_bw() {
        // Uses the same formula as GetBattleStar_bw, including the clamp of the time field, but
        // returns the raw score.
        if (_battleCurrentTime > GamePlayerConfig_bw.CopyJudgeStarMaxTime) {
            _battleCurrentTime = GamePlayerConfig_bw.CopyJudgeStarMaxTime;
        }

        float maxCombo = _maxComboCount * 3;
        float attackedCount = _beAttackedCount * 2;
        if (attackedCount > maxCombo) {
            attackedCount = maxCombo;
        }
        float score = (GamePlayerConfig_bw.CopyJudgeStarMaxTime - _battleCurrentTime) * 3 + maxCombo * 2 - attackedCount;
        return score;
    }

	/// <summary>
	/// 加载Prefab
	/// </summary>
	/// <returns>The prefab_bw.</returns>
	/// <param name="name">Name.</param>
    public GameObject GetPrefab_bw(string name) {
        // The cache is created on first use.
        if (_prefabList == null) {
            _prefabList = new Dictionary<string, GameObject>();
        }

        // A null or empty name returns null without touching the cache.
        if (name != null && name != string.Empty) {
            if (_prefabList.ContainsKey(name)) {
                return _prefabList[name];
            }
            GameObject p = (GameObject)Resources.Load(name, typeof(GameObject));
            if (p != null) {
                // Only successful loads are cached, so a missing path is looked up again with
                // Resources.Load on every call.
                _prefabList.Add(name, p);
            }
            return p;
        }

        return null;
    }
    /// <summary>
    /// The fixed-path prefab is loaded on first request and kept in a field for later calls.
    /// </summary>
    public GameObject GetBattleEffectPrefab_bw() {
        if (_effectPrefab == null) {
            _effectPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Effect_bw");
        }
        return _effectPrefab;
    }

	/// <summary>
	/// Works the same way as the effect prefab getter, for the bullet prefab.
	/// </summary>
	public GameObject GetBattleBulletPrefab_bw() {
		if( _bulletPrefab == null ) {
			_bulletPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Bullet_bw");
		}
		return _bulletPrefab;
	}

    /// <summary>
    /// Works the same way as the effect prefab getter, for the goods prefab.
    /// </summary>
    public GameObject GetBattleGoodsPrefab_bw() {
        if (_goodsPrefab == null) {
            _goodsPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Goods_bw");
        }
        return _goodsPrefab;
    }

    /// <summary>
    /// Works the same way as the effect prefab getter, for the trap prefab.
    /// </summary>
    public GameObject GetBattleTrapPrefab_bw() {
        if (_trapPrefab == null) {
            _trapPrefab = GetPrefab_bw("PrefabN/BattlePlayer/Trap_bw");
        }
        return _trapPrefab;
    }

    /// <summary>
    /// Marks a friend invalid and hides its name and beast. For BattleType 1 it may move the
    /// camera, and it drops the entry only when clear is true.
    /// </summary>
    public void BattleRmFriend_bw(long id, bool clear) {
        if (id > 0 && _friendList != null && _friendList.ContainsKey(id)) {
            ActorObjectPojo_bw po = _friendList[id];
            if (po != null) {
                po.Valid = false;

                // 隐藏名字
                if (po._displayName != null) {
                    po._displayName.Visible = false;
                }
                // 出战神兽 隐藏现实
                if (po._BeastMgr_bw != null) {
                    po._BeastMgr_bw.Visible = false;
                }

                // ai随机战斗  外面2个模式移除
                if (BattleType == 3 || BattleType == 5) {
                    // BattleType 3 and 5 return here, so the entry stays in _friendList even when
                    // clear is true.
                    return;
                }

                // 移除镜头蚕蛹挂件，再重新添加一个
                if (BattleType == 1) {
                    bool ifDeath = false;
                    // The camera moves when the removed friend is the local role, when the local
                    // role is missing, or when the local role is invalid and this friend holds the
                    // camera.
                    if (po.SessionId == Game.ClientRoleInfo.role_id) {
                        ifDeath = true;
                    }
                    else {
                        ActorObjectPojo_bw selfPo = _friendList.ContainsKey(Game.ClientRoleInfo.role_id) ? _friendList[Game.ClientRoleInfo.role_id] : null;
                        if (selfPo == null || (!selfPo.Valid && CheckCameraMgr_bw(po))) {
                            ifDeath = true;
                        }
                    }

                    if (ifDeath) {
                        RmCameraMgr_bw(po);
                        // The removed friend is already invalid, so GetRandomFriendActor_bw cannot
                        // pick it again.
                        AddCameraMgr_bw(GetRandomFriendActor_bw());
                        // The multiplayer server flag is cleared once the camera has moved.
                        Game.CurSceneAttrInfo.IfPveDuorenServer = false;
                    }
                }


                if (clear) {
                    _friendList.Remove(po.SessionId);
                }
            }
        }
    }

    /// <summary>
    /// Tries the left panel first and falls back to the right panel only if the left panel did not
    /// hide the entry.
    /// </summary>
    public void RmPlayerInfoUI_bw(long id) {
        if (!RmPlayerInfoUI_bw(id, _leftPlayerInfoPanel)) {
            RmPlayerInfoUI_bw(id, _rightPlayerInfoPanel);
        }
    }
    public bool RmPlayerInfoUI_bw(long id, UIPlayerDataPanel_bw panel) {
        if (panel != null) {
            // Only BattleType 1 and 2 hide entries; it returns true only when an entry was found
            // and hidden.
            if (BattleType == 1
                || BattleType == 2) {
                UIPlayerData_bw data = panel.GetPlayerInfo_bw(id);
                if (data != null) {
                    data.Visible = false;
                    return true;
                }
            }
        }
        return false;
    }

    public ActorObjectPojo_bw GetActorPoWithCamera_bw() {
        // Returns the first valid friend other than the local role that holds a camera component,
        // in enumeration order. _friendList must not be null.
        foreach (ActorObjectPojo_bw po in _friendList.Values) {
            if (po != null && po.Valid && po.SessionId != Game.ClientRoleInfo.role_id) {
                if (CheckCameraMgr_bw(po)) {
                    return po;
                }
            }
        }
        return null;
    }

    private bool CheckCameraMgr_bw(ActorObjectPojo_bw po) {
        if (po != null) {
            CameraMgr_bw mgr = po._gameObject.GetComponent<CameraMgr_bw>();
            if (mgr != null) {
                return true;
            }
        }
        return false;
    }

    public void RmCameraMgr_bw(ActorObjectPojo_bw mr) {
        if (mr != null) {
            CameraMgr_bw mgr = mr._gameObject.GetComponent<CameraMgr_bw>();
            if (mgr != null) {
                // Unity's Destroy on a component takes effect at the end of the frame, so
                // GetComponent can still find it until then.
                Destroy(mgr);
            }
        }
    }

    public ActorObjectPojo_bw GetRandomFriendActor_bw() {
        if (_friendList != null && GetLiveFriendCount_bw() > 0) {
            // Unity's integer Random.Range excludes its upper bound, so the start index runs from
            // 0 to Count − 1.
            int i = Random.Range(0, _friendList.Count);
            int index = 0;
            foreach (ActorObjectPojo_bw po in _friendList.Values) {
                // Returns the first valid friend at or after the random start. For example, with 4
                // friends and start 2, entries 2 and 3 are tried.
                if (index >= i && po != null && po.Valid) {
                    return po;
                }
                index++;
            }
            // When no valid friend lies after the start, the search retries with a new random
            // start.
            return GetRandomFriendActor_bw();
        }
        return null;
    }

    public void AddCameraMgr_bw(ActorObjectPojo_bw mr) {
        if (mr != null) {
            CameraMgr_bw mgr = mr._gameObject.GetComponent<CameraMgr_bw>();
            if (mgr == null) {
                // Working is set only on a newly added component; an existing one is left as it
                // is.
                mgr = mr._gameObject.AddComponent<CameraMgr_bw>();
                mgr.Working = true;
            }
        }
    }

	/// <summary>
	/// Keeps one tally per monster id. For example, killing id 7 twice gives a single entry with
	/// count 2.
	/// </summary>
	private void AddBattleMonsterDeadList_bw(int modelId) {
		if (_monsterDeadList == null) {
			_monsterDeadList = new List<StructMonsterCount>();
		}
		// Null entries in the list are skipped.
		foreach (StructMonsterCount count in _monsterDeadList) {
			if (count != null) {
				if (count.monster_id == modelId) {
					count.count++;
					return;
				}
			}
		}
		StructMonsterCount st = new StructMonsterCount();
		st.count = 1;
		st.monster_id = modelId;
		_monsterDeadList.Add(st);
	}
	#endregion
}
