/*
 * Shows BillBoardBtn only while the billboard manager holds non-empty text. It rechecks on enable
 * and on every UpdateBillBoardInfo event, and unsubscribes when disabled.
 */
using UnityEngine;
using System;

public class BillboardDisplay : MonoBehaviour {
	
	public GameObject BillBoardBtn;
	
	private void OnEnable() { 
		BillBoardBtn.SetActive(false);
		RefreshBtn();
		 
		Singleton<Game>.Instance.BillboardMgr.UpdateBillBoardInfo += RefreshBtn;		
		
	}
	
	private void OnDisable() 
	{ 
		Singleton<Game>.Instance.BillboardMgr.UpdateBillBoardInfo -= RefreshBtn;
	}
	
	private void RefreshBtn()
	{
		string text = Singleton<Game>.Instance.BillboardMgr.text;
		if(!System.String.IsNullOrEmpty(text))
		{
			BillBoardBtn.SetActive(true);		
		}else{
			BillBoardBtn.SetActive(false);
		}
	}
	
}
