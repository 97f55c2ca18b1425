/*
 * A round on-screen attack button drawn with immediate-mode GUI. transform.position x and y are
 * used as fractions of the screen. Each Update ticks the cooldown down and scans the touches for
 * one inside the button. It then sets Press while held and Down only on the first held frame, and
 * both are cleared when no touch hits. OnGUI fades a pulse effect in while pressed and out when
 * released, then draws the icon, a cooldown overlay and the back texture, in that order. Callers
 * start cooldowns through SetCoolDown_bw or SetPublicCoolDown_bw and gate input with Enable.
 */
using UnityEngine;

public class AttackBtn_bw : MonoBehaviour {
	
	/// <summary>
	/// 攻击按钮上次是否被按下
	/// </summary>
	protected bool _bePressed;
	
	/// <summary>
	/// 攻击按钮当前是否被按下
	/// </summary>
	protected bool _beBtnDown;
	
	//普攻技能使用公共cd
	public float _currentNormalAttackTime;
	
	protected float _currentEffectTime;
	
	public Material _coolDownMat;
	
	//是否要显示
	public bool _ifDisplay = true;
	
	//UI贴图
    protected Texture _skillIconTx2D;
	//Normal 按钮贴图
	public Texture _backTx2D;
	//Normal 按钮特效
	public Texture _effectTx2D;
	
	//按钮当前冷却时间
	protected float _currentCoolDownTime = 0f;

	protected float _totalCoolDownTime = 0f;
	
	//按钮使能状态
	protected bool _enable = true;
	
	//是否开启特殊普攻连击按钮特效
	public float _normalAttackBtnEffectTime =  3f;
	public float _btnMaxScale = 1f;
	public float _btnMinScale = 1f;
	
	//普攻逐帧检测时间
	public float _normalAttackCheckTime =  0.2f;
	
	void Update()
	{
		// This is called before the enable check, so the cooldown keeps counting down even while
		// the button is disabled.
		bool _coolDown = IfCoolDown_bw(); 
		
		if( _enable)
		{
            int _touchCount = Input.touchCount;
            int i = 0;
			bool _normalAttack_NeedCheck = false;
			
            while (i < _touchCount)
            {
                Touch _touch = Input.GetTouch(i);
				
                if (!_coolDown && (PressCheck_bw(_touch.position)))
                {
					//是否上次按下过
						if (!_bePressed)
						{
                        // Down is true only on the frame the press starts. On later held frames it
                        // is false while Press stays true.
                        _beBtnDown = true;
						}
						else
						{
							_beBtnDown = false;
						}
						
                        _bePressed = true;
                        // The break leaves i below the touch count, which is what keeps the press
                        // state from being cleared below.
                        break;
				}	
				i++;
			}
			
			_currentNormalAttackTime+= Time.deltaTime;
			
			// Reaching the end of the loop means no touch hit the button this frame, or input was
			// blocked by cooldown, so both press flags reset.
			if( i == _touchCount || ( _normalAttack_NeedCheck && _currentNormalAttackTime >=  _normalAttackCheckTime)	 )
			{
				_bePressed = false;
				_beBtnDown = false;
			}
		}
   }
		
    bool PressCheck_bw(Vector3 p)
    {
		
			float temx = this.transform.position.x * Screen.width;
			float temy = this.transform.position.y * Screen.height;
			
			float x = p.x-temx;
            float y = p.y-temy;
			
			// The hit test is a circle whose squared radius is half-width times half-height,
			// scaled for the UI. For example, a 128×128 back texture at scale 1 gives 64 × 64 =
			// 4096, which is a 64-pixel radius around the button centre.
			float Width = _backTx2D.width / 2 * CameraSetupMgr_bw._uiRootScale;
			float Heigth = _backTx2D.height / 2 * CameraSetupMgr_bw._uiRootScale;
			
            float rt = x * x + y * y;
            float rt1 = Width * Heigth;

            //判断触点有没有在圆圈范围内
            return rt < rt1;	
    }
	
	protected bool IfCoolDown_bw()
	{
		if( _currentCoolDownTime <= 0f)
			return false;
		
		_currentCoolDownTime -= Time.deltaTime;
			
        if (_currentCoolDownTime < 0f)
        {
			_currentCoolDownTime =0f;
        }
        return true;
	}
	
    void OnGUI()
    {
		
			
   	  float guiOffsetX = this.transform.position.x * Screen.width ;
	  // GUI coordinates start at the top left, so the y value is flipped from the screen-fraction
	  // position.
	  float guiOffsetY = Screen.height- this.transform.position.y * Screen.height;

		if(_normalAttackBtnEffectTime > 0f)
		{
			// The effect timer rises while the button is held and falls after release, clamped to
			// 0 through _normalAttackBtnEffectTime. With a time of 3, holding for 1.5 s gives
			// alpha 0.5.
			if( _bePressed)
			{
				if( _currentEffectTime < _normalAttackBtnEffectTime)
				{
					_currentEffectTime+= Time.deltaTime;
					
					if(_currentEffectTime > _normalAttackBtnEffectTime)
					{
						_currentEffectTime = _normalAttackBtnEffectTime;
					}
				}
			}
			else
			{
				if( _currentEffectTime > 0f)
				{
					_currentEffectTime -= Time.deltaTime;
					
					if( _currentEffectTime < 0f)
					{
						_currentEffectTime = 0f;
					}
				}
			}
			
			if( _currentEffectTime > 0f)
			{
				
			float _guiActionValue =  Mathf.Lerp( 0f, 1f, ( _currentEffectTime/ _normalAttackBtnEffectTime));
			
			Color _guiMatrixOld = UnityEngine.GUI.color;
				_guiMatrixOld.a = _guiActionValue;
				GUI.color = _guiMatrixOld;
			
			float fscale = 	Mathf.Lerp(_btnMaxScale, _btnMinScale, ( _currentEffectTime/ _normalAttackBtnEffectTime));
			
			Matrix4x4 _guiMatrix = UnityEngine.GUI.matrix;
			
				GUTextureHandler_bw.ScaleTx2DDraw_bw( _effectTx2D, guiOffsetX, guiOffsetY,(int)_effectTx2D.width/2, (int)_effectTx2D.height/2, fscale);
			
				// The matrix saved before the scaled draw is restored, and alpha is reset to 1, so
				// the later draws are not scaled or faded.
				UnityEngine.GUI.matrix = _guiMatrix;
			
				_guiMatrixOld.a = 1f;
				GUI.color = _guiMatrixOld;
			
			}
		}
       
		if( _skillIconTx2D != null)
		{
           GUTextureHandler_bw.Tx2DDraw_bw( guiOffsetX,guiOffsetY, _skillIconTx2D);
		}
			
		
		if( _currentCoolDownTime > 0f)
		{
			// The overlay value is the fraction of the cooldown that has passed. For example, with
			// a total of 2 and 0.5 remaining, it is 0.75.
			float _guiActionValue =  Mathf.Lerp( 1f, 0f, ( _currentCoolDownTime/ _totalCoolDownTime));
			if( _guiActionValue > 0f && _skillIconTx2D != null)
			{
                
				GUTextureHandler_bw.MatTx2DDraw_bw( _coolDownMat, this.transform.position.x, this.transform.position.y, _skillIconTx2D.width , _skillIconTx2D.height, _guiActionValue );
			}
		}
		
		// The back texture is drawn last, so it sits on top of the icon and the overlay.
		GUTextureHandler_bw.Tx2DDraw_bw(guiOffsetX, guiOffsetY, _backTx2D);
    }
	
	public void SetCoolDown_bw( float t)
	{
		_currentCoolDownTime = t;
		_totalCoolDownTime = t;
	}
	 
	public void SetPublicCoolDown_bw( float t)
	{
		// A public cooldown never shortens or replaces one that is already running, whereas
		// SetCoolDown_bw always overwrites it.
		if( _currentCoolDownTime > 0f)
		 {
			 return ;
		 }
		 _currentCoolDownTime = t;
			
		_totalCoolDownTime = t;
	}
	
	public void SetMainTexture_bw( string txName)
	{
		if(!string.IsNullOrEmpty(txName) )
		{
			_skillIconTx2D = Resources.Load("Textures/UI/Skill/" +txName) as Texture;
		}
	}
	
	public void DestoryAll_bw( )
	{
		_coolDownMat = null;
		_skillIconTx2D= null;
		_backTx2D= null;
		_effectTx2D= null;
		
		Destroy(gameObject);
	}

	public bool Enable{ 
		get{ return _enable;} 
		set{
		if( value != _enable)
		{
			// Disabling clears both press flags, so Press and Down do not stay stuck while input
			// is ignored.
			if( value == false)
			{
				_beBtnDown = false;
				_bePressed = false;
			}
			
			_enable = value;
		}
		}}

	public bool Press{
		get{ return _bePressed;}} 
	
	//当前按钮上次输入状态 //是否是按下这一帧
	public bool Down{
		get{ return _beBtnDown;}}
	
	public float CurrentCoolDownTime{
		get{ return _currentCoolDownTime;}
		set{_currentCoolDownTime = value;}}
}
