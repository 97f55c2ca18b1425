/*
 * Handles recharging. The pay button uses the integer "Platform" setting to pick one of three
 * routes: a plugin SDK call, a plugin request for a product list, or the amount panel, whose
 * confirm handler sends the typed amount. The string handlers parse JSON or "code:message" text,
 * log it, and update the UI: a message box under Tishi, the loading overlay, or the product list
 * filled into PayMoneyUI. Awake hides the panel, the product list and its phone-card input first,
 * and Payresultcallback hides them again after most outcomes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One product entry built by onPaymentResultSucc. All four fields keep the raw JSON strings, so
/// price is text, not a number.
/// </summary>
public class CKPayPo  
{
	public string payId;
	/// <summary>
	/// Holds the enclosing billingInfo group's title, not the product's own title.
	/// </summary>
	public string name;
	public string price;
	public string type;
}
public class PayControl : MonoBehaviour {

	/// <summary>
	/// 面板
	/// </summary>
	public GameObject PayPanel;

    //钱框
    public UILabel PayMoney;
	public PayMoneyUIII PayMoneyUI;
	private static MessageBox.OnOK gm;

    /// <summary>
    /// Parent for the result message boxes. When it is null no box is shown, and a PAY_FAIL in
    /// Payresultcallback then goes on to hide the panels.
    /// </summary>
    public GameObject Tishi;

	// Use this for initialization
    void Awake()
    {
        // These start hidden until OnPayBtnClick or onPaymentResultSucc activates them.
        PayPanel.SetActive(false);
		PayMoneyUI.gameObject.SetActive(false);
		PayMoneyUI._PhoneCardInput.gameObject.SetActive (false);

    }

	void Start()
    {
    }

    void gsCommunicateCallback(string msg)
    {
        UnityEngine.Debug.Log("gsCommunicateCallback......:" + msg);
        msg = msg.Replace("\"\"", string.Empty);
        byte[] contentu1 = System.Text.Encoding.UTF8.GetBytes(msg);
        msg = System.Text.Encoding.UTF8.GetString(contentu1);
        JSONObject jsobj = JSONConvert.DeserializeObject(msg);
        string error = jsobj["error"].ToString();

        // An error of "true", or an error of "false" with data "less", both lead to PayNoAccount
        // with PayMoneyUIII.ckPayItemid and the platform as text. Nothing is sent when that id is
        // null or empty, and any other error value is ignored.
        if (error == "true")
        {
            int Platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            if (!string.IsNullOrEmpty(PayMoneyUIII.ckPayItemid))
				Singleton<PluginMgr>.Instance.PayNoAccount(PayMoneyUIII.ckPayItemid, Platform.ToString());
        }
        else if (error == "false")
        {
            string data = jsobj["data"].ToString();
            if (data == "less")
            {
                int Platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
				if (!string.IsNullOrEmpty(PayMoneyUIII.ckPayItemid))
					Singleton<PluginMgr>.Instance.PayNoAccount(PayMoneyUIII.ckPayItemid, Platform.ToString());
            }
            else if (data == "success")
            {
                if (Tishi != null)
                {
                    MessageBox ms = new MessageBox();
                    ms.ShowSingleBtn("虚拟货币支付成功！", Tishi);
                }
            }
        }
    }

    void Payresultcallback(string msg)
    {
        UnityEngine.Debug.Log("Payresultcallback:" + msg);
        msg = msg.Replace("\"\"", string.Empty);
        byte[] contentu1 = System.Text.Encoding.UTF8.GetBytes(msg);
        msg = System.Text.Encoding.UTF8.GetString(contentu1);
        JSONObject jsobj = JSONConvert.DeserializeObject(msg);
        // Compared with Equals against four fixed codes. An unrecognised code skips every branch
        // and goes straight to hiding the panels.
        string payresult = jsobj["payresult"].ToString();

        if (payresult.Equals("PAY_SUCCESS"))
        {
            UnityEngine.Debug.Log("CK PAY_SUCCESS:");
        }

        else if (payresult.Equals("PAY_FAIL"))
        {
            UnityEngine.Debug.Log("CK PAY_FAIL:");
            MessageBox ms       = new MessageBox();
            if (Tishi != null)
            {
                ms.ShowSingleBtn("充值失败！", Tishi);
                // Returning here leaves the pay panel and product list as they are. A PAY_FAIL
                // with no Tishi continues to the hiding below.
                return;
            }
        } 
        else if (payresult.Equals("PAY_UNKNOWN"))
        {
            UnityEngine.Debug.Log("CK PAY_UNKNOWN:");
        }

        else if (payresult.Equals("PAY_CANCELED"))
        {
            UnityEngine.Debug.Log("CK PAY_CANCELED:");
        }

		PayPanel.SetActive (false);
		PayMoneyUI.gameObject.SetActive(false);
		PayMoneyUI._PhoneCardInput.gameObject.SetActive (false);
    }


	private void AZGetOrderCallBack(string bSuc)
	{
		// bSuc is read as "code:message". Only code "0" shows a box, with the text between the
		// first and second colon, so "0:Order failed" shows "Order failed". The loading overlay
		// closes whatever the code.
		if(bSuc.Split(':')[0] == "0")
		{
			MessageBox ms = new MessageBox();
			ms.ShowSingleBtn(bSuc.Split(':')[1], gameObject, delegate { return; });
		}
		LittleLoading.Close();
	}
	
	private void onPaymentResultFail(string msg)
	{
		UnityEngine.Debug.Log("onPaymentResultFail:" + msg);
		LittleLoading.Close();
	}
	
	private void onPaymentResultSucc(string msg)
	{
		UnityEngine.Debug.Log("onPaymentResultSucc:" + msg);
		LittleLoading.Close();
		
		msg = msg.Replace("\"\"", string.Empty);
		byte[] contentu1 = System.Text.Encoding.UTF8.GetBytes(msg);                
		msg = System.Text.Encoding.UTF8.GetString(contentu1); 
		
		JSONObject jsobj = JSONConvert.DeserializeObject(msg);
		// billingInfo is an array of groups, each holding a product array, and the products are
		// flattened into one list tagged with the group's title and type. Two groups of three and
		// two products give five entries, in group order.
		JSONArray j_array1 = jsobj["billingInfo"] as JSONArray;
		List<CKPayPo> payList = new List<CKPayPo>();
		for(int i = 0; i < j_array1.Count; ++i)
		{
			JSONObject j_obj1 = j_array1[i] as JSONObject;
			JSONArray j_array2 = j_obj1["product"] as JSONArray;
			string title = j_obj1["title"].ToString();
			string desc = j_obj1["desc"].ToString();
			string type = j_obj1["type"].ToString();
			// promo_mode, token and promo_token must be integer strings. Otherwise Convert.ToInt32
			// throws and the list is never shown.
			int promo_mode = System.Convert.ToInt32(j_obj1["promo_mode"].ToString());
			for(int j = 0; j < j_array2.Count; ++j)
			{
				JSONObject j_obj2 = j_array2[j] as JSONObject;
				string id = j_obj2["id"].ToString();
				string unit = j_obj2["unit"].ToString();
				string _title = j_obj2["title"].ToString();
				string _desc = j_obj2["desc"].ToString();
				string promo_token = j_obj2["promo_token"].ToString();
				string currency = j_obj2["currency"].ToString();
				string price = j_obj2["price"].ToString();
				int token = System.Convert.ToInt32(j_obj2["token"].ToString());
				int _promo_token = System.Convert.ToInt32(j_obj2["promo_token"].ToString());
				CKPayPo po = new CKPayPo();
				po.payId = id;
				po.name = title;
				po.price = price;
				po.type = type;
				payList.Add(po);
			}
		}
		PayMoneyUI.gameObject.SetActive (true);
		PayMoneyUI.Fill(payList, 0);
	}

    //充值按钮回调
    public void OnPayBtnClick()
    {
        // Platforms 0, 5, 6 and 8 open the amount panel with a cleared input and finish in
        // OnConfirmPay. Platforms 1 to 4 go straight to a plugin SDK call. Platforms 7 and 10 to
        // 13 request a product list behind a loading overlay. Any other value does nothing.
        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        if (platform == 0)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
        else if (platform == 1)
        {
            Singleton<PluginMgr>.Instance.UCSDKPay(Game.ClientRoleInfo.role_id.ToString(), Game.ClientRoleInfo.role_name);
        }
        else if (platform == 2)
        {
            Singleton<PluginMgr>.Instance.QiHoo360SDKPay(Game.ClientRoleInfo.role_id.ToString(), Game.ClientRoleInfo.role_name, 0);
        }
        else if (platform == 3)
        {
            Singleton<PluginMgr>.Instance.DuoKuSDKPay();
        }
        else if (platform == 4)
        {
            Singleton<PluginMgr>.Instance.DJSDKPay();
        }
        else if (platform == 5)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
        else if (platform == 6)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
        else if (platform == 7 || platform == 10 || platform == 11 || platform==12 || platform == 13)
        {
            // onPaymentResultSucc, onPaymentResultFail and AZGetOrderCallBack are the handlers in
            // this class that close this overlay.
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.CKGetPayList();
        }
        else if (platform == 8)
        {
            PayPanel.SetActive(true);
            PayMoney.text = string.Empty;
        }
    }   

    // 充值确定回调
    void OnConfirmPay()
    {
        // The panel closes before validation, so it is gone even when the amount is rejected.
        PayPanel.SetActive(false);

        int money = -1000000;
        // TryParse overwrites the start value, with 0 on failure. "abc" fails and "-5" is
        // negative, and both show prompt text 3412; "0" passes and is sent on.
        if (int.TryParse(PayMoney.text, out money))
        {
            if (money < 0)
            {
                string text = ExlDataMgr.GetText(3412);
                Game.MonitorPromptCenter_bw(0, text, 2);
                return;
            }
            // Only platforms 2, 5, 6 and 8 use the amount. On other platforms the panel closes and
            // nothing is sent.
            int Platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            if (Platform == 2)
            {
                Singleton<PluginMgr>.Instance.QiHoo360SDKPay(Game.ClientRoleInfo.role_id.ToString(), Game.ClientRoleInfo.role_name, money);
            }
            else if (Platform == 5)
            {
                LittleLoading.Open(10f);
                // The amount is stored in Game._payMoney before GetPayOrder, which takes no amount
                // argument.
                Game._payMoney = money;
                GameSendMsg.GetPayOrder();
            }
            else if (Platform == 6)
            {
                Singleton<PluginMgr>.Instance.WDJSDKPay(money);
            }
            else if (Platform == 8)
            {
                LittleLoading.Open(10f);
                Singleton<PluginMgr>.Instance.AZPay(money.ToString());
            }
        }
        else
        {
            string text = ExlDataMgr.GetText(3412);
            Game.MonitorPromptCenter_bw(0, text, 2);
        }
    }

    // 关闭充值面板
    void ClosePayPanel()
    {
        PayPanel.SetActive(false);
    }
}
