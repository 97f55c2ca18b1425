using UnityEngine;

/// <summary>
/// The values are stored in CurrState and compared directly.
/// </summary>
public class EBeastState{
	public const int E_STAND = 1; 
	public const int E_RUN =2 ;
	public const int E_ADD_BUFFER = 3;
}

/// <summary>
/// Class: BeastMgr_bw
/// For: 跟随异兽的管理类
/// </summary>
public class BeastMgr_bw : MonoBehaviour
{
	
	#region Variable
	
	/// <summary>
	/// 目标动作管理器
	/// </summary>
	private ActionMgr_bw _TargetActionMgr;
	
	
	/// <summary>
	/// The _ action name.
	/// </summary>
	private string _ActionName = "CartoonTree/Cargo";
	
	/// <summary>
	/// The 异兽ID.
	/// </summary>
	private int _BeastId;
	
	/// <summary>
	/// The _ stand action_ NAME.
	/// </summary>
	private string _StandActionNAME = "stand";
	
	/// <summary>
	/// The _ run action_ NAME.
	/// </summary>
	private string _RunActionNAME = "run";
	
	/// <summary>
	/// 跟随距离
	/// </summary>
	private int _TargetX = 1;
	
	/// <summary>
	/// The _ curr state.
	/// </summary>
	private int _CurrState = EBeastState.E_STAND;
	
	/// <summary>
	/// 速度
	/// </summary>
	private int _BeginSpeed;
	
	/// <summary>
	/// 当前速度的方向向量
	/// </summary>
	private Vector2 _CurrDirVector = Vector2.zero;

	/// <summary>
	/// The range.
	/// </summary>
	private MoveArea_bw _moveArea;
	
	/// <summary>
	/// The curr near area.
	/// </summary>
	private NearMapArea_bw _nearArea;

	/// <summary>
	/// The action.
	/// </summary>
	private ActionMgr_bw _Action ;
	
	/// <summary>
	/// The _ add spead.
	/// </summary>
	private IntegerEncrypt_bw _AddSpead;
	
	/// <summary>
	/// The _ curr speed.
	/// </summary>
	private int _CurrSpeed;
	
	/// <summary>
	/// The _ old dir x.
	/// </summary>
	private float _OldDirX;
	
	/// <summary>
	/// The _ old dir y.
	/// </summary>
	private float _OldDirY;

	/// <summary>
	/// The _ sprite render.
	/// </summary>
	private EasyMotion2D.SpriteRenderer _SpriteRender;

	#endregion
	
	#region Properties
	
	/// <summary>
	/// Gets the action.
	/// </summary>
	/// <value>
	/// The action.
	/// </value>
	public ActionMgr_bw Action
	{
		get
		{
			if (_Action == null) 
			{
				_Action = this.GetComponent<ActionMgr_bw>();
			}
			
			return _Action;	
		}
	}
	
	/// <summary>
	/// Gets or sets the target X.
	/// </summary>
	/// <value>
	/// The target X.
	/// </value>
	private int TargetX
	{
		get{ return _TargetX;}
		set{ _TargetX = value;}
	}
	
	/// <summary>
	/// Gets or sets the add spead.
	/// </summary>
	/// <value>
	/// The add spead.
	/// </value>
	public int AddSpead
	{
		get{ return (int)_AddSpead;}
		set{ this._AddSpead = (IntegerEncrypt_bw)value;}
	}
	
	/// <summary>
	/// Gets or sets the speed of the curr.
	/// </summary>
	/// <value>
	/// The speed of the curr.
	/// </value>
	public int CurrSpeed
	{
		get{ return _CurrSpeed;}
		set{ _CurrSpeed = value;}
	}
	
	/// <summary>
	/// Gets or sets the state of the curr.
	/// </summary>
	/// <value>
	/// The state of the curr.
	/// </value>
	public int CurrState
	{
		get{ return _CurrState;}
		set{ _CurrState = value;}
	}
	
	#endregion
	
	
	#region Logic
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update (){
		// UpdateSpeed runs first because it recomputes the direction vector and speed that GetFx
		// and GetFy use.
		float _deltTime = Time.deltaTime;
		
		//更新速度
		UpdateSpeed(_deltTime);
		
		float _fx = GetFx( _deltTime, CurrSpeed);
		float _fy = GetFy( _deltTime, CurrSpeed);
		
		// If this frame's step would reach or pass the stop point, the beast snaps there and
		// stands instead of moving.
		if( CheckStop( _fx, _fy))
		{
			if( CurrState != EBeastState.E_STAND)
			{
				Stand( TargetDirection, GetStopVector());
			}
		}
		else if( JudgeBeginMove())
		{
			if( CurrState != EBeastState.E_RUN)
			{
				Move();
			}
			
			//更新位置 模拟移动
			WalkTranslate_bw( _fx, _fy);
		}
	}
	
	#endregion

	public bool JudgeBeginMove()
	{
		// The distance is truncated to an int before the comparison.
		int _distance = (int)AttackRangeHandle_bw.GetDistance_bw(GetTargetPos(), transform.position);
		// A standing beast that faces the same way as its target stays put within TargetX + 50.
		// With TargetX 80, it starts moving at a distance of 130.
		if( CurrState == EBeastState.E_STAND && JudgeTargetDirIsSame() && _distance < _TargetX + 50)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Inits the specified target g obj pojo.
	/// </summary>
	/// <param name='targetGObjPojo'>
	/// Target G obj pojo.
	/// </param>
	public void Init (GameObject targetGObjPojo, int beastId)
	{
		if (targetGObjPojo != null) 
		{
			_TargetActionMgr = targetGObjPojo.GetComponent<ActionMgr_bw>();
		}
		
		_BeastId = beastId;
		
		ExlRow_bw rowPojo = ExlDataMgr.Beast.GetRowByIndex( beastId);
		
		// int.Parse throws if a table field is not numeric.
		int _Resource = int.Parse(rowPojo.GetRowField(ExlField_Beast.Resource).ToString());
		Action.LoadCartoonTree_bw(_ActionName,_Resource, string.Empty, string.Empty, string.Empty, string.Empty, null, false, null);
		
		TargetX = int.Parse(rowPojo.GetRowField(ExlField_Beast.Target_X).ToString());
		
		AddSpead = int.Parse(rowPojo.GetRowField(ExlField_Beast.Add_Spead).ToString());
		// Runs before _BeginSpeed is read. It only places the beast at the stop point in the stand
		// animation.
		InitPost();
		
		_BeginSpeed = int.Parse(rowPojo.GetRowField(ExlField_Beast.Begin_Spead).ToString());
		
		// This also activates the game object, which starts Update.
		Visible = true;
	}
	
	/// <summary>
	/// Gets the fx.
	/// </summary>
	/// <returns>
	/// The fx.
	/// </returns>
	/// <param name='delteTime'>
	/// Delte time.
	/// </param>
	/// <param name='speed'>
	/// Speed.
	/// </param>
	public  float GetFx(float delteTime,int speed)
	{
		return _CurrDirVector.x * speed * delteTime;
	}
	
	/// <summary>
	/// Gets the fy.
	/// </summary>
	/// <returns>
	/// The fy.
	/// </returns>
	/// <param name='delteTime'>
	/// Delte time.
	/// </param>
	/// <param name='speed'>
	/// Speed.
	/// </param>
	public  float GetFy(float delteTime,int speed)
	{
		return _CurrDirVector.y * speed * delteTime;
	}
	
	
	
	/// <summary>
	/// Updates the dir.
	/// </summary>
	/// <returns>
	/// The dir.
	/// </returns>
	public bool UpdateDir()
	{
		if(JudgeBeginMove())
		{
			Vector2 _targetDir = TargetDirection;
			Vector3 _stopPos = GetStopVector();
			// Faces along x toward the stop point. A result different from the current facing is
			// reported as a turn.
			if(transform.position.x <= _stopPos.x)
			{
				_targetDir.x = 1f;
			}
			else
			{
				_targetDir.x = -1f;
			}
			bool _b = false;
			if( _targetDir.x != Action.CurrentDirection().x)
			{
				_b  = true;
			}
			// Facing is only changed while the beast is not standing.
			if( CurrState != EBeastState.E_STAND )
			{
				// While the target is in status 2 or 3 with either N0Move flag set, the beast
				// copies the target's facing instead of facing the stop point.
				if (_TargetActionMgr != null && (_TargetActionMgr.CurrentActionStatus == 3 || _TargetActionMgr.CurrentActionStatus == 2)) 
				{
					if( _TargetActionMgr._CheckWalkTranslateN0MoveX || _TargetActionMgr._CheckWalkTranslateN0MoveY)
					{
						SetDirection(TargetDirection);
						return _b;
					}
				}
				
				

                SetDirection(_targetDir);
			}
			
			return _b;
		}
		
		return false;
	}
	
	/// <summary>
	/// Judgetarget dir.
	/// </summary>
	/// <returns>
	/// The target dir.
	/// </returns>
	public bool JudgeTargetDirIsSame()
	{
		// An x of exactly zero counts as facing right on both sides.
		if(   ( TargetDirection.x >= 0f &&  Action.CurrentDirection().x >= 0f) ||
		      (TargetDirection.x < 0f &&  Action.CurrentDirection().x < 0f) )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Gets or sets the old dir x.
	/// </summary>
	/// <value>
	/// The old dir x.
	/// </value>
	public float OldDirX
	{
		get{ return _OldDirX;}
		set{ _OldDirX = value;}
	}
	
	/// <summary>
	/// Gets or sets the old dir y.
	/// </summary>
	/// <value>
	/// The old dir y.
	/// </value>
	public float OldDirY
	{
		get{ return _OldDirY;}
		set{ _OldDirY = value;}
	}
	
	
	/// <summary>
	/// Updates the speed.
	/// </summary>
	/// <param name='delteTime'>
	/// Delte time.
	/// </param>
	public void UpdateSpeed( float delteTime)
	{
		Vector3 _stopPos = GetStopVector();
		float _fx = _stopPos.x - transform.position.x;
		float _fy =  _stopPos.y - transform.position.y;
		float _fLength = Mathf.Sqrt( _fx * _fx + _fy * _fy);  		
		
		// When the beast sits on the stop point, the direction falls back to (1, 1), which is not
		// a unit vector.
		_CurrDirVector.x = _fLength == 0 ? 1f : _fx / _fLength;
		_CurrDirVector.y = _fLength == 0 ? 1f : _fy / _fLength;
		
		bool _b = UpdateDir();
		
		// Speed resets to the start speed while standing or on the frame the beast turns.
		if( CurrState == EBeastState.E_STAND || _b)
		{
			CurrSpeed = _BeginSpeed;
		}
		else if( OldDirX != Action._currentXDirection || OldDirY != Action._currentYDirection)
		{
			// Adds half of the excess over the start speed, using integer division. With a start
			// of 100 and a current 140, the new speed is 160.
			CurrSpeed += ( CurrSpeed - _BeginSpeed) / 2 ;
			OldDirX = Action._currentXDirection;
			OldDirY = Action._currentYDirection;
		}
		else
		{
			// The increment is truncated to an int. At a delta of 0.016 s and AddSpead 50 the gain
			// is 0.8, which truncates to 0.
			CurrSpeed += (int)( delteTime * AddSpead);
			
			// Once the beast is near its stop point and the target is walking the same way, it
			// matches the target's speed. CheckStop() only returns true when a target exists.
			if( CheckStop())
			{
				CurrSpeed = (int)_TargetActionMgr.Speed;
			}
		}
		
	}

	
	/// <summary>
	/// 是否站住不动了
	/// </summary>
	public bool CheckStop()
	{
		Vector3 _stopPos = GetStopVector();
		
		Vector3 _currentPos = transform.position;
	
		
		// Arrival means strictly within 5 units of the stop point on both axes.
		if(_currentPos.x < _stopPos.x + 5 && _currentPos.x > _stopPos.x - 5&& _currentPos.y < _stopPos.y + 5 && _currentPos.y > _stopPos.y - 5   )
		{
			if (_TargetActionMgr != null && (_TargetActionMgr.CurrentActionStatus == 3 || _TargetActionMgr.CurrentActionStatus == 2)) 
			{
				if( 
					(  _TargetActionMgr.CurrentDirection().x >= 0f &&  _CurrDirVector.x >= 0f) ||
					(  _TargetActionMgr.CurrentDirection().x < 0f &&  _CurrDirVector.x < 0f) )
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	public bool CheckStop( float fx, float fy)
	{
		// A zero step counts as stopped.
		if( fx == 0f && fy == 0f)
		{
			return true;
		}	
		
		// While the target is in status 2 or 3, passing the stop point never stops the beast, so
		// it keeps following.
		if (_TargetActionMgr != null && (_TargetActionMgr.CurrentActionStatus == 3 ||
			_TargetActionMgr.CurrentActionStatus == 2)) 
		{
			return false;
		}
		
		Vector3 _stopPos = GetStopVector();
		
		// Otherwise the beast stops when the step would cross the stop point on either axis.
		if( (fx > 0 && transform.position.x + fx > _stopPos.x) ||  
			(fx < 0 && transform.position.x + fx < _stopPos.x) )
		{
			return true;	
		}	
			
		if( (fy > 0 && transform.position.y + fy > _stopPos.y) ||  
			(fy < 0 && transform.position.y + fy < _stopPos.y) )
		{
			return true;	
		}
		
		return false;
	}
	
	/// <summary>
	/// Gets the stop vector.
	/// </summary>
	/// <returns>
	/// The stop vector.
	/// </returns>
	private Vector3 GetStopVector()
	{
		int _dir = 1;
			
		if( TargetDirection.x < 0)
		{
			_dir = -1;
		}
			
		Vector3 _stopPos = GetTargetPos();
		
		// The stop point is TargetX behind the target on x, relative to the target's facing. A
		// target at x 500 facing left with TargetX 80 gives 580.
		_stopPos.x -= _dir * _TargetX;
		
		
		return _stopPos;
	}
	
	
	/// <summary>
	/// 获取目标点
	/// </summary>
    /// <returns></returns>
	private Vector3 GetTargetPos()
	{
		if( _TargetActionMgr != null)
		{
			return _TargetActionMgr.gameObject.transform.position;
		}
		// Without a target, the origin is used.
		return Vector3.zero;
	}
	
	/// <summary>
	/// Sets the position.
	/// </summary>
	/// <param name='vector'>
	/// Vector.
	/// </param>
	public void SetPosition( Vector3 vector)
	{
		transform.position = vector;
	}
	
	/// <summary>
	/// Sets the direction.
	/// </summary>
	/// <param name='vector'>
	/// Vector.
	/// </param>
	public void SetDirection( Vector2 vector)
	{
		Action.SetDirection_bw(vector.x, vector.y);
	}
	
	/// <summary>
	/// Updates the depth.
	/// </summary>
	public void UpdateDepth()
	{
		// Depth starts from the integer y position and stays that way if the map cannot be found.
		this.SpriteRender.depth = (int)transform.position.y;
		if( _moveArea == null || _nearArea == null)
		{
			// The "NearMap" lookup repeats on every call until both components are cached.
			GameObject _nearGObj = GameObject.Find("NearMap");
			if( _nearGObj == null)
			{
				Debug.LogError("no map load");
				return ;
			}
			
			if(_moveArea == null)
			{
				_moveArea = _nearGObj.GetComponent<MoveArea_bw>();
			}
			if( _nearArea == null)
			{
				_nearArea = _nearGObj.GetComponent<NearMapArea_bw>();
			}
		}
		
		if( SpriteRender != null && _nearArea != null && _moveArea != null)
		{
			// Depth is capped at the move area's TopMax before the near-map adjustment.
			SpriteRender.depth =  _nearArea.UpdateNearDepth( SpriteRender.depth < _moveArea.TopMax ? SpriteRender.depth : _moveArea.TopMax);
		}
		
	}
	
	
	/// <summary>
	/// 获取目标的方向
	/// </summary>
    /// <returns>
	/// The direction.
	/// </returns>
	public Vector2 TargetDirection
	{
		get
		{
			// y is always 1. x is -1 only when the target faces left, and 1 when there is no
			// target.
			Vector2 _temp = Vector2.zero;
			
			_temp.x = 1;
			_temp.y = 1;
			
			if( _TargetActionMgr != null)
			{
			
				if( _TargetActionMgr.CurrentDirection().x < 0  )
				{
					_temp.x = -1;
				}
			
			}
			
			return _temp;
		}
	}
	
	/// <summary>
	/// Move this instance.
	/// </summary>
	private void Move()
	{
		if( CurrState != EBeastState.E_RUN)
		{
			Action.PlayActionAnimation_bw(_RunActionNAME, null, null);
			CurrState = EBeastState.E_RUN;
		}
	}
	
	private Vector3 WalkTranslate_bw( float fx, float fy)
	{
		// A NaN step leaves the position unchanged.
		if( float.IsNaN(fx) || float.IsNaN(fy))
		{
			return transform.position;
		}
		
		transform.Translate(fx, fy, 0);
		
		
		
		this.UpdateDepth();
	
		return transform.position;
	}
	
	public void InitPost()
	{
		// Places the beast at the stop point, standing and facing the same way as the target.
		Stand( TargetDirection, GetStopVector());
	}
	
	private void Stand(Vector2 vdir, Vector3 vPos)
	{
		Action.PlayActionAnimation_bw(_StandActionNAME, null, null);
		
		SetDirection( vdir);
		transform.position = vPos;
		
		this.UpdateDepth();
		
		CurrState = EBeastState.E_STAND;
	}
	
	/// <summary>
	/// Gets the sprite render.
	/// </summary>
	/// <value>
	/// The sprite render.
	/// </value>
	private EasyMotion2D.SpriteRenderer SpriteRender
	{
		get{ return Action.SpriteRender;}
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BeastMgr_bw"/> is visible.
	/// </summary>
	/// <value>
	/// <c>true</c> if visible; otherwise, <c>false</c>.
	/// </value>
	public bool Visible
	{
		get{ return SpriteRender.visible;}
		set{
				// Hiding also deactivates the object, so Update stops until it is made visible
				// again.
				SpriteRender.visible = value;
				gameObject.SetActive( value);
			}
	}
	
	public void DestoryAll()
	{
		if( _Action != null)
		{
			_Action.DestoryAll_bw();
		} 
	}
}
