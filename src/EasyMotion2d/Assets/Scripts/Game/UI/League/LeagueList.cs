/*
 * Shows the joinable trade unions as a scrolling grid of rows and lets a player without a union
 * apply to one or cancel an application. Enabling the panel subscribes to the trade union
 * manager's events and asks the server for the list. The list update event rebuilds the first
 * eight rows, and dragging appends further pages of eight from the same cached list. Clicking a
 * row sends an apply or cancel request, and the row changes only when the manager reports success.
 * Creating or initialising a union destroys the whole panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueList : MonoBehaviour {
    public UILabel m_LeagueRank;
    public UILabel m_LeagueName;
    public UILabel m_LeagueLevel;
    public UILabel m_LeagueLeader;
    public UILabel m_LeagueNum;
    public UILabel m_LeagueApplyed;
    public UILabel m_TipsLbl;
    public UILabel m_Title;
    public GameObject m_CreateBtn;
    public GameObject m_LeagueCreatePrefab;
    public GameObject m_ListGrid;
    public GameObject m_LeagueItemInfoPrefab;

    /// <summary>
    /// Number of rows now in the grid. It is also the next row's 1-based rank and the start index
    /// into the manager's list when more rows are appended.
    /// </summary>
    private int gridCount = 0;

    private void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so the manager's events stop reaching
        // the panel once it is disabled.
        Game.TradeUnionMgr.CreateTradeUnion += this.OnCreateSuccess;
        Game.TradeUnionMgr.ApplyTradeUnionSuccess += this.OnApplySuccess;
        Game.TradeUnionMgr.UpdateTradeUnionList += this.FillItem;
        Game.TradeUnionMgr.InitTradeUnion += this.OnCreateSuccess;

        // The subscriptions come first so that the reply, delivered through UpdateTradeUnionList,
        // reaches FillItem.
        GameSendMsg.SendRequireTradeUnionList();
    }

    private void OnDisable()
    {
        Game.TradeUnionMgr.CreateTradeUnion -= this.OnCreateSuccess;
        Game.TradeUnionMgr.ApplyTradeUnionSuccess -= this.OnApplySuccess;
        Game.TradeUnionMgr.UpdateTradeUnionList -= this.FillItem;
        Game.TradeUnionMgr.InitTradeUnion -= this.OnCreateSuccess;
    }

	void Start () {
        // A positive Id means the player already belongs to a union, so the create button is
        // hidden.
        if (Game.TradeUnionMgr.Id > 0)
        {
            m_CreateBtn.SetActiveRecursively(false);
        }
        else
        {
            m_CreateBtn.SetActiveRecursively(true);
        }

        m_LeagueRank.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4030);
        m_LeagueName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3214);
        m_LeagueLevel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
        m_TipsLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4048), Game.VipMgr.CanCreateTradeUnion);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void Awake() {
    }

    void Test()
    {
        long testId = 1000;
        for (int i = 0; i < 16; i++)
        {
            GameObject tab = NGUITools.AddChild(m_ListGrid, m_LeagueItemInfoPrefab);
            tab.GetComponent<UIDragObject>().target = m_ListGrid.transform;
            LeagueItemInfo info = tab.GetComponent<LeagueItemInfo>();
            info.InitData(this.gridCount, testId, this.gridCount.ToString(), "abcdef", "4", "grrerf", "10", i, base.gameObject);
            this.gridCount++;
        }

        m_ListGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Rebuilds the grid from scratch with at most the first eight entries; OnDragOffSet appends
    /// the rest page by page. Nothing happens while the manager's list is null.
    /// </summary>
    void FillItem() {
        if (Game.TradeUnionMgr.tradeUnionList != null) {
            int max = Game.TradeUnionMgr.tradeUnionList.Count;
            if (max > 8) {
                max = 8;
            }
            // Old rows are removed and the counter is reset, so ranks restart at 1.
            NGUITools.RemoveChildImmediate(m_ListGrid.transform);
            this.gridCount = 0;
            List<socket_struct.StructTradeUnion> tradeList = Game.TradeUnionMgr.tradeUnionList.GetRange(0, max);
            for (int i = 0; i < tradeList.Count; i++) {
                GameObject tab = NGUITools.AddChild(m_ListGrid, m_LeagueItemInfoPrefab);
                socket_struct.StructTradeUnion trade = tradeList[i];
                tab.GetComponent<UIDragObject>().target = m_ListGrid.transform;
                LeagueItemInfo info = tab.GetComponent<LeagueItemInfo>();
                // The counter is incremented before InitData, so the first row gets index and rank
                // 1, not 0.
                this.gridCount++;
                info.InitData(this.gridCount, trade.id, this.gridCount.ToString(), trade.name, trade.level.ToString(), trade.roleName, trade.currentCount.ToString(), trade.isApplied, base.gameObject);
            }

            m_ListGrid.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Loads the next page once the drag passes the end of the current one. The threshold is
    /// ((gridCount + 1) / 8 - 1) * 352 with integer division: it is 0 with 8 rows and 352 with 16.
    /// With 20 entries in the list, the first trigger adds 8 more (entries 8 to 15) and the second
    /// adds the remaining 4.
    /// </summary>
    public void OnDragOffSet(Vector3 offset)
    {
        if (offset.y > ((this.gridCount + 1) / 8 - 1) * 352 && (this.gridCount + 1) > 8)
        {
            // Takes 8 when more than nine entries remain beyond the shown rows, otherwise every
            // remaining entry. When none remain, GetRange returns an empty list and only
            // Reposition runs.
            int max = (Game.TradeUnionMgr.tradeUnionList.Count > (gridCount + 9)) ? 8 : (Game.TradeUnionMgr.tradeUnionList.Count - gridCount);
            List<socket_struct.StructTradeUnion> tradeList = Game.TradeUnionMgr.tradeUnionList.GetRange(gridCount, max);
            for (int i = 0; i < tradeList.Count; i++)
            {
                GameObject tab = NGUITools.AddChild(m_ListGrid, m_LeagueItemInfoPrefab);
                socket_struct.StructTradeUnion trade = tradeList[i];
                tab.GetComponent<UIDragObject>().target = m_ListGrid.transform;
                LeagueItemInfo info = tab.GetComponent<LeagueItemInfo>();
                this.gridCount++;
                info.InitData(this.gridCount, trade.id, this.gridCount.ToString(), trade.name, trade.level.ToString(), trade.roleName, trade.currentCount.ToString(), trade.isApplied, base.gameObject);

            }

            m_ListGrid.GetComponent<UIGrid>().Reposition();
        }
    }
    void onClickCreate()
    {
        // Opens the creation dialog as a child of this panel and moves it -20 on z, so it sits on
        // a separate depth from the list.
        GameObject tab = NGUITools.AddChild(base.gameObject, m_LeagueCreatePrefab);
        LeagueCreateUI create = tab.GetComponent<LeagueCreateUI>();
        Vector3 minePos = create.transform.localPosition;
        minePos.z += -20;
        create.transform.localPosition = minePos;
    }

    /// <summary>
    /// Bound to both the create and init events, so the list closes as soon as the player has a
    /// union.
    /// </summary>
    void OnCreateSuccess() {
        Destroy(this.gameObject);
    }

    public void OnClickSelect(long leagueId)
    {
        // Players already in a union cannot apply, so their clicks are ignored.
        if (Game.TradeUnionMgr.Id > 0)
        {
            return;
        }

        LeagueItemInfo[] items = base.gameObject.GetComponentsInChildren<LeagueItemInfo>();
        foreach (LeagueItemInfo info in items)
        {
            if (info.m_LeagueId == leagueId)
            {
                
                // The row's current Select state picks the request: a selected row asks to cancel
                // and an unselected one asks to apply.
                if (info.Select)
                {
                    GameSendMsg.SendApplyTradeUnion(leagueId, 0);    // 0：取消 1：申请
                }
                else
                {
                    GameSendMsg.SendApplyTradeUnion(leagueId, 1);    // 0：取消 1：申请 
                }

                break;
            }
        }
    }

    /// <summary>
    /// Server confirmation of an apply or cancel. Only the row with the matching id updates its
    /// look, using the returned isApply flag.
    /// </summary>
    void OnApplySuccess(long leagueId, int isApply)
    {
        LeagueItemInfo[] items = base.gameObject.GetComponentsInChildren<LeagueItemInfo>();
        foreach (LeagueItemInfo info in items)
        {
            if (info.m_LeagueId == leagueId)
            {
                info.OnSelectTradeUnion(isApply);
                break;
            }
        }
    }
}
