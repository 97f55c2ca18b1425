/*
 * Runs a two-step payment picker. Fill with uiType 0 lists each distinct pay type from the offers.
 * Clicking a type row reaches SelctPayType, which stores the type and calls Fill again with uiType
 * 1 to list that type's distinct prices in numeric order. Clicking a price reaches SelectPayMoney.
 * It stores the matching offer's payId in the static ckPayItemid, then either pays at once or
 * opens the card-entry form. For the card-entry case, PhoneCardInputConfirm later sends the
 * entered card number and password.
 */
using UnityEngine;
using System.Collections.Generic;

public class PayMoneyUIII : MonoBehaviour {
	public UILabel _label;
	public GameObject _PayMoneyParent;
	public GameObject _PaymentList;
	public GameObject _PhoneCardInput;
	/// <summary>
	/// Offers last passed to Fill. SelctPayType refills the list from it and SelectPayMoney
	/// searches it, so it stays null until Fill runs.
	/// </summary>
	private List<CKPayPo> ckPayPoList = null;
	/// <summary>
	/// Type key chosen in the first step. It is null until a type row is clicked, and while it is
	/// null a uiType 1 fill lists nothing.
	/// </summary>
	private string payType;

	/// <summary>
	/// Static so the card-entry step can send the offer id chosen in SelectPayMoney. It keeps the
	/// last chosen id until another price is picked.
	/// </summary>
	public static string ckPayItemid = null;
	

	/// <summary>
	/// Each time the panel is shown, the card-entry form starts hidden, even if it was left open.
	/// </summary>
	void OnEnable () {
		if (_PhoneCardInput != null) {
			_PhoneCardInput.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Old rows are always cleared first. uiType 0 collects distinct pay types in first-seen order,
	/// and uiType 1 collects distinct prices of the current payType. Any other uiType builds no
	/// rows.
	/// </summary>
	public void Fill(List<CKPayPo> args,int uiType){
		NGUITools.RemoveChildImmediate(_PayMoneyParent.transform);
		ckPayPoList = args;		
		List<string> ls = new List<string>();
		foreach(CKPayPo po in ckPayPoList){
			if (uiType == 0) {
				if (!ls.Contains (po.type)) {
					ls.Add (po.type);
				}
			} else if (uiType == 1) {
				if(payType!=null){
					if(po.type == payType){
						if(!ls.Contains(po.price)){
							ls.Add(po.price);
						}
					}
				}
			}
		}

		if (uiType == 1) {
			// Sorts by numeric value, so 30 comes before 100, whereas text order would put 100
			// first. Each price must parse as an int, or the sort throws.
			ls.Sort (CompareFunc);
		}
		
		int itemn = 1;
		foreach (string item in ls) {
			GameObject go = NGUITools.AddChild (_PayMoneyParent, _PaymentList);
			UIDragObject ui = go.GetComponent<UIDragObject> ();
			// Dragging any row moves the whole list container.
			ui.target = _PayMoneyParent.transform;

			UIButtonMessage uibt = go.GetComponent<UIButtonMessage> ();
			// Clicks send the method named below to this component, with the row as argument; that
			// is how rows reach SelctPayType or SelectPayMoney.
			uibt.target = this.gameObject;
			go.name = "PayItemC" + itemn;
			PaymentList itemai = go.GetComponent<PaymentList> ();
			if (uiType == 0) {
				_label.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_9464);
				// Known keys get a display name, and every key after the first two is also flagged
				// as a card payment. An unknown key gets no name text but still carries its key.
				if (item.Equals ("union_pay_welvalin_buyu")) {
					itemai._PayName.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_9461);
				} else if (item.Equals ("alipay-mobile")) {
					itemai._PayName.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_9462);
				} else if (item.Equals ("easyown")) {
					itemai._PayName.text = "移动话费卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("cucard")) {
					itemai._PayName.text = "联通话费卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("ctcard")) {
					itemai._PayName.text = "电信话费卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("jiuyou")) {
					itemai._PayName.text = "久游卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("junnet")) {
					itemai._PayName.text = "骏网卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("netease")) {
					itemai._PayName.text = "网易卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("qqcard")) {
					itemai._PayName.text = "Q币卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("sndacard")) {
					itemai._PayName.text = "盛大卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("sohu")) {
					itemai._PayName.text = "搜狐卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("tianhong")) {
					itemai._PayName.text = "天宏卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("tianxia")) {
					itemai._PayName.text = "天下一卡通";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("wanmei")) {
					itemai._PayName.text = "完美卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("zhengtu")) {
					itemai._PayName.text = "征途卡";
					itemai.isPhoneCard = true;
				} else if (item.Equals ("zongyou")) {
					itemai._PayName.text = "纵游卡";
					itemai.isPhoneCard = true;
				}
				// SelctPayType reads this key back from the clicked row.
				itemai.payType = item;
				uibt.functionName = "SelctPayType";
			}else if(uiType==1){
				_label.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_9465);
				itemai._PayName.text = item + ExlDataMgr.GetText (GCGameText_bw.GC_Text_9463);
				// The raw price string is kept so SelectPayMoney can match it exactly against the
				// offer's price.
				itemai.payNum = item;
				uibt.functionName = "SelectPayMoney";
			}
			itemn ++;
		}
		// Lays the new rows out in grid order.
		_PayMoneyParent.GetComponent<UIGrid> ().Reposition ();

	}

	/// <summary>
	/// Second step: remember the type, then rebuild the same list as price rows for it.
	/// </summary>
	void SelctPayType(GameObject obj){
		PaymentList itemset = obj.GetComponent<PaymentList> ();
		payType = itemset.payType;
		Fill (ckPayPoList,1);
	}

	/// <summary>
	/// Takes the first offer whose price and type both match. Card-type keys open the card-entry
	/// form and wait for PhoneCardInputConfirm. Any other type is paid at once with the price
	/// parsed as an int.
	/// </summary>
	void SelectPayMoney(GameObject obj){
		Debug.Log ("SelectPayMoney...................");
		// The loading indicator opens before the lookup, including when no offer matches or the
		// list is null.
		LittleLoading.Open(2);
		PaymentList itemset = obj.GetComponent<PaymentList> ();
		if (ckPayPoList != null) {
			foreach (CKPayPo po in ckPayPoList) {
				if (po.price == itemset.payNum && payType == po.type) {
					bool isCard = false;
					// Uses the same key set that Fill flags as card payments; the row's
					// isPhoneCard field is not read here.
					if (payType.Equals ("easyown")) {
						isCard = true;
					} else if (payType.Equals ("cucard")) {
						isCard = true;
					} else if (payType.Equals ("ctcard")) {
						isCard = true;
					} else if (payType.Equals ("jiuyou")) {
						isCard = true;
					} else if (payType.Equals ("junnet")) {
						isCard = true;
					} else if (payType.Equals ("netease")) {
						isCard = true;
					} else if (payType.Equals ("qqcard")) {
						isCard = true;
					} else if (payType.Equals ("sndacard")) {
						isCard = true;
					} else if (payType.Equals ("sohu")) {
						isCard = true;
					} else if (payType.Equals ("tianhong")) {
						isCard = true;
					} else if (payType.Equals ("tianxia")) {
						isCard = true;
					} else if (payType.Equals ("wanmei")) {
						isCard = true;
					} else if (payType.Equals ("zhengtu")) {
						isCard = true;
					} else if (payType.Equals ("zongyou")) {
						isCard = true;
					}
					ckPayItemid = po.payId;
					if (isCard) {
						_PhoneCardInput.SetActive (true);
					} else {
						int money = int.Parse(po.price);
						Singleton<PluginMgr>.Instance.CKgsCommunicate (money);
					}
					// When type and price pairs repeat, only the first matching offer is used.
					break;
				}
			}
		}else{
			Debug.Log("ckPayPoList is null-----------------......");
		}

	}


	/// <summary>
	/// Needs SelectPayMoney to have set ckPayItemid first. An empty card number or password stops
	/// before any payment, and a message appears only when an object named Main exists.
	/// </summary>
	void PhoneCardInputConfirm(GameObject obj){
		PhoneCardInput itemset = _PhoneCardInput.GetComponent<PhoneCardInput> ();
		string phoneNum = itemset.PhoneNumLab.text;
		if(string.IsNullOrEmpty(phoneNum)){
			MessageBox mb = new MessageBox();
			GameObject con = null;
			if(GameObject.Find("Main")!=null){
				con = GameObject.Find("Main");
				mb.ShowSingleBtn("卡号不能为空",con,delegate(){});
			}
			return;
		}
		string cardPassword = itemset.PhonePasswordLab.text;
		if(string.IsNullOrEmpty(cardPassword)){
			MessageBox mb = new MessageBox();
			GameObject con = null;
			if(GameObject.Find("Main")!=null){
				con = GameObject.Find("Main");
				mb.ShowSingleBtn("密码不能为空",con,delegate(){});
			}
			return;
		}


		// The Platform setting is sent as a string alongside the offer id and the entered card
		// number and password.
		int multi_id = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
		Singleton<PluginMgr>.Instance.PayByAccount (ckPayItemid, multi_id.ToString(), phoneNum, cardPassword);
	}

	/// <summary>
	/// Plain numeric comparison; int.Parse throws on a price that is not an integer.
	/// </summary>
	static int CompareFunc(string a,string b){
		Debug.Log ("CompareFunc");
		int ai = int.Parse (a);
		int bi = int.Parse (b);
		if (ai < bi) {
			return -1;
		} else if (ai > bi) {
			return 1;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Hides the card form without touching its fields.
	/// </summary>
	void ClosePhoneCardPanel(){
		_PhoneCardInput.SetActive (false);
	}


}
