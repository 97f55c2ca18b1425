/*
 * Lamp panel controller. Start hides the effect and requests all lamp data. OnEnable sets texts,
 * disables both buttons and subscribes to Game.Lamp's exp, money and cooldown events, which then
 * drive the display. Update counts the cooldown down as hh:mm:ss and brings back the call-friend
 * button once it reaches zero. The button handlers send the claim, wish and call-friend requests.
 */
using UnityEngine;
using socket_struct;

public class UILampMain : MonoBehaviour {
	
	public GameObject m_AchieveBtn;
	public GameObject m_VowBtn;
	
	public UILabel m_gold;
	public UILabel m_getGoldTxt;
	public UILabel m_infoTxt;
	public UILabel m_title;
	public UILampExp m_lampExp;
	
	public UILabel m_timeData;
	public UILabel m_cdTxt;
	
	public GameObject m_Effect;
	
	public GameObject m_callFriend;
	
	/// <summary>
	/// A value of zero or below means no cooldown, so Update shows call-friend and hides the timer.
	/// </summary>
	private float timeCount = -1;
	
	private float N_TIMES = 60F;
	
	private int N_MONEYRATE = 1000;
	
	// Use this for initialization
	void Start () {
		UISpriteAnimation uISpriteAnimation = m_Effect.GetComponentInChildren<UISpriteAnimation>();
		// The flag is turned off and the effect stays hidden until sendVow shows it.
		uISpriteAnimation.m_IsPlayEndDestory = false;
		m_Effect.SetActiveRecursively(false);
		GameSendMsg.SendLampGetAllData();
	}
	
	void OnEnable()
	{
		try
		{
			m_getGoldTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9019);
			m_title.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9020);
			m_infoTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9016);
			m_cdTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9022);
		
			m_VowBtn.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9018);
			m_AchieveBtn.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3030);
			m_callFriend.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9017);
		}catch(System.Exception){}
		
		
		
		m_VowBtn.GetComponent<UIImageButton>().enable = false;
		m_AchieveBtn.GetComponent<UIImageButton>().enable = false;
		m_gold.text = "0";
		
		m_cdTxt.gameObject.SetActiveRecursively(false);
		m_timeData.gameObject.SetActiveRecursively(false);
		m_timeData.text = string.Empty;
		
		Game.Lamp.UpdateLampExp += OnLampExpRefresh;
		Game.Lamp.AchieveMoney += OnRefreshMoney;
		Game.Lamp.LampLeftTime += OnLeftCDTime;
	}
	
	void OnDisable()
	{
		Game.Lamp.UpdateLampExp -= OnLampExpRefresh;
		Game.Lamp.AchieveMoney -= OnRefreshMoney;
		Game.Lamp.LampLeftTime -= OnLeftCDTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (timeCount <= 0)
		{
			if (!m_callFriend.activeSelf)
			{
				m_callFriend.SetActiveRecursively(true);
			}
			
			m_cdTxt.gameObject.SetActiveRecursively(false);
			m_timeData.gameObject.SetActiveRecursively(false);
			return;
		}
		timeCount -= Time.deltaTime;
		
		FormatTime(timeCount);
	}
	
	void initData()
	{
		
	}
	
	void FormatTime(float data)
	{
		// Rounds up, so 0.2 shows 00:00:01. For 3725.4: 3726 gives 06 seconds, 3726/60 % 60 = 2
		// minutes and 1 hour, so "01:02:06". Hours above 99 print three digits.
		int val = Mathf.CeilToInt(data);
		
		string secStr = (val % 60).ToString();
		secStr = secStr.Length == 2 ? secStr : "0" + secStr;
		
		string minStr = (val / 60 % 60).ToString();
		minStr = minStr.Length == 2 ? minStr : "0" + minStr;
		
		string hourStr = (val / 3600).ToString();
		hourStr = hourStr.Length == 2 ? hourStr : "0" + hourStr;
		
		m_timeData.text = hourStr + ":" + minStr + ":" + secStr;
	}
	
	/////////////////////////////////////////////////////////////////////
	public void sendAchieve()
	{
		// 发包
		OnRefreshMoney(0);
		GameSendMsg.SendLampAchieveMoney();
	}
	
	public void sendVow()
	{
		//发包
		m_Effect.SetActiveRecursively(true);
		GameSendMsg.SendLampWish();
	}
	
	public void sendCallFriend()
	{
		if (m_callFriend != null)
		{
			GameSendMsg.SendLampCallFriendWish(0);
		}
	}
	
	/// <summary>
	/// Expects "exp;threshold:flag,..." with at most three pairs, since a fourth would overrun
	/// explist. A pair counts when exp has reached its threshold and its flag is below 1. For
	/// example, "35;10:1,30:0,60:0" gives count 1, and the vow button is enabled only when count
	/// &gt; 0.
	/// </summary>
	public void OnLampExpRefresh(string data)
	{
		string[] strlist = data.Split(';');
		int exp = int.Parse (strlist[0]);
		int count = 0;
		string[] achieveList = strlist[1].Split(',');
		int[] explist = new int[3] {10,30,60};
		int loop = 0;
		foreach(string s in achieveList)
		{
			string[] arean = s.Split(':');
			explist[loop] = int.Parse(arean[0]);
			if (int.Parse(arean[1]) < 1 && exp >= explist[loop])
			{
				count++;
			}
			loop++;
		}
		bool enabled = count > 0 ? true : false;
		m_lampExp.RefreshData(explist, exp, count);
		
		m_VowBtn.GetComponent<UIImageButton>().enable = enabled;
	}
	
	public void OnRefreshMoney(int money)
	{
		m_gold.text = money.ToString();
		if (money == 0)
		{
			m_AchieveBtn.GetComponent<UIImageButton>().enable = false;
		}
		else
		{
			m_AchieveBtn.GetComponent<UIImageButton>().enable = true;
		}
	}
	
	/// <summary>
	/// A positive time gets 10 extra seconds on the countdown. The timer replaces the call-friend
	/// button only if that button is active at this moment.
	/// </summary>
	public void OnLeftCDTime(float time)
	{
		if (time > 0)
		{
			timeCount = time + 10;
		}
		else
		{
			timeCount = 0;
		}
		
		if(m_callFriend.activeSelf)
		{
			m_callFriend.SetActiveRecursively(false);
			m_cdTxt.gameObject.SetActiveRecursively(true);
			m_timeData.gameObject.SetActiveRecursively(true);
		}
	}
}
