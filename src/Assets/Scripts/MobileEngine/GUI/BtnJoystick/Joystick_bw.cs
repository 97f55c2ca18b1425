/*
 * A virtual joystick drawn with immediate-mode GUI, centred at a screen-fraction position. Each
 * Update resets Force to 0, picks the touch nearest the centre and, if it lies within the scaled
 * range, stores its squared pixel distance as Force and its normalized offset as Position.
 * Position keeps its last direction when nothing is in range. OnGUI draws the back, a top texture
 * rotated toward Position, and a centre texture.
 */
using UnityEngine;

public class Joystick_bw : MonoBehaviour {

	/// <summary>
	/// 与控制控件相交的父对象
	/// </summary>
	private EasyMotion2D.SpriteRenderer _spriteRender;

	
	//触摸点搜索范围
	public float _range =100f;
	private float _currentRange;
	
	//方向摇杆贴图
    public Texture _topJoystickTx2D;
	public Texture _centerJoystickTx2D;
	public Texture _backJoystickTx2D;
	
	//触点移动力度
	private float _force;
	
	//触点移动方向
	private Vector2 _position = Vector2.zero;
	
	//是否推动摇杆
	public bool Working = true;
	
	//计算触点距离
	private float  GetPointDistance_bw( float fx, float fy)
	{
		float temx = this.transform.position.x * Screen.width;
		float temy = this.transform.position.y * Screen.height;
		
		fx = fx - temx;
        fy = fy - temy;

        float len = fx * fx + fy * fy;
        return len;
	}
	
	
	public void DestoryAll_bw( )
	{
		Resources.UnloadAsset(_topJoystickTx2D);
		Resources.UnloadAsset(_centerJoystickTx2D);
		Resources.UnloadAsset(_backJoystickTx2D);
		
		_topJoystickTx2D= null;
		_centerJoystickTx2D = null;
		_backJoystickTx2D= null;
		
		Destroy(gameObject);
	}
	
	//摇杆更新方向和力度
	void Update()
	{
		_force = 0;
		
		if (Input.touchCount > 0)
		{
			Touch    touch = Input.GetTouch( 0);
            // Distances are compared squared, which keeps the same order as true distances without
            // a square root.
            float min = GetPointDistance_bw(touch.position.x, touch.position.y);
			
            //判断那点离摇杆最近
            for (int i = 1; i < Input.touchCount; i++)
            {
                Touch _touch = Input.GetTouch(i);
                float rt1 = GetPointDistance_bw(_touch.position.x, _touch.position.y);
                if (min > rt1)
                {
                    min = rt1;
                    touch = _touch;
                }
            }

            //以触点距离圆心的位置参数作为摇杆的方向和力度

            if (RangeCheck_bw(touch.position.x,touch.position.y))
            {
				Vector2 _tempPos=	touch.position - new Vector2(this.transform.position.x * Screen.width,this.transform.position.y * Screen.height);
				
				// Force is the squared pixel distance, not the plain distance. A touch 30 px from
				// the centre gives 900.
				_force = _tempPos.sqrMagnitude;
                
                _position.x = _tempPos.x;
                _position.y = _tempPos.y;
                _position.Normalize();
            }
		}
	}
	
    void OnGUI()
    {
		
		if(Working == true)
		{
				
		
			int temx = (int)(this.transform.position.x * Screen.width);
			// The y value is flipped because GUI coordinates grow downward from the top of the
			// screen.
			int temy =Screen.height- (int)(this.transform.position.y * Screen.height);
			GUTextureHandler_bw.Tx2DDraw_bw(temx,temy,_backJoystickTx2D);
			

			// The y value is negated to match the downward GUI axis before the rotation angle is
			// computed.
			GUTextureHandler_bw.RotateTx2DDraw_bw( _topJoystickTx2D,
												   temx,
												   temy,
											       _topJoystickTx2D.width/2,
												   _topJoystickTx2D.height/2,
												   GetAngleByPoint_bw( _position.x, -_position.y));
			
			
			GUTextureHandler_bw.Tx2DDraw_bw(temx,temy,_centerJoystickTx2D);
		}
    }
	
	void Start( )
	{
		
		_currentRange = _range * CameraSetupMgr_bw._uiRootScale;
		// The range is scaled once here, and the default direction is straight up until a touch
		// sets another.
		_position.y = 1;
	}
	
	float GetAngleByPoint_bw( float x, float y)
	{

		Vector2 _dir = new Vector2( x,  y);
		_dir.Normalize();
		
		float _cosValue = Vector2.Dot( _dir, new Vector2(1f, 0f));
		
		// Acos gives 0 to 180 degrees, and 90 is then added. For example, Position (0,1) is passed
		// as (0,-1): acos 0 = 90, plus 90 gives 180, and y < 0 turns it into 0. Position (1,0)
		// gives 90.
		float _ruid = Mathf.Acos(_cosValue);
		float _jiaodu = (_ruid*360) / (2* Mathf.PI);
		
		_jiaodu +=90f;
		
		if(_dir.y< 0 )
			_jiaodu= 180f - _jiaodu; 
		
		return _jiaodu;
	}
	
	bool RangeCheck_bw(float x, float y)
	{
		
		if(GetPointDistance_bw(x, y) < _currentRange * _currentRange)
		{
			return true;
		}
		return false;
	}
	

	public float Force
	{
		get{return _force;}
	}
	
	public Vector2 Position
	{
		get{return _position;}
	}
}
