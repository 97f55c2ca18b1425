/*
 * Closes a popup when a new touch lands outside its background. Update reacts only on the frame
 * the touch count rises from zero, and In tests that touch against a rectangle centred on moveobj
 * and sized from the background's scale. Hide deactivates hide_object and moves it under
 * MainUIPanel.
 */
using System;

using UnityEngine;

public class CloseAwardkuang : MonoBehaviour
{
	
	public GameObject backgroud;
	public Camera ui_camera;
	public Transform ui_root;
	public Transform moveobj;
	public GameObject hide_object;
	private Transform MainUIPanel;
		

	void Awake()
	{
		GameObject obj =  GameObject.Find("UI Root (2D)");
		if(obj != null)
		{
			MainUIPanel = transform;
			UIMainMgr_bw m_t =  obj.GetComponentInChildren<UIMainMgr_bw>();
			ui_camera = m_t._MainCamera;
			ui_root = m_t._UIRoot.transform;
		}
	}
	
	void Start ()
	{
				
	}
	Vector3 WH
	{
		get
		{
			return backgroud.transform.localScale;
		}
	}
    [System.NonSerialized]
    public int _OldTouchNum;
	/// <summary>
	/// Converts a local-scale size into screen pixels. It is scaled by the root, projected as a
	/// point, and offset by half the screen so it measures from screen centre.
	/// </summary>
	Vector3 scaleLocalScale(Vector3 scale)
	{
		scale = ui_camera.WorldToScreenPoint(scale * ui_root.localScale.x);
		scale.x -= Screen.width / 2f;
		scale.y -= Screen.height / 2f;
		return scale;
	}		
	
	bool In(float x, float y)
	{
		Vector3 bgwh = scaleLocalScale(WH);
		Vector3 MJ = ui_camera.WorldToScreenPoint(moveobj.position);
		return x >= (MJ.x - bgwh.x / 2) && x < (MJ.x + bgwh.x / 2) && y >= (MJ.y - bgwh.y / 2) && y < (MJ.y + bgwh.y / 2);
	}
	public void Hide()
	{
		if(MainUIPanel == null)
		{
			GameObject panel =  GameObject.Find("MainUIPanel");
			if(panel != null)
			{
				MainUIPanel = panel.transform;
			}
		}
        if (MainUIPanel == null)
        {
            hide_object.SetActiveRecursively(false);
        }
        else
        {
            hide_object.SetActiveRecursively(false);
            if (MainUIPanel != null)
            {
                hide_object.transform.parent = MainUIPanel;
            }
        }
	}
	
	
	void Update ()
	{
		
		if(Input.touchCount > 0
								&& _OldTouchNum == 0)
		{
			Vector2 pos = Input.GetTouch(0).position;
			
			if(!In(pos.x, pos.y))
			{
				Hide();
			}
		}
		_OldTouchNum = Input.touchCount;
	}

	
}
