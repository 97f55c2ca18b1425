/*
 * Main trade union panel. It fills in name, level, leader, experience, member count and notice
 * from Game.TradeUnionMgr and the union base table, and enables buttons according to the player's
 * duty. While enabled it listens for notice changes, accepted applications, invites, kicks and
 * quits to keep the notice and member count current. Its buttons open child popups for duties,
 * notice editing and the other unions list, with confirmed quits sent to the server. The notice
 * popup reports back through ModifyLeagueNotice.
 */
using UnityEngine;

public class LeagueInfoUI : MonoBehaviour {
	public UILabel					m_TitleLabel		= null;
	
	public UIButtonText				m_InfoBtn			= null;

	public UIButtonText				m_MemBtn			= null;
	
	public UIButtonText				m_ActBtn			= null;
	
	public UIButtonText				m_CheckBtn			= null;
	
	public UIButtonText				m_LogBtn			= null;

	public UILabel					m_LeagueName		= null;
	
	public UILabel					m_LeagueLevel		= null;
	
	public UILabel					m_LeagueLeader		= null;
	
	public UILabel					m_LeagueExp			= null;
	
	public UILabel					m_LeagueRank		= null;
	
	public UILabel					m_LeagueMem			= null;
	
	public UILabel					m_NoticeInfo		= null;
	
	public UILabel					m_LeagueNotice		= null;
	
	public UIButtonText				m_DonateBtn			= null;
	
	public UIButtonText				m_DutyBtn			= null;
	
	public UIButtonText				m_EnterBtn			= null;
	
	public UIButtonText				m_ExitBtn			= null;
	
	public UIButtonText				m_LeagueListBtn		= null;
	
	public UIButtonText				m_NoticeBtn			= null;
	
	public GameObject				m_DutyInfoPrefab	= null;
	
	public GameObject				m_NoticePrefab		= null;
	
	public GameObject				m_LeagueListPrefab	= null;

	/// <summary>
	/// The five listeners are attached even when the player has no union or the level row is
	/// missing. In those cases the early exit leaves the labels and button states as they were.
	/// </summary>
	void OnEnable()
	{
		Game.TradeUnionMgr.TradeUnionUpdateNotice	+= UpdateTradeUnionNotice;
		Game.TradeUnionMgr.TradeUnionAffirmApply	+= UpdateTradeUnionMemNum;
        Game.TradeUnionMgr.TradeUnionInviteSuccess  +=  UpdateTradeUnionMemNum;
		Game.TradeUnionMgr.TradeUnionKickSuccess	+= QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess    += QuitTradeUnion;
			
		if(Game.TradeUnionMgr.Id > 0)
		{
			// The base table row is indexed by union level and supplies the experience cap and
			// member cap for that level.
			ExlRow_bw row = ExlDataMgr.TradeUnionBase.GetRowByIndex(Game.TradeUnionMgr.level);
			if (row == null)
			{
				return;
			}

			m_LeagueName.text		= string.Format("{0}:[ffffff]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215), Game.TradeUnionMgr.name);
			m_LeagueLevel.text		= string.Format("{0}:[ffffff]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027), Game.TradeUnionMgr.level);
			m_LeagueLeader.text		= string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3206),Game.TradeUnionMgr.leaderName);
			// The {1:d} and {2:d} formats need integer values. With exp 120 and a cap of 500, the
			// numbers read 120 in green and 500 in white.
			m_LeagueExp.text		= string.Format("{0}:[00ff00]{1:d}[-] / [ffffff]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003),
			                                              Game.TradeUnionMgr.exp, row.GetRowField(ExlField_TradeUnionBase.experience));
			m_LeagueRank.text		= string.Format("{0}:[ffffff]{1}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_4030), Game.TradeUnionMgr.level);
			m_LeagueMem.text		= string.Format("{0}:[00ff00]{1:d}[-] / [ffffff]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245),
			                                              Game.TradeUnionMgr.memNum, row.GetRowField(ExlField_TradeUnionBase.memberSnum));
			m_LeagueNotice.text		= Game.TradeUnionMgr.notice;

			// Buttons are only refreshed when the union data was filled in.
			RefreshButtonState();
		}
	}
	
	void OnDisable()
	{
		Game.TradeUnionMgr.TradeUnionUpdateNotice	-= UpdateTradeUnionNotice;
		Game.TradeUnionMgr.TradeUnionAffirmApply	-= UpdateTradeUnionMemNum;
        Game.TradeUnionMgr.TradeUnionInviteSuccess  -=  UpdateTradeUnionMemNum;
		Game.TradeUnionMgr.TradeUnionKickSuccess	-= QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess    -= QuitTradeUnion;
	}
	
	// Use this for initialization
	void Start () 	
	{
		m_TitleLabel.text 		= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3200);

		m_InfoBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3201));

		m_MemBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3202));
		
		m_ActBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3203));
		
		m_CheckBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3204));
		
		m_LogBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3205));
		
		m_NoticeInfo.text		= string.Format("{0} :", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3207));

		m_DonateBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3209));
		
		m_DutyBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3208));
		
		m_EnterBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3213));
		
		m_ExitBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3210));
		
		m_LeagueListBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3212));
		
		m_NoticeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3211));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Duty, donate and enter are always disabled here, and exit is disabled only for the chairman.
	/// </summary>
	void RefreshButtonState()
	{
		m_DutyBtn.GetComponentInChildren<UIImageButton>().enable		= false;
		m_DonateBtn.GetComponentInChildren<UIImageButton>().enable		= false;
		m_EnterBtn.GetComponentInChildren<UIImageButton>().enable		= false;
		
		if(Game.TradeUnionMgr.Duty != (int)NetCmdEnum.NET_UNION_CHAIRMAN)
		{
			m_ExitBtn.GetComponentInChildren<UIImageButton>().enable		= true;
		}else{
			m_ExitBtn.GetComponentInChildren<UIImageButton>().enable		= false;
		}
		
		// A duty other than chairman, vice chairman or official falls back to the member column.
		int nDuty;
		if(Game.TradeUnionMgr.Duty == (int)NetCmdEnum.NET_UNION_CHAIRMAN)
		{
			nDuty = ExlField_TradeUnionDuty.ChairmanRight;
		}else if(Game.TradeUnionMgr.Duty == (int)NetCmdEnum.NET_UNION_VICE_CHAIRMAN)
		{
			nDuty = ExlField_TradeUnionDuty.VicechairmanRight;
		}else if(Game.TradeUnionMgr.Duty == (int)NetCmdEnum.NET_UNION_OFFCIAL)
		{
			nDuty = ExlField_TradeUnionDuty.OfficalRight;
		}else{
			nDuty = ExlField_TradeUnionDuty.MemberRight;
		}
		
		// Permission for the notice button is read from row index 4 of the duty table, in the
		// column chosen above. int.Parse throws if that field is not integer text.
		ExlRow_bw row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(4);
		int value = int.Parse(row.GetRowField(nDuty).ToString());
		if(value > 0)
		{
			m_NoticeBtn.GetComponentInChildren<UIImageButton>().enable		= true;
		}else{
			m_NoticeBtn.GetComponentInChildren<UIImageButton>().enable		= false;
		}
	}
	
	/// <summary>
	/// Raised with the new notice text, which replaces the label directly.
	/// </summary>
	void UpdateTradeUnionNotice(string notice)
	{
		m_LeagueNotice.text = notice;
	}
	
	/// <summary>
	/// Rebuilds the member label with the same format as OnEnable, reading the cap for the current
	/// level through GetFieldByRowAndNum.
	/// </summary>
	void UpdateTradeUnionMemNum()
	{
		m_LeagueMem.text		= string.Format("{0}:[00ff00]{1:d}[-] / [ffffff]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245),
		                                              Game.TradeUnionMgr.memNum, 
		                                              (int)ExlDataMgr.TradeUnionBase.GetFieldByRowAndNum(Game.TradeUnionMgr.level, ExlField_TradeUnionBase.memberSnum));
	}
	
	/// <summary>
	/// Shared by kick and quit events. When the role id is the local player's own, the label is
	/// left untouched; otherwise the member count is redrawn.
	/// </summary>
	void QuitTradeUnion(long roleId)
	{
		if (roleId != Game.ClientRoleInfo.role_id)
		{
			m_LeagueMem.text		= string.Format("{0}:[00ff00]{1:d}[-] / [ffffff]{2:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3245),
			                                              Game.TradeUnionMgr.memNum, 
			                                              (int)ExlDataMgr.TradeUnionBase.GetFieldByRowAndNum(Game.TradeUnionMgr.level, ExlField_TradeUnionBase.memberSnum));
		}
	}
	
	void OnClickDutyBtn()
	{
		// Each popup is created as a child of this panel and moved 20 units toward negative z from
		// its prefab position, layering it relative to this panel.
		GameObject child		= NGUITools.AddChild(gameObject, m_DutyInfoPrefab);
		LeagueDutyList itemInfo	= child.GetComponent<LeagueDutyList>();
		
		Vector3 pos				= itemInfo.transform.localPosition;
        pos.z += -20;
        itemInfo.transform.localPosition	= pos;
	}
	
	void OnClickNoticeBtn()
	{
		GameObject child			= NGUITools.AddChild(gameObject, m_NoticePrefab);
		LeagueModifyNotice itemInfo	= child.GetComponent<LeagueModifyNotice>();
		
		Vector3 pos					= itemInfo.transform.localPosition;
        pos.z						+= -20;
        itemInfo.transform.localPosition		= pos;
		
		// The notice editor opens prefilled with the current notice.
		itemInfo.InitData(Game.TradeUnionMgr.notice);
	}
	
	void OnClickOtherLeagueBtn()
	{
		GameObject child		= NGUITools.AddChild(gameObject, m_LeagueListPrefab);
		LeagueList itemInfo		= child.GetComponent<LeagueList>();
		
		Vector3 pos				= itemInfo.transform.localPosition;
        pos.z					+= -20;
        itemInfo.transform.localPosition = pos;
	}

	/// <summary>
	/// Sends operation 4 with the new text as its fourth argument. The label changes only when
	/// TradeUnionUpdateNotice later fires.
	/// </summary>
	public void ModifyLeagueNotice(string m_content)
	{
		GameSendMsg.SendTradeUnionOperate(4, 0, string.Empty, m_content, string.Empty);
	}

	/// <summary>
	/// Does nothing without a union. Otherwise the quit request goes out only after the player
	/// confirms.
	/// </summary>
	void OnQuitTradeUnion()
	{
		if(0 < Game.TradeUnionMgr.Id)
		{
			MessageBox window = new MessageBox();
			window.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3232), gameObject, () => {
				GameSendMsg.SendQuitTradeUnion();
			}, null);
		}
	}
}
