/*
 * On enable, copies the billboard manager's text into the label and then calls
 * Game.NoBoardDisplay.
 */
using UnityEngine;

public class BillboardUI : MonoBehaviour {
	 
 	public UILabel _text;
	 
	
	private void OnEnable() { 
		
		SetText(Singleton<Game>.Instance.BillboardMgr.text);
		Game.NoBoardDisplay();
		
	}
	
	private void OnDisable() 
	{ 
		
	}
	
	
	public void SetText(string txt)
	{
		if(_text.text != txt)
			_text.text = txt;
	}
}
