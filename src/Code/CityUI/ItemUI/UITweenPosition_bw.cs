/*
 * Slides this object between set local positions using TweenPosition. It shows the object before
 * entering, and after leaving it sets the object's active state to _MovedActive. The tween finds
 * its finish callbacks by the name strings given to callWhenFinished, so OutSceneHandler and
 * EnterSceneHandler must keep those names. Each write to Visible also reapplies Skip_bw to every
 * server item in the "SelectServerlist" object.
 */
using UnityEngine;

public class UITweenPosition : MonoBehaviour
{
    public delegate void DHandler_bw();
	public DHandler_bw _OutSceneHandler = null;
	public DHandler_bw _EnterSceneEndHandler = null;
	public DHandler_bw _EnterSceneHandler=null;
	
	public Vector3 _RightTo=Vector3.zero;
	public Vector3 _LeftTo=Vector3.zero;
	public Vector3 _EnterTo=Vector3.zero;
	public float _MoveDuration=1.0f;
	public bool  _MovedActive=false;
	
	public bool Visible
    {
        get { return this.gameObject.active; }
        set
        {
            this.gameObject.SetActive( value );
			
			// The server list is looked up on every set, and each entry of _SeList must carry
			// ServerItemUI_bw. Each entry is passed its own QufuId.
			GameObject go=GameObject.Find("SelectServerlist");
			
			if(go!=null)
			{
				SelectServerUI_bw sui= go.GetComponent<SelectServerUI_bw>();
				
				for(int i=0;i<sui._SeList.Length;i++)
				{
					int id = sui._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;	
					
			    	sui._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(id);
				}
			}
        }
    }
	
	
	private void OutSceneHandler()
	{
		// Only writing on a real change avoids running the setter's server-list pass again for
		// nothing.
		if(Visible!=_MovedActive)
		{
			Visible=_MovedActive;
		}
		
		if(_OutSceneHandler!=null)
		{
			_OutSceneHandler();
		}
	}
	
	public void OutSceneRight()
	{
		TweenPosition tp =TweenPosition.Begin(this.gameObject,_MoveDuration,_RightTo);
		// This string must match the handler's method name. A rename silently stops the finish
		// callback.
		tp.callWhenFinished="OutSceneHandler";
		
	}
	
	public void OutSceneLeft()
	{
		TweenPosition tp =TweenPosition.Begin(this.gameObject,_MoveDuration,_LeftTo);
		
		tp.callWhenFinished="OutSceneHandler";
	}
	
	
	public void EnterSceneHandler()
	{
		//当停靠完成后回调
		if(_EnterSceneEndHandler!=null)
		{
			_EnterSceneEndHandler();
		}
	}
	
	public void EnterScene()
	{
		// The object is activated before the tween starts so that the tween can run on it.
		Visible=true;
		TweenPosition tp =TweenPosition.Begin(this.gameObject,_MoveDuration,_EnterTo);
		tp.callWhenFinished="EnterSceneHandler";
		//当开始停靠时回调
		if(_EnterSceneHandler!=null)
		{
			_EnterSceneHandler();
		}
	}
}
