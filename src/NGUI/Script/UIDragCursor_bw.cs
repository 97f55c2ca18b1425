/*
 * Keeps a sprite pinned to the mouse pointer as a drag cursor, controlled through static methods
 * that act on the instance last registered in _Self. Awake registers the instance and hides it.
 * Set shows it with an atlas and sprite, and after that each Update moves it to the pointer while
 * an atlas is assigned. All static methods do nothing while _Self is null.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
[AddComponentMenu("NGUI/Examples/UIDragCursor_bw")]
public class UIDragCursor_bw : MonoBehaviour
{
	private string _CurSpriteName;
	private UISprite _CurSprite;
	private Transform _CurTrans;
	
	
	public Camera _Camera;
	
	/// <summary>
	/// Set by Awake and cleared by OnDestroy.
	/// </summary>
	private static UIDragCursor_bw _Self;
	
	
	public static void UpdatePowerSprite_bw( string spriteName )
	{
		if( _Self != null )
		{
			Transform te = _Self.transform;
			
			for( int i = 0; i < te.childCount; i++ )
			{
				Transform te2 = te.GetChild( i );
				if( te2.name == "ShenLi" )
				{
					// A null name hides the ShenLi child, and the name is still assigned
					// afterwards.
					if( spriteName == null )						
						te2.gameObject.SetActive( false );
					te2.GetComponent<UISprite>().spriteName = spriteName;
				}
			}
		}
	}
	
	public static void UpdateAnim_bw( string animPre, int ColorSeq, int speed )
	{
		if( _Self != null )
		{
			UISpriteAnimationEX_bw ani = _Self._CurSprite.gameObject.GetComponentInChildren<UISpriteAnimationEX_bw>();
			if( ani != null )
			{
				ani.SetAnim_bw( animPre, ColorSeq, speed );
			}
		}
	}
	
	public static void SetClear()
	{
		if( _Self != null )
		{
			UISpriteAnimationEX_bw ani = _Self._CurSprite.gameObject.GetComponent<UISpriteAnimationEX_bw>();
			if( ani != null )
			{
				ani.Clear_bw();
			}
		}
	}
	
	public static void SetLock()
	{
		if( _Self != null )
		{
			UISpriteAnimationEX_bw ani = _Self._CurSprite.gameObject.GetComponent<UISpriteAnimationEX_bw>();
			if( ani != null )
			{
				ani.Lock_bw();
			}
		}
	}

	public static string GetSliderSpriteName_bw()
	{
		if( _Self != null )
		{
			return _Self._CurSprite.spriteName;
		}
		return null;
	}
	
	
	/// <summary>
	/// Set the specified atlas and sprite name.
	/// </summary>
	
	static public void Set (UIAtlas atlas, string sprite)
	{
		if (_Self != null)
		{
			_Self.gameObject.SetActiveRecursively(true);

			_Self._CurSprite.atlas = atlas;
			_Self._CurSprite.spriteName = sprite;
			_Self._CurSprite.MakePixelPerfect();
			// Positions the cursor at once instead of waiting for the next Update.
			_Self.Update();
		}
	}
	
	static public void SelfActive_Bw()
	{
		if (_Self != null)
		{
			_Self.gameObject.SetActiveRecursively(true);
		}
	}
	
	static public void SelfUnActive_bw()
	{
		if (_Self != null)
		{
			_Self.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update ()
	{
		if (_CurSprite.atlas != null)
		{
			Vector3 pos = Input.mousePosition;

			if (_Camera != null)
			{
				// Pixels become 0..1 viewport coordinates: (960, 540) on a 1920x1080 screen gives
				// (0.5, 0.5), and positions off screen clamp to the edges.
				pos.x = Mathf.Clamp01(pos.x / Screen.width);
				pos.y = Mathf.Clamp01(pos.y / Screen.height);

				// 转换为项目世界坐标
				_CurTrans.position = _Camera.ViewportToWorldPoint(pos);

				// 正交视图
				if (_Camera.isOrthoGraphic)
				{
					_CurTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(_CurTrans.localPosition, _CurTrans.localScale);
				}		
			}
			else
			{
				// Without a camera the position is measured from the screen centre, so (960, 540)
				// on 1920x1080 becomes (0, 0).
				pos.x -= Screen.width * 0.5f;
				pos.y -= Screen.height * 0.5f;
				_CurTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(pos, _CurTrans.localScale);
			}
			// Local z is forced to 0 after either conversion.
			_CurTrans.localPosition = new Vector3(_CurTrans.localPosition.x, _CurTrans.localPosition.y, 0);
		}
	}

	void OnDestroy ()
	{
		_Self = null;
	}

	void Awake ()
	{
		_Self = this;
		_CurTrans = transform;
		_CurSprite = GetComponentInChildren<UISprite>() as UISprite;
		_CurSpriteName = _CurSprite.spriteName;	
		_CurSprite.depth = 100;
		if (_Camera == null)
			_Camera = NGUITools.FindCameraForLayer(gameObject.layer);

		// The cursor starts hidden until Set or SelfActive_Bw shows it.
		SelfUnActive_bw();
	}
}
