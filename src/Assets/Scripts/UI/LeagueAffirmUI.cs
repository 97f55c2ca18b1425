/*
 * Lists the pending applications to join the player's trade union and lets the player accept,
 * refuse or clear them. While the panel is enabled, FillItem listens to three manager events and
 * rebuilds the grid from Game.TradeUnionMgr.applyList each time one fires. Each row is a
 * LeagueApplicationItemInfo whose buttons call back into OnClickAffirm or OnClickRefuse here
 * through SendMessage, passing the applicant's role id. Those handlers send trade union operation
 * 5 to the server, and the list is redrawn when the matching event comes back.
 */
using UnityEngine;
using System.Timers;

public class LeagueAffirmUI : MonoBehaviour {
	public UILabel					m_MemName			= null;
	
	public UILabel					m_MemLevel			= null;
	
	public UILabel					m_MemRank			= null;
	
	public UILabel					m_MemApplyTime		= null;

	public UIButtonText				m_ClearBtn			= null;
	
	public GameObject				m_ApplicationList	= null;
	
	public GameObject				m_ApplicationItemInfoPrefab 	= null;
	
	void OnEnable()
	{
		// The listeners are attached before the request below, so the reply is caught. The same
		// three must be removed in OnDisable, or a disabled panel would keep rebuilding.
		Game.TradeUnionMgr.TradeUnionApplyList		+= FillItem;
		Game.TradeUnionMgr.TradeUnionAffirmApply	+= FillItem;
		Game.TradeUnionMgr.TradeUnionRefuseApply	+= FillItem;

		// request apply list from server
		GameSendMsg.SendRequireTradeUnionApplyList();
	}
	
	void OnDisable()
	{
		Game.TradeUnionMgr.TradeUnionApplyList		-= FillItem;
		Game.TradeUnionMgr.TradeUnionAffirmApply	-= FillItem;
		Game.TradeUnionMgr.TradeUnionRefuseApply	-= FillItem;
	}
	
	// Use this for initialization
	void Start () 
	{
		m_MemName.text		= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215);
		m_MemLevel.text		= ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
		m_MemRank.text 		= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3226);
		m_MemApplyTime.text	= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3227);
		
		m_ClearBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3228));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FillItem()
	{
		// Old rows are removed at once rather than at frame end, so the rebuild never stacks new
		// rows on top of stale ones.
		NGUITools.RemoveChildImmediate(m_ApplicationList.transform);

		for (int i = 0; i <Game.TradeUnionMgr.applyList.Count ; i++)
		{
			socket_struct.StructTradeUnionApply mem = Game.TradeUnionMgr.applyList[i];

			GameObject child = NGUITools.AddChild(m_ApplicationList, m_ApplicationItemInfoPrefab);
			// Dragging a row moves the whole list container, not just that row.
			child.GetComponent<UIDragObject>().target = m_ApplicationList.transform;
			LeagueApplicationItemInfo itemInfo = child.GetComponent<LeagueApplicationItemInfo>();
			// Server time is converted from milliseconds to seconds before subtracting, so the
			// result is the application's age in seconds.
			string applyTimeStr = GetApplyTime(Game.GainServerTimeInMills_bw()/1000 - mem.applyTime);
			// This panel's GameObject is passed as the row's target, so the row's buttons reach
			// OnClickAffirm and OnClickRefuse below.
			itemInfo.InitData(mem.roleId, mem.roleName, mem.level.ToString(), mem.order.ToString(), applyTimeStr, gameObject);
		}
		
		m_ApplicationList.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Picks the coarsest unit that is at least one: a week or more gives a fixed text, otherwise
	/// days, hours or minutes are formatted in. For example, 90000 seconds gives 0 weeks and 1 day,
	/// so the day text is used with 1. Anything under a minute, zero or negative falls through to
	/// the minute text with 1.
	/// </summary>
	private string GetApplyTime(long applyTime)
	{
		long week = applyTime / (7 * 24 * 3600);
		if (week > 0)
		{
			return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3249);
		}

		long day = applyTime / (24 * 3600);
		if (day > 0)
		{
			return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3252), day);
		}

		long hour = applyTime / (3600);
		if (hour > 0)
		{
			return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3251), hour);
		}

		long min = applyTime / 60;
		if (min > 0)
		{
			return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), min);
		}

		return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), 1);
	}
	
	void OnClickAffirm(long roleId)
	{
		// Operation 5 with "1" accepts the applicant. OnClickRefuse sends the same operation with
		// "0".
		GameSendMsg.SendTradeUnionOperate(5, roleId, string.Empty, string.Empty, "1");
	}

	void OnClickRefuse(long roleId)
	{
		GameSendMsg.SendTradeUnionOperate(5, roleId, string.Empty, string.Empty, "0");
	}
	
	void OnClickClearAllApplies()
	{
		// Only acts when the player belongs to a union (Id above 0). After confirmation it sends
		// the refuse form of operation 5 with role id 0.
		if(0 < Game.TradeUnionMgr.Id)
		{
			MessageBox window = new MessageBox();
			window.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3231), gameObject, () => {
				GameSendMsg.SendTradeUnionOperate(5, 0, string.Empty, string.Empty, "0");
			}, null);
		}
	}
}
