/*
 * Fills a fixed set of item slots with the promotion list, once when enabled and again whenever
 * InitMallActivity fires. Each active slot's PromotionItemInfo renders one item. Nothing happens
 * while hasPromotionActy is false.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;
public class PromotionUI : MonoBehaviour {

	public UIPanel itemPanel;

	public UIPanel infoLabelPanel;

	public GameObject[] itemInfoList;
	
	public UILabel infoLabel;

	public UILabel activityLastLabel;
	
	void OnEnable(){
		Game.MallActivityMgr.InitMallActivity += RefreshItemList;
		InitData ();
	}


	void OnDisable(){
		Game.MallActivityMgr.InitMallActivity -= RefreshItemList;
	}

	public void InitData(){

		if (!Game.MallActivityMgr.hasPromotionActy) {
			return;
		}

		// Both times must have at least three '-'-separated parts; the second and third are shown
		// as month and day.
		string beginMonth = Game.MallActivityMgr.activityBeginTime.Split('-')[1];

		string beginDay = Game.MallActivityMgr.activityBeginTime.Split('-')[2];

		string endMonth = Game.MallActivityMgr.activityEndTime.Split('-')[1];

		string endDay = Game.MallActivityMgr.activityEndTime.Split('-')[2];

		activityLastLabel.text = string.Format (ExlDataMgr.GetText (GCGameText_bw.GC_Text_3627), beginMonth, beginDay, endMonth, endDay);

		// All slots are hidden first, so an empty list leaves none visible. Items beyond the slot
		// count are dropped.
		int i = 0;
		foreach (GameObject itemInfo in itemInfoList) {
			itemInfo.SetActive (false);
		}


		List<StructMallActivityItem> itemList = Game.MallActivityMgr.GetPromotionItemList ();
	
		if (itemList.Count <= 0) {
		
			return;
		}
		
		foreach (StructMallActivityItem item in itemList) {

			if (i >= itemInfoList.Length) {
				break;
			}
			
			itemInfoList[i].SetActive(true);

			PromotionItemInfo ItemInfo = itemInfoList[i].GetComponent<PromotionItemInfo>();

			ItemInfo.InitData(item);

			i++;
		}

		Game.NoBoardDisplay ();
	}

	/// <summary>
	/// Unlike InitData, this hides slots only after filling, from index i onward. An empty list
	/// returns early and leaves the previous slots as they were.
	/// </summary>
	public void RefreshItemList(List<StructMallActivityItem> itemList){

		if (!Game.MallActivityMgr.hasPromotionActy) {
			return;
		}

		int i = 0;

		if (itemList.Count <= 0) {
			
			return;
		}
		
		foreach (StructMallActivityItem item in itemList) {
			
			if (i >= itemInfoList.Length) {
				break;
			}
			
			itemInfoList[i].SetActive(true);
			
			PromotionItemInfo ItemInfo = itemInfoList[i].GetComponent<PromotionItemInfo>();
			
			ItemInfo.InitData(item);
			
			i++;
		}

		if (i < itemInfoList.Length) {

			for(int j = 0;j < itemInfoList.Length;j ++){

				if ( j >= i ) {

					itemInfoList[j].SetActive (false);
				}
			}
		}

		Game.NoBoardDisplay ();
	}
	
}
