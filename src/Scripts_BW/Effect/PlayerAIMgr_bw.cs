/*
 * Runs a player actor's automatic combat as a per-frame state machine built on the base battle
 * manager. Update refreshes the enemy target when auto fight is on and advances whatever behavior
 * is in progress while _ifProcessing is true. Once _ifProcessing clears, Update calls
 * ProcessNextAIState_bw to choose the next behavior. That choice first looks at health and at
 * which goods and enemies remain in the current battle scene order, walking to goods or onward as
 * needed; otherwise it draws a weighted random behavior from the rows loaded by
 * LoadPlayerAIConfig_bw. The movement and attack helpers set _currentAiState, _playerAttackState
 * and _ifProcessing, and move-end callbacks clear them, so these fields carry the machine's state
 * between frames.
 */
using System;
using EasyMotion2D;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAIMgr_bw : BaseBattleMgr_bw
{
    /// <summary>
    /// Goods the AI is currently heading for; each CheckHave method stores its first match in one
    /// of these, and the Goto callbacks clear all of them except currentBuildGood.
    /// </summary>
    private GoodsMgr_bw currentBuildGood = null;
    private GoodsMgr_bw currentBloodGood = null;
    private GoodsMgr_bw currentDropMoneyGood = null;
    private GoodsMgr_bw currentChuansong = null;
    /// <summary>
    /// When 0, attacks and validity checks aim at _actorPo; when 1, they aim at currentBuildGood.
    /// It is set to 1 only in ProcessNextAIState_bw, and Update resets it to 0 when an approach
    /// gives up or the action status returns to 1.
    /// </summary>
    private int eatBloodFlag = 0;

private MoveMgr_bw _moveMgr;
private NormalAttackMgr_bw _normalAttackMgr;
/// <summary>
/// Current attack target; in auto fight, Update drops it when its game object is gone or inactive
/// and then draws a new one.
/// </summary>
private ActorObjectPojo_bw _actorPo;
private SkillAttackMgr_bw _skillAttackMgr;
private BeAttackedMgr_bw _beAttackedMgr;
private bool _aiMain = true;
/// <summary>
/// Behavior rows in ascending Probability order after loading; RandomAIState_bw walks them in this
/// order.
/// </summary>
private List<MonsterAIPojo_bw> _aiPoList;
private int[] _aiList;
/// <summary>
/// Chain limit for attacks within one attack behavior; it is assigned only from a random behavior
/// row, so the build-good path reuses the last value.
/// </summary>
private int _playerAttackTotalCount;
private int _playerAttackCurrCount;
/// <summary>
/// True while a walk, stand, move or attack is under way; Update chooses a new behavior only while
/// it is false.
/// </summary>
private bool _ifProcessing;
private Camera2D _camera2D;
private int _playerAttackCount;
/// <summary>
/// 0 when no attack is pending, 1 while moving into range, and 2 once an attack has been committed
/// or started.
/// </summary>
private int _playerAttackState;
private long _currentStandTime;
/// <summary>
/// Holds a MonsterAIPojo_bw behavior value, or one of the literals 18, 19 or 21, which are set when
/// routing to goods or onward.
/// </summary>
private int _currentAiState;

/// <summary>
/// Millisecond timestamp of the last target draw or accepted attack check; AIAttackCheck_bw waits
/// 30 ms after it.
/// </summary>
private long _currentTime;
private Vector3 _lastAttackPosition = Vector3.zero;
private float _attackCheckTime = 10;

/// <summary>
/// Together with _CheckAttackTargetPosTime, this lets AttackTargetPosCheck_bw fire at most once
/// every 100 ms.
/// </summary>
private long _checkTargetCurrentTime;
private float _CheckAttackTargetPosTime = 100f;
//=================================================================
// 自动战斗对象设置
//=================================================================
public void SetAutoFightAttackTarget()
{

    // Collects enemies that belong to the scene order currently being attacked and are Working,
    // then picks one uniformly as _actorPo. When none qualifies, _actorPo is left as it was.
    // Example: with three candidates, Range(0, 3) yields 0, 1 or 2, and the loop stops at that
    // position.
    List<ActorObjectPojo_bw> tempMonterList = new List<ActorObjectPojo_bw>();
    if (_battleMgr._enemyList != null && _battleMgr._enemyList.Count > 0)
    {
        foreach (ActorObjectPojo_bw data in _battleMgr._enemyList.Values)
        {

            if (data.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder && data.Working)
            {
                tempMonterList.Add(data);

            }
        }
        // Stamping the time here also pushes back the next AIAttackCheck_bw by its 30 ms gate.
        _currentTime = Game.GainServerTimeInMills_bw();
    }

    if (tempMonterList.Count > 0)
    {
        int tempIndex = UnityEngine.Random.Range(0, tempMonterList.Count);
        int index = 0;
        foreach (ActorObjectPojo_bw data in tempMonterList)
        {

            if (index == tempIndex)
            {
                _actorPo = data;
                break;
            }
            index += 1;
        }
    }

}

private bool CheckHaveChuansongGoods(){
	// Returns on the first visible CargoType 5 good in the current scene order; unlike the other
	// goods checks, it does not test JudgeGoodPosValid.
	foreach (GoodsMgr_bw script in this._battleMgr._goodsList) {
		if ( (script.Visible == true) && (script.Data.CargoType == 5) && (this._battleMgr._currentAttackBattleSceneOrder == script.BattleSceneOrderId)) {
			this.currentChuansong = script;
			return true;
		}	
	}
	
	return false;
}

/// <summary>
/// Delegates the reachability test to the action manager, and treats the position as valid when no
/// move manager or action manager exists.
/// </summary>
public bool JudgeGoodPosValid(Vector3 vGoodPost) {
	if( (_moveMgr != null) && (_moveMgr._actionMgr != null)) {
		return _moveMgr._actionMgr.JudgePostValidByPlayer(vGoodPost);	
	}
	return true;
}

private bool CheckHaveDropMoneyGoods(){
	foreach (GoodsMgr_bw script in this._battleMgr._goodsList) {
		// Accepts either CargoType 6 or 4, storing only the first such good that is also in the
		// current order and reachable.
		if ( script.Visible && ((script.Data.CargoType == 6) || (script.Data.CargoType == 4))) {
			if( (this._battleMgr._currentAttackBattleSceneOrder == script.BattleSceneOrderId) && JudgeGoodPosValid(script.transform.position)) {
                this.currentDropMoneyGood = script;
                return true;
            }
		}
	}
	
	return false;
}

private bool CheckHaveEnemyCurrentOrder(){
	// Unlike the target filter in SetAutoFightAttackTarget, this counts an enemy in the current
	// order even if it is not Working, so ProcessNextAIState_bw keeps drawing random behaviors
	// instead of routing to goods while such an enemy remains.
	if(this._battleMgr.JudgeCurrOrderHaveMonster()) {
      return true;
    }

    if (_battleMgr._enemyList != null && _battleMgr._enemyList.Count > 0)
    {
        foreach (ActorObjectPojo_bw data in _battleMgr._enemyList.Values)
        {
            if (data.BattleSceneOrderId == _battleMgr._currentAttackBattleSceneOrder)
            {
                return true;
            }
        }
    }
    return false;
}

private bool CheckHaveBloodGoods(){
	foreach (GoodsMgr_bw script in this._battleMgr._goodsList) {
		if ( (script.Visible == true) && (script.Data.CargoType == 2) && (this._battleMgr._currentAttackBattleSceneOrder == script.BattleSceneOrderId) && JudgeGoodPosValid(script.transform.position)) {
			this.currentBloodGood = script;
			return true;
		}	
	}
	return false;
}

private bool CheckHaveBuildGoods(){
	foreach (GoodsMgr_bw script in this._battleMgr._goodsList) {
		if ( (script.Visible == true) && (script.Data.CargoType == 3) && (this._battleMgr._currentAttackBattleSceneOrder == script.BattleSceneOrderId) && JudgeGoodPosValid(script.transform.position)) {
			this.currentBuildGood = script;
			return true;
		}	
	}
	
	return false;
}

/// <summary>
/// Starts a move to the stored good, with a callback that ends the behavior. If
/// CheckDefaultStopPoint_bw reports true for the destination, no move starts and _ifProcessing
/// stays false, so ProcessNextAIState_bw runs again on the next frame.
/// </summary>
private void GotoBlood(){
	Debug.Log("去吃血......");
	if (this.currentBloodGood != null) {
		if(_moveMgr == null){
			_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
		}
		
		if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(this.currentBloodGood.gameObject.transform.position)){
			_moveMgr.BeginMove_bw(0,this.currentBloodGood.gameObject.transform.position,Vector3.zero, new MoveMgr_bw.MoveEndCallback(GotoBloodCallback));
			_ifProcessing = true;
		}
		
	}
}

/// <summary>
/// The move manager calls this when the move ends; clearing _ifProcessing lets Update pick the next
/// behavior.
/// </summary>
private void GotoBloodCallback(long id){
	Debug.Log("去吃血回调......");
	_ifProcessing = false;
	this.currentBloodGood = null;
}

private void GotoDropMoney(){
	Debug.Log("去吃钱......");
	if (this.currentDropMoneyGood != null) {
		if(_moveMgr == null){
			_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
		}
		
		if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(this.currentDropMoneyGood.gameObject.transform.position)){
			_moveMgr.BeginMove_bw(0,this.currentDropMoneyGood.gameObject.transform.position,Vector3.zero, new MoveMgr_bw.MoveEndCallback(GotoDropMoneyCallback));
			_ifProcessing = true;
		}
		
	}
}

private void GotoDropMoneyCallback(long id){
	Debug.Log("去吃钱回调......");
	_ifProcessing = false;
	this.currentDropMoneyGood = null;
}

private void GotoNextOrder(){
	Debug.Log("去下一个Order......");
	if(_moveMgr == null){
			_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
		}
	
	// The destination is a fixed 2000-unit step along +x from the main player's current position.
	Vector3 tempDstPoint = this._battleMgr._mainPlayerObject._gameObject.transform.position;
	
	tempDstPoint.x += 2000;
	
	if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(tempDstPoint)){
		_moveMgr.BeginMove_bw(0,tempDstPoint,Vector3.zero, new MoveMgr_bw.MoveEndCallback(GotoNextOrderCallback));
		_ifProcessing = true;
	}
	
}

private void GotoNextOrderCallback(long id){
	Debug.Log("去下一个Order回调......");
	_ifProcessing = false;
}

/// <summary>
/// Relies on CheckHaveChuansongGoods having just set currentChuansong, because the field is read
/// here without a null check.
/// </summary>
private void GotoChuansong(){
	Debug.Log("去传送门......");
	if(_moveMgr == null){
		_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
	}
	
	if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(this.currentChuansong.gameObject.transform.position)){
		_moveMgr.BeginMove_bw(0,this.currentChuansong.gameObject.transform.position,Vector3.zero, new MoveMgr_bw.MoveEndCallback(GotoChuansongCallback));
		_ifProcessing = true;
	}
}

private void GotoChuansongCallback(long id){
	Debug.Log("去传送门回调......");
	_ifProcessing = false;
	this.currentChuansong = null;
}

/// <summary>
/// Clearing Working makes Update return at its first check, so the AI stays idle until Working is
/// set again.
/// </summary>
private void PlayerAIEnd(){
	Debug.Log("游戏结束......");
	this.Working = false;
}

private void ProcessNextAIState_bw(){
      // A new behavior is chosen only when the animation tree exists and the action status is none
      // of 4 through 9.
      if (_actionMgr.CartoonTree == null) {
            return;
      }
      if (( _actionMgr.CurrentActionStatus != 9) && ( _actionMgr.CurrentActionStatus != 6 ) && ( _actionMgr.CurrentActionStatus != 7)  && ( _actionMgr.CurrentActionStatus != 8 )  && ( _actionMgr.CurrentActionStatus != 4) && ( _actionMgr.CurrentActionStatus != 5 )  ){
      
        if (_battleMgr._autoFight){
            if(_beAttackedMgr == null){
                _beAttackedMgr = gameObject.GetComponent<BeAttackedMgr_bw>();
            }
			
            // At 80 percent life or less, a blood good is preferred first, then a build good;
            // choosing the build good switches attacks onto it through eatBloodFlag.
            if (_beAttackedMgr.GetLifePercent_bw() <= 0.8f) {
				if(CheckHaveBloodGoods()){
					_playerAttackState = 0;
		                _currentAiState = 18;
					GotoBlood();
					return;
				}
				
				if(CheckHaveBuildGoods()){
					Debug.Log("去打箱子......");
					
					_playerAttackState = 0;
					_currentAiState = 1;
				
					eatBloodFlag = 1;
				
					AIBeginAttack_bw();
					return;
				}
            }
			
				// With no enemy left in the current order, the AI collects drop goods first, then
				// heads for a CargoType 5 good, then ends once the current order exceeds the
				// total, and otherwise walks onward. Each branch returns before any random
				// behavior is drawn.
				if (!this.CheckHaveEnemyCurrentOrder())
				{
						if (this.CheckHaveDropMoneyGoods()) {
								_currentAiState = 19;
								this.GotoDropMoney();
						}else if (this.CheckHaveChuansongGoods()) {
								_currentAiState = 21;
								this.GotoChuansong();
						}else if (this._battleMgr.CurrentBattleSceneOrder > this._battleMgr.BattleSceneTotalOrder) {
								_currentAiState = 21;
								this.PlayerAIEnd();
						}else{
								_currentAiState = 21;
								this.GotoNextOrder();
						}
						return;
				}
        }

        // A null result, which happens when no rows are loaded, leaves _ifProcessing false, so
        // this runs again next frame.
        MonsterAIPojo_bw aiData = RandomAIState_bw();
        if (aiData != null) {
            _currentAiState = aiData.Behavior;

            _playerAttackState = 0;
            switch (_currentAiState) {
                case MonsterAIPojo_bw.BEHAVIOR_walk:
                    AIWalkRound_bw(aiData.Radius);
                    break;
                case MonsterAIPojo_bw.BEHAVIOR_stand:
                    AIStand_bw(aiData.MiT, aiData.MaT);
                    break;
                case MonsterAIPojo_bw.BEHAVIOR_att:
                    // The three attack behaviors are handled identically: each copies AttCount as
                    // the chain limit and starts the same approach-or-attack routine.
                    _playerAttackTotalCount = aiData.AttCount;
                    AIBeginAttack_bw();
                    break;
                case MonsterAIPojo_bw.BEHAVIOR_ulti:
                    _playerAttackTotalCount = aiData.AttCount;
                    AIBeginAttack_bw();
                    break;
				case MonsterAIPojo_bw.BEHAVIOR_skill:
                    _playerAttackTotalCount = aiData.AttCount;
                    AIBeginAttack_bw();
                    break;
            }
        }
      }
}

/// <summary>
/// Refuses to stand while the action status is 4, 6, 7 or 8, leaving _ifProcessing false. Otherwise
/// it records the start time and a whole-number duration; for example, min 1000 and max 3000 might
/// draw 2437.6, floored to 2437, and Update ends the stand once 2437 ms of server time have passed.
/// Movement stops facing Direction.
/// </summary>
private void AIStand_bw(float min, float max) {
	if(_actionMgr.CurrentActionStatus == 8 || _actionMgr.CurrentActionStatus == 4 || _actionMgr.CurrentActionStatus == 6|| _actionMgr.CurrentActionStatus == 7){
		_ifProcessing = false;
		return;
	}
	
	
	_currentStandTime = Game.GainServerTimeInMills_bw();
    _totalStandTime = Mathf.Floor(UnityEngine.Random.Range(min, max));
    
    if(_moveMgr == null){
		_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
	}
    _moveMgr.StopMove_bw(Direction);
    _ifProcessing = true;
}

/// <summary>
/// Sum of the row probabilities accumulated in SortDataListByProbability, and the upper bound of
/// RandomAIState_bw's draw.
/// </summary>
private float _denominator;

private float _totalStandTime;
public bool _autoFightWorking = false;

/// <summary>
/// While false, Update still advances a running behavior but never chooses a new one.
/// </summary>
public bool MainAi {
    get { return _aiMain; }
    set { _aiMain = value; }
}

private Vector3 stop;
// 生成敌人随机走路停止点；
private Vector3 RandomAIPoint_bw(float radius) {
    // Picks a point around the target, not around this actor, clamped to the action manager's move
    // area; with no target it returns ActionMgr_bw.DefaultStopPoint. Example: with radius 100, a
    // target at (500, 300) and a unit-circle sample of (0.3, -0.4), the offset is (30, -40) and
    // the point is (530, 260); with RightMax 520, the x clamps to 520.
    if (_actorPo == null) {
        return ActionMgr_bw.DefaultStopPoint;
    }

    // 生成一个随机点并进行修正；
	Vector3 point = ((Vector3)UnityEngine.Random.insideUnitCircle) * radius;
	if( (point.x == _actorPo._gameObject.transform.position.x) || (point.y == _actorPo._gameObject.transform.position.y)){
		//重新随机
		RandomAIPoint_bw(radius);
	}
    point.x = _actorPo._gameObject.transform.position.x + point.x;
    point.y = _actorPo._gameObject.transform.position.y + point.y;

    // 边界范围的修正；
    if (point.x > _actionMgr._moveArea.RightMax) {
        point.x = _actionMgr._moveArea.RightMax;
    }
    if (point.x < _actionMgr._moveArea.LeftMax) {
        point.x = _actionMgr._moveArea.LeftMax;
    }
    if (point.y > _actionMgr._moveArea.TopMax) {
        point.y = _actionMgr._moveArea.TopMax;
    }
    if (point.y < _actionMgr._moveArea.BottomMax) {
        point.y = _actionMgr._moveArea.BottomMax;
    }
    // 修正后的最终点；
    return point;
}

/// <summary>
/// During action statuses 4, 6, 7 or 8, this only clears _ifProcessing. Against an enemy it tries a
/// skill first and falls back to a normal attack. With no enemy, it steps 500 units forward along x
/// and reuses GotoNextOrderCallback so that arrival ends the behavior; with an invalid enemy, it
/// just ends the behavior. Against a build good, only normal attacks are tried.
/// </summary>
private void PlayerAIAttack_bw()
{
	if(_actionMgr.CurrentActionStatus == 8 || _actionMgr.CurrentActionStatus == 4 || _actionMgr.CurrentActionStatus == 6|| _actionMgr.CurrentActionStatus == 7){
		_ifProcessing = false;
		return;
	}
	
    if (this.eatBloodFlag == 0) {
		if (_actorPo != null && CheckAIAttackValid_bw()) {
			if (!PlayerAISkillAttack_bw()) {
				PlayerAINormalAttack_bw();
			}
		}else if(_actorPo == null){
			Debug.Log("没有刷出怪必须往前走......");
           
			if(_moveMgr == null){
				_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
			}
			
			Vector3 tempDstPoint = this._battleMgr._mainPlayerObject._gameObject.transform.position;
			tempDstPoint.x += 500;
			
			if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(tempDstPoint)){
				_moveMgr.BeginMove_bw(0,tempDstPoint,Vector3.zero, new MoveMgr_bw.MoveEndCallback(GotoNextOrderCallback));
				_ifProcessing = true;
			}
                
		}else{
			_ifProcessing = false;
		}
	}else if(this.eatBloodFlag == 1){
		if (currentBuildGood != null && CheckAIAttackValid_bw()) {
			PlayerAINormalAttack_bw();
		}else{
			_ifProcessing = false;
		}
	}
	
    
}

/// <summary>
/// Requests the normal attack at index _playerAttackCount toward the current target. On a
/// successful start it marks the attack as running, records the index in _playerAttackCurrCount,
/// and advances the count so the next call chains the following attack. When the start fails, it
/// steps the manager's normal attack index back by one.
/// </summary>
private bool PlayerAINormalAttack_bw() {
    if (_normalAttackMgr == null) {
        _normalAttackMgr = gameObject.GetComponent<NormalAttackMgr_bw>();
    }
    if (_normalAttackMgr != null) {
        AttackPojo_bw attackPo = null;
        if (eatBloodFlag == 0) {
            attackPo = _normalAttackMgr.GetValidSkillPoByIndex_bw(_actorPo._gameObject.transform.position, _playerAttackCount);

        }else if (eatBloodFlag == 1) {
             attackPo = _normalAttackMgr.GetValidSkillPoByIndex_bw(currentBuildGood.gameObject.transform.position, _playerAttackCount);
            
        }

        if (attackPo != null) {
            bool attackFlag = false;
            if (eatBloodFlag == 0) {
				attackFlag = _normalAttackMgr.NormalAttackBegin_bw(attackPo, _actorPo._gameObject.transform.position);

            }else if (eatBloodFlag == 1) {
                attackFlag = _normalAttackMgr.NormalAttackBegin_bw(attackPo, currentBuildGood.gameObject.transform.position);
            
            }
            
			
			if (attackFlag) {
				
                _currentAiState = MonsterAIPojo_bw.BEHAVIOR_att;

                _playerAttackState = 2;
                _ifProcessing = true;
                _playerAttackCurrCount = _playerAttackCount;
                _playerAttackCount++;
				return true;
			} else {
				_normalAttackMgr._currenNormalAttackIndex--;
			}
        }
    }
	return false;
}

/// <summary>
/// Aims only at _actorPo, and is only called when eatBloodFlag is 0. A return above zero from
/// BeginSkillAttack_bw counts as started; unlike the normal-attack path, this does not update
/// _playerAttackCurrCount.
/// </summary>
private bool PlayerAISkillAttack_bw() {
    if (_skillAttackMgr == null) {
        _skillAttackMgr = gameObject.GetComponent<SkillAttackMgr_bw>();
    }
    if (_skillAttackMgr != null) {
        SkillPojo_bw skillPo = _skillAttackMgr.GetValidSkillPo_bw(_actorPo._gameObject.transform.position);
        if (skillPo != null) {
            float attackState = _skillAttackMgr.BeginSkillAttack_bw(skillPo, _actorPo._gameObject.transform.position);

            if (attackState > 0) {
                _currentAiState = MonsterAIPojo_bw.BEHAVIOR_att;

                _playerAttackState = 2;
                _ifProcessing = true;
                _playerAttackCount++;
                return true;
            }
        }
    }
    return false;
}

/// <summary>
/// Faces right when the target's x is at or beyond this actor's x, and left otherwise; without a
/// target it keeps the current facing. AIStand_bw uses this to turn toward the target when
/// stopping.
/// </summary>
public Vector3 Direction {
    get {
        if (_actorPo != null) {

			if (_actorPo._gameObject.transform.position.x >= this.gameObject.transform.position.x) {
				return _actionMgr.RightDirection;
			} else {
				return _actionMgr.LeftDirection;
			}
        }

        return _actionMgr.CurrentDirection();
    }
}

/// <summary>
/// Splits the id string with SetSplitChars_bw, loads each existing MonsterAIs row into a behavior
/// pojo and appends it, skipping ids that have no row. A null or empty string, an empty id list or
/// a missing table leaves the list unchanged. The list is then sorted so RandomAIState_bw can walk
/// it in order.
/// </summary>
public void LoadPlayerAIConfig_bw(string ids) {
    if (ids != null && ids != string.Empty) {
        _aiList = SetSplitChars_bw(ids);
        if (_aiList == null || _aiList.Length <= 0 || ExlDataMgr.MonsterAIs == null) {
            return;
        }
        if (_aiPoList == null) {
            _aiPoList = new List<MonsterAIPojo_bw>();
        }
        foreach (int id in _aiList) {
            ExlRow_bw row = ExlDataMgr.MonsterAIs.GetRowByIndex(id);
            if (row != null) {
                MonsterAIPojo_bw data = new MonsterAIPojo_bw();
                data.LoadConfig_bw(ExlDataMgr.MonsterAIs, row);
                _aiPoList.Add(data);
            }
        }
        // 对数据列表进行基于概率属性的排序；
        SortDataListByProbability();
    }
}

/// <summary>
/// Uses the same status guard as AIStand_bw. The move has no callback, so Update ends the walk once
/// _actionMgr.Moving turns false. Relies on _moveMgr having been cached in Awake.
/// </summary>
private void AIWalkRound_bw(float radius) {
	if(_actionMgr.CurrentActionStatus == 8 || _actionMgr.CurrentActionStatus == 4 || _actionMgr.CurrentActionStatus == 6|| _actionMgr.CurrentActionStatus == 7){
		_ifProcessing = false;
		return;
	}
	
	
    stop = RandomAIPoint_bw(radius);
    
    if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(stop)){
    	if(_moveMgr == null){
			_moveMgr = gameObject.GetComponent<MoveMgr_bw>();
		}
    	_moveMgr.BeginMove_bw(0,stop,Vector3.zero, null);
    	_ifProcessing = true;
    }
}

/// <summary>
/// Marks the attack as approaching and attacks at once if AIAttackCheck_bw allows; otherwise it
/// walks to the point from AIAttackPoint_bw. A destination for which CheckDefaultStopPoint_bw is
/// true starts no move, and Update keeps retrying the attack while the state stays 1.
/// </summary>
private void AIBeginAttack_bw() {
    _playerAttackState = 1;
    if (AIAttackCheck_bw()) {
        PlayerAIAttack_bw();
    }
    if (this._playerAttackState != DefinedConstant.PLAYER_ATTTACK_STATE_2) {
        Vector3 attackPoint = AIAttackPoint_bw();
        // 先走到指定位置
        if(!_moveMgr._actionMgr.CheckDefaultStopPoint_bw(attackPoint)){
          _currentAiState = MonsterAIPojo_bw.BEHAVIOR_att;
          _moveMgr.BeginMove_bw(0, attackPoint, Vector3.zero, null);
		  _playerAttackState = 1;
          _ifProcessing = true;
        }
    }
}

/// <summary>
/// Returns a standing point from which the current target can be hit, using -99999 to mean no range
/// was found. It prefers the farthest skill's range and falls back to the farthest normal attack. A
/// build good uses only normal attack ranges, and with no enemy it returns a point 500 units ahead
/// of the main player.
/// </summary>
private Vector3 AIAttackPoint_bw() {
    float offset = -99999;
    float width = -99999;
    float height = -99999;

	if (this.eatBloodFlag == 1) {
		if (currentBuildGood == null) {
			return ActionMgr_bw.DefaultStopPoint;
		}
		
		AttackPojo_bw farPo = _normalAttackMgr.GetSkillFarPo_bw();
        if (farPo != null) {
            offset = farPo.Offset;
            width = farPo.Att_Width;
            height = farPo.Att_Height;
			
        }
        if (offset != -99999 && width != -99999 && height != -99999) {
            Vector3 point = Vector3.zero;
            // 定位攻击的X点;
            float finalOffset = UnityEngine.Random.Range(offset, offset + width);
            // Places the point the same way as the enemy case below, but relative to the build
            // good.
            point.x = currentBuildGood.gameObject.transform.position.x;

            // 定位攻击的Y点；
            if (currentBuildGood.gameObject.transform.position.y > transform.position.y) {
                point.y =UnityEngine.Random.Range(currentBuildGood.gameObject.transform.position.y - height / 2, currentBuildGood.gameObject.transform.position.y);
            } else {
                point.y =UnityEngine.Random.Range(currentBuildGood.gameObject.transform.position.y, currentBuildGood.gameObject.transform.position.y + height / 2);
            }

            // 最终的定位攻击点
            if (currentBuildGood.gameObject.transform.position.x >= transform.position.x) {
                point.x -= finalOffset;
            } else {
                point.x += finalOffset;
            }
            return point;
        }
        return ActionMgr_bw.DefaultStopPoint;
	}
	
	if (_actorPo == null) {
		Debug.Log("需要打怪但没有刷出怪必须往前走......");
           
		Vector3 tempDstPoint = this._battleMgr._mainPlayerObject._gameObject.transform.position;
		tempDstPoint.x += 500;
		return tempDstPoint;
	}
	
    if (_skillAttackMgr != null) {
        SkillPojo_bw skillPo = _skillAttackMgr.GetSkillFarPo_bw();
        if (skillPo != null) {
            offset = skillPo.Offset;
            width = skillPo.Att_Width;
            height = skillPo.Att_Height;
			
        }
    }
    // The normal attack range is used only when no skill range was found.
    if (offset == -99999) {
        AttackPojo_bw farPo = _normalAttackMgr.GetSkillFarPo_bw();
        if (farPo != null) {
            offset = farPo.Offset;
            width = farPo.Att_Width;
            height = farPo.Att_Height;
			
        }
    }
    if (offset != -99999 && width != -99999 && height != -99999) {
        Vector3 point = Vector3.zero;
        // 定位攻击的X点;
        float finalOffset = UnityEngine.Random.Range(offset, offset + width);
        point.x = _actorPo._gameObject.transform.position.x;

        // 定位攻击的Y点；
        if (_actorPo._gameObject.transform.position.y > transform.position.y) {
            // The y is drawn within half the attack height of the target, on the side facing this
            // actor. Example: a target at y 300 above this actor at y 200, with height 60, gives y
            // in 270 to 300.
            point.y = UnityEngine.Random.Range(_actorPo._gameObject.transform.position.y - height / 2, _actorPo._gameObject.transform.position.y);
        } else {
            point.y = UnityEngine.Random.Range(_actorPo._gameObject.transform.position.y, _actorPo._gameObject.transform.position.y + height / 2);
        }

        // 最终的定位攻击点
        if (_actorPo._gameObject.transform.position.x >= transform.position.x) {
            // Example: a target at x 1000, this actor at x 800, offset 50 and width 100 give
            // finalOffset in 50 to 150; with 80, the point lands at x 920, on this actor's side of
            // the target.
            point.x -= finalOffset;
        } else {
            point.x += finalOffset;
        }
        return point;
    }
    return ActionMgr_bw.DefaultStopPoint;
}

/// <summary>
/// Drops the cached component and target references, and empties and discards the behavior list.
/// </summary>
public void DestoryAll_bw() {
    if (_skillAttackMgr != null) {
        _skillAttackMgr = null;
    }
    if (_camera2D != null) {
        _camera2D = null;
    }
    if (_actorPo != null) {
        _actorPo = null;
    }
    if (_moveMgr != null) {
        _moveMgr = null;
    }
    if (_aiPoList != null) {
        for (int i = 0; i < _aiPoList.Count; i++) {
            _aiPoList[i] = null;
        }
        _aiPoList.Clear();
        _aiPoList = null;
    }
    if (_normalAttackMgr != null) {
        _normalAttackMgr = null;
    }
}

//======================================================================================

void Awake() {
    // Calls Start before caching the move, normal attack and skill managers from the same game
    // object and finding the scene object named Camera2D. Auto fight starts disabled, so Update
    // does nothing until _autoFightWorking is set from outside.
    Start();
    if (_moveMgr == null) {
        _moveMgr = gameObject.GetComponent<MoveMgr_bw>();
    }
    if (_normalAttackMgr == null) {
        _normalAttackMgr = gameObject.GetComponent<NormalAttackMgr_bw>();
    }
    if (_skillAttackMgr == null) {
        _skillAttackMgr = gameObject.GetComponent<SkillAttackMgr_bw>();
    }
    _camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
    _autoFightWorking = false;
}

// Update is called once per frame
void Update(){
    if (Working == false || _autoFightWorking == false)
    {
        return; 
    }
	
    //添加自动战斗状态下的目标变换
	if (_battleMgr != null && _battleMgr._autoFight)
	{
	    // A target whose game object is destroyed or inactive is dropped, so a fresh one is drawn
	    // from the current scene order.
	    if (_actorPo != null)
	    {
	        if (_actorPo._gameObject == null || _actorPo._gameObject.activeSelf == false)
	        {
	            _actorPo = null;
	        }
	    }
	    //在第一次攻击目标或者当前攻击目标被置空的情况下重新置值
	    if(_actorPo == null)
	    {
	        SetAutoFightAttackTarget();
	    }    
        
	}
    
    // During action statuses 6, 7, 8 or 9 nothing advances, not even a running behavior.
    if(_actionMgr.CurrentActionStatus == 6 || _actionMgr.CurrentActionStatus == 9 || _actionMgr.CurrentActionStatus == 7 || _actionMgr.CurrentActionStatus == 8){
        return;
    }
        // On each frame of a running behavior, Update first tries to turn it into an attack, then
        // re-aims an approaching attack at most every 100 ms, and finally checks whether the
        // behavior has finished.
        if (_ifProcessing) {
            //进入此循环的情况，渲染帧率小，难以进入自身相应位置的判断，所以循环判断Action状态是否为IDLE来脱离某AI行为
			if(AIAttackCheck_bw()){
				PlayerAIAttack_bw();
				// Once an attack has started, nothing else needs checking this frame.
				if ((this._currentAiState == MonsterAIPojo_bw.BEHAVIOR_att) && (this._playerAttackState == DefinedConstant.PLAYER_ATTTACK_STATE_2)) {
					return;
				}
			}
			
			if ( AttackTargetPosCheck_bw() && (this._currentAiState == MonsterAIPojo_bw.BEHAVIOR_att) && (this._playerAttackState != DefinedConstant.PLAYER_ATTTACK_STATE_2)) {
                AIBeginAttack_bw();
            }
			
            switch (_currentAiState) {
                case MonsterAIPojo_bw.BEHAVIOR_walk:
                    if (!_actionMgr.Moving) {
                        _ifProcessing = false;
                    }
                    break;
                case MonsterAIPojo_bw.BEHAVIOR_stand:
                    if (Game.GainServerTimeInMills_bw() - _currentStandTime >= _totalStandTime) {
                        _ifProcessing = false;
                    }
                    break;
                case MonsterAIPojo_bw.BEHAVIOR_att:
                    // The attack behavior ends when its target, whether enemy or build good, is
                    // gone.
                    if (this.eatBloodFlag == 0) {
						if (_actorPo == null) {
		                     _ifProcessing = false;
							break;
						}
                    }else if (this.eatBloodFlag == 1) {
						if (currentBuildGood == null) {
		                     _ifProcessing = false;
							break;
						}
                    }
                    // State 1 means the actor is still approaching, so it attacks as soon as the
                    // check passes. If movement stops without an attack starting, it tries once
                    // more; if that also fails, it gives up and resets eatBloodFlag so the next
                    // choice targets enemies again.
                    if (this._playerAttackState == DefinedConstant.PLAYER_ATTTACK_STATE_1) {
                    	//添加状态机变化调用进攻
						if(AIAttackCheck_bw()){
							this._playerAttackCount = DefinedConstant.PLAYER_ATTACK_COUNT_0;
                    		this._playerAttackCurrCount = this._playerAttackCount;
							PlayerAIAttack_bw();
						}
                        if (!_actionMgr.Moving && (this._playerAttackState == DefinedConstant.PLAYER_ATTTACK_STATE_1)) {
                            this._playerAttackCount = DefinedConstant.PLAYER_ATTACK_COUNT_0;
                            this._playerAttackCurrCount = this._playerAttackCount;
                            PlayerAIAttack_bw();
							if (this._playerAttackState != DefinedConstant.PLAYER_ATTTACK_STATE_2) {
								this.eatBloodFlag = 0;
								_ifProcessing = false;
							}
                        }
                    } else if (_actionMgr.CurrentActionStatus == 5 && _actionMgr.IfSkillMove) {
                        // During a moving skill, the actor follows the target by starting a new
                        // move whenever the target's position differs from the last position
                        // followed.
                        if (_lastAttackPosition.x != _actorPo._gameObject.transform.position.x || _lastAttackPosition.y != _actorPo._gameObject.transform.position.y) {
                            _lastAttackPosition.x = _actorPo._gameObject.transform.position.x;
                            _lastAttackPosition.y = _actorPo._gameObject.transform.position.y;

                            _moveMgr.BeginMove_bw(0, _lastAttackPosition, Vector3.zero, null);
                        }
                    } else if (_actionMgr.CurrentActionStatus == 4) {
						// During status 4, the next normal attack is chained when the manager
						// allows it and the count is below _playerAttackTotalCount. Example: with
						// a total of 3, chaining stops once the third attack raises the count to
						// 3.
						if (_normalAttackMgr.IfValidNextNormalAttack_bw(_playerAttackCount)) {
		                    if (this._playerAttackCount < this._playerAttackTotalCount) {
		                        PlayerAINormalAttack_bw();
		                    } 
						}
                    } else if (_actionMgr.CurrentActionStatus == 1) {
						// Status 1 ends the behavior and resets eatBloodFlag, but still attacks
						// again if the chain limit has not been reached; an attack that starts
						// sets _ifProcessing back to true.
						this.eatBloodFlag = 0;
						_ifProcessing = false;
                        if (this._playerAttackCount < this._playerAttackTotalCount) {
                            if(AIAttackCheck_bw()){
                                PlayerAIAttack_bw();   
                            } 
                        } 
                    }
                    break;
            }
        }
        // Only the main AI picks new behaviors, and only after the current one has ended.
        if (MainAi && !_ifProcessing) {
	            ProcessNextAIState_bw();
        }
}

public void InitRandomLeftOrRight_bw() {
    // Places this actor at a random height kept 50 units inside the move area, just off a random
    // screen edge.
    Vector3 tempPosition = this.transform.position;
    tempPosition.y = UnityEngine.Random.Range(_moveMgr._actionMgr._moveArea.BottomMax + 50, _moveMgr._actionMgr._moveArea.TopMax-50);

    //左右侧刷怪
    int flag = UnityEngine.Random.Range(1, 3);
    //屏幕X最大最小值
    float minLeft = _camera2D.transform.position.x - (_camera2D.screenWidth / 2f);
    // Range(1, 3) on integers returns 1 or 2, choosing the left or right edge. Example: camera x 0
    // and screenWidth 960 give minLeft -480, so a left placement lands x in -560 to -520.
    float maxRight = _camera2D.transform.position.x + (_camera2D.screenWidth / 2f);
    if (flag == 1) {
        tempPosition.x = UnityEngine.Random.Range(minLeft - 80, minLeft - 40);
    } else {
        tempPosition.x = UnityEngine.Random.Range(maxRight + 40, maxRight + 80);
    }

    this.transform.localPosition = tempPosition;
}

public void SetAttackTarget_bw()
{
	//如果是自动寻找目标，则在玩家的对象中进行寻找
    if (_battleMgr._friendList != null && _battleMgr._friendList.Count > 0)
    {
        // Picks a random entry of the battle manager's friend list as _actorPo; a null or empty
        // list leaves the target unchanged.
        int tempIndex = UnityEngine.Random.Range(0, _battleMgr._friendList.Count);
        
				int index = 0;
				foreach (ActorObjectPojo_bw data in _battleMgr._friendList.Values) {
						if (index == tempIndex) {
							_actorPo = data;
							return;
						}
						index += 1;	
				}
        
        _currentTime = Game.GainServerTimeInMills_bw();
    }

}

void SortDataListByProbability() {
    // 对列表进行排序；(最小到最大排列)
    if (_aiPoList != null) {
        // Selection sort into ascending Probability order, adding each placed row's Probability to
        // _denominator.
        int index = 0;
        MonsterAIPojo_bw valueA = null;
        for (int i = 0; i < _aiPoList.Count; i++) {
            index = i;
            valueA = _aiPoList[index];
            for (int j = i + 1; j < _aiPoList.Count; j++) {
                if (valueA.Probability > _aiPoList[j].Probability) {
                    valueA = _aiPoList[j];
                    index = j;
                }
            }
            if (index != i) {
                _aiPoList[index] = _aiPoList[i];
                _aiPoList[i] = valueA;
            }
            //计算混淆前数据的分母；
            _denominator += _aiPoList[i].Probability;
        }
    }
}

public PlayerPojo_bw Data
{
    // This property is write-only; it stores PlayerPojo and, for a non-null value, sets
    // _attackCheckTime to B_Check multiplied by 1000.
    set {
        PlayerPojo = value;
        if (value != null) {
            _attackCheckTime = PlayerPojo.B_Check * 1000;
        }
    }
}

//=======================AI====================================
private bool AIAttackCheck_bw() {
    // Throttled to once per 30 ms since _currentTime. It passes only from stand, walk or an
    // approaching attack, while the action status is outside 4 to 8 and the target is valid. On
    // success it commits to attacking by setting the literal state 2 and resetting the chain count
    // before any attack has started, so both callers follow it with PlayerAIAttack_bw.
    if (Game.GainServerTimeInMills_bw() - _currentTime >= 30) {
        if ( (_currentAiState == MonsterAIPojo_bw.BEHAVIOR_stand)
            || (_currentAiState == MonsterAIPojo_bw.BEHAVIOR_walk)
            || ((_currentAiState == MonsterAIPojo_bw.BEHAVIOR_att) && (_playerAttackState == 1))) {
            if (_actionMgr.CurrentActionStatus != 6
                    && _actionMgr.CurrentActionStatus != 7
                    && _actionMgr.CurrentActionStatus != 8
                    && _actionMgr.CurrentActionStatus != 4
                    && _actionMgr.CurrentActionStatus != 5
                    && CheckAIAttackValid_bw())
			{
                _currentTime = Game.GainServerTimeInMills_bw();


                _currentAiState = MonsterAIPojo_bw.BEHAVIOR_att;

                _playerAttackState = 2;
                _playerAttackCount = DefinedConstant.PLAYER_ATTACK_COUNT_0;
                _playerAttackCurrCount = this._playerAttackCount;

                return true;
            }
        }
    }
    return false;
}

// 定时检查p攻击目标位置
private bool AttackTargetPosCheck_bw() {
    // Returns true at most once per 100 ms while an attack is still approaching and the action
    // status is outside 4 to 8, and resets its own timer when it fires.
    if (Game.GainServerTimeInMills_bw() - _checkTargetCurrentTime >= _CheckAttackTargetPosTime
        && this._currentAiState == MonsterAIPojo_bw.BEHAVIOR_att && this._playerAttackState == 1
        && _actionMgr.CurrentActionStatus != 6
                && _actionMgr.CurrentActionStatus != 7
                && _actionMgr.CurrentActionStatus != 8
                && _actionMgr.CurrentActionStatus != 4
                && _actionMgr.CurrentActionStatus != 5) {
        _checkTargetCurrentTime = Game.GainServerTimeInMills_bw();


        
        return true;
    }

    return false;
}

public bool CheckAIAttackValid_bw() {
	// When eatBloodFlag is 0, checks the enemy's Valid, Visible and Display_bw flags; when it is
	// 1, checks only the build good's visibility. Any other flag value counts as invalid.
	if (eatBloodFlag == 0) {
		if (_actorPo != null && _actorPo.Valid && _actorPo.Visible && _actorPo.Display_bw) {
	        return true;
	    }
	}else if (eatBloodFlag == 1) {
		if (currentBuildGood != null && currentBuildGood.Visible) {
	        return true;
	    }
	}
    
    return false;
}

public void Init(int type, int id, int row, int column) {
    // Only type 1 places the actor, through InitRandomLeftOrRight_bw; other types do nothing.
    switch (type) {
        case 1:   // 正常的出现怪物
            InitRandomLeftOrRight_bw();
            break;
    }
}

/**
   注意此方法不会进行概率调整
 */
private MonsterAIPojo_bw RandomAIState_bw() {
    // Roulette selection over the sorted rows. Example: probabilities 10, 30 and 60 give a
    // denominator of 100; a draw of 35 passes the first running total of 10, falls within the
    // second total of 40, and returns the second row. Returns null when no rows are loaded or no
    // running total reaches the draw.
    if (_aiPoList != null) {
        float random_number = UnityEngine.Random.Range(0, _denominator);
        float HainScale = 0;
        for (int i = 0; i < _aiPoList.Count; i++) {
            HainScale += _aiPoList[i].Probability;
            if (random_number <= HainScale) {
                //这是命中条件，停止循环；
                return _aiPoList[i];
            }
        }
    }
    return null;
}

}
