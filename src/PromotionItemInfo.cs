/*
 * Shows one discounted mall item. InitData derives the sale price, currency icon and availability
 * text from a StructMallActivityItem. ClickBuyItem asks for confirmation before sending a buy
 * request for the stored itemId. Every enabled item receives the BuyActivityMall event, so
 * ShowTips acts only when the id matches its own.
 */
using UnityEngine;
using socket_struct;
public class PromotionItemInfo : MonoBehaviour {

	public UILabel oldPrice;
	
	public UILabel newPrice;

	public UILabel sellInfoLbl;

	public UISprite oldSellType;

	public UISprite newSellType;

	public ItemPlus_bw itemPlus;

	public UIImageButton buyBtn;

	public UISprite redLine;

	public UISprite sellTag;

	public GameObject TipsGO;

	private int itemId;
	private int roleBuyCount;
	private int totalCount;
	private int saleHours;
	private double salePromotion;

	private int spendType;
	private int realSellPrice;

	/// <summary>
	/// Subscribed only while enabled and removed in OnDisable, so hidden items show no tip.
	/// </summary>
	void OnEnable(){
		Singleton<Game>.Instance.BuyActivityMall += ShowTips;
	}
	
	void OnDisable(){
		Singleton<Game>.Instance.BuyActivityMall -= ShowTips;
	}

	void ShowTips(int Id)
	{
		if (itemId != Id) {
			return;
		}
		TextTip.Add ("PrefabN/UI/TextTip", TipsGO, ExlDataMgr.GetText (GCGameText_bw.GC_Text_9132).ToString(), Color.green, new Vector3 (0, 20, 0));
	}

	public void InitData(StructMallActivityItem itemInfo){

		itemId = itemInfo.itemId;
		roleBuyCount = itemInfo.roleBuyTimes;
		totalCount = itemInfo.saleCount;
		// sale is in units of 1/10000. For example, 8000 gives 0.8, so a price of 99 becomes
		// ceiling(79.2) = 80.
		salePromotion = itemInfo.sale * 1.0 / 10000;
		saleHours = Game.MallActivityMgr.GetMallActivityEndTime(itemInfo);

		ClientItem itemClient = new ClientItem ();
		itemClient.InitData_bw (itemId);

		itemPlus.SetItem_bw (itemClient);

		oldPrice.text = itemClient.GetItemExpend_bw() + "";

		realSellPrice = int.Parse (System.Math.Ceiling (itemClient.GetItemExpend_bw () * salePromotion).ToString());
	
		// A discount that rounds back up to the old price counts as none: price 5 at 9000 gives
		// ceiling(4.5) = 5. In that case the new price shows a placeholder and the strike line is
		// hidden.
		if (itemClient.GetItemExpend_bw () == realSellPrice) {

			newPrice.text = "----";
			redLine.enabled = false;
			sellTag.spriteName = "ui_texture_71";

		} else {

			newPrice.text = realSellPrice + "";
			redLine.enabled = true;
			sellTag.spriteName = "ui_texture_34";

		}

		// Reset on each call because the slot is reused and an earlier item may have disabled it.
		buyBtn.enable = true;

		spendType = itemClient.GetCostType ();
		
		// Only cost types 1 and 6 change the icons; any other type keeps what the slot showed
		// before.
		if (spendType == 1) {

			oldSellType.spriteName = "zuanshia";
			oldSellType.gameObject.transform.localScale = new Vector3(22,31,1);
			oldSellType.gameObject.transform.localPosition = new Vector3(0,-100,0);

			newSellType.spriteName = "zuanshia"; 
			newSellType.gameObject.transform.localScale = new Vector3(22,31,1);
			newSellType.gameObject.transform.localPosition = new Vector3(0,-130,0);

		} else if (spendType == 6) {

			oldSellType.spriteName = "ui_texture_68";
			oldSellType.gameObject.transform.localScale = new Vector3(38,33,1);
			oldSellType.gameObject.transform.localPosition = new Vector3(0,-95,0);

			newSellType.spriteName = "ui_texture_68"; 
			newSellType.gameObject.transform.localScale = new Vector3(38,33,1);
			newSellType.gameObject.transform.localPosition = new Vector3(0,-125,0);

		} 

		// -1 means unlimited for both counts. Stock or personal limit below 1, or negative hours,
		// marks the item unavailable and disables buying.
		if ((totalCount != -1 && totalCount < 1) || (roleBuyCount != -1 && roleBuyCount < 1) || (saleHours < 0)) {

			sellInfoLbl.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_3626);

			buyBtn.enable = false;

		} else if (totalCount > 0) {

			sellInfoLbl.text = string.Format (ExlDataMgr.GetText (GCGameText_bw.GC_Text_3622), totalCount);

		} else if (roleBuyCount > 0) {

			sellInfoLbl.text = string.Format (ExlDataMgr.GetText (GCGameText_bw.GC_Text_3623), roleBuyCount);

		} else if (saleHours > 0) {

			int days = saleHours / 24;

			int hours = saleHours % 24;
			
			sellInfoLbl.text = string.Format (ExlDataMgr.GetText (GCGameText_bw.GC_Text_3621), days, hours);
		}else if(saleHours == 0){
			sellInfoLbl.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3625);
		}

	}

	/// <summary>
	/// Only cost types 1 and 6 open a confirmation, and the request is sent only from its confirm
	/// callback. The price in the message is newPrice's current text.
	/// </summary>
	void ClickBuyItem(){

		GameObject GameHallUI = GameObject.Find("GameHallUI(Clone)");

		if (spendType == 1) {   

			MessageBox mb = new MessageBox();
			
			mb.Show (string.Format(ExlDataMgr.GetText (GCGameText_bw.GC_Text_9138),newPrice.text),GameHallUI,delegate(){

				GameSendMsg.SendBuyActivityItems(itemId);

			},null);

		} 

		if (spendType == 6) {
	
			MessageBox mb = new MessageBox();
			
			mb.Show (string.Format(ExlDataMgr.GetText (GCGameText_bw.GC_Text_9015),newPrice.text),GameHallUI,delegate(){

				GameSendMsg.SendBuyActivityItems(itemId);

			},null);

		}
	}

}
