/*
 * Runs the member tab of a union screen. It lists members from the trade union manager, tracks
 * which row is selected, and sends invite, kick, dismiss and quit requests to the server; the last
 * three need a confirmation box first. The player's duty and a rights table decide which buttons
 * can be used. Enabling the tab clears the selection, sets the buttons and rebuilds the list.
 * Manager events for accepted applications, invitations and other members leaving rebuild it
 * again, while the local player's own departure is left to other handlers.
 */
using UnityEngine;

public class LeagueMemUI : MonoBehaviour {
    private static string m_LeagueModifyDutyPrefab = "PrefabN/UI/League/LeagueModifyDuty";
    private static string m_LeagueInvitePrefab = "PrefabN/UI/League/LeagueInviteUI";
    private static string m_LeagueMemberItemInfoPrefab = "PrefabN/UI/League/LeagueMemItem";
    public UILabel m_MemName;
    public UILabel m_MemLevel;
    public UILabel m_MemDuty;
    public UILabel m_MemDonate;
    public UILabel m_MemOffline;
    public UIButtonText m_InviteBtn;
    public UIButtonText m_KickBtn;
    public UIButtonText m_DutyModifyBtn;
    public UIButtonText m_TransferBtn;
    public UIButtonText m_DismissBtn;
    public UIButtonText m_QuitBtn;
    public GameObject m_LeagueMemList;

    /// <summary>
    /// Role id of the highlighted member row, set by OnMemberSelect; -1 means nothing is selected.
    /// </summary>
    private long m_SelectRoleId;

	// Use this for initialization
	void Start () {
        m_MemName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3215);
        m_MemLevel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
        m_MemDuty.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3219);
        m_MemDonate.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3217);
        m_MemOffline.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3218);

        m_InviteBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3220));
        m_KickBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3221));
        m_DutyModifyBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3222));
        m_TransferBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3223));
        m_DismissBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3224));
        m_QuitBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3225));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        Game.TradeUnionMgr.TradeUnionAffirmApply += this.FillItem;
        Game.TradeUnionMgr.TradeUnionInviteSuccess += this.FillItem;
        Game.TradeUnionMgr.TradeUnionKickSuccess += this.QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess += this.QuitTradeUnion;

        // The selection is reset before filling because the rebuilt rows start unhighlighted.
        m_SelectRoleId = -1;
        RefreshButtonState();
        FillItem();
    }

    void OnDisable()
    {
        Game.TradeUnionMgr.TradeUnionAffirmApply -= this.FillItem;
        Game.TradeUnionMgr.TradeUnionInviteSuccess -= this.FillItem;
        Game.TradeUnionMgr.TradeUnionKickSuccess -= this.QuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionQuitSuccess -= this.QuitTradeUnion;
    }

    void RefreshButtonState()
    {
        // Duty 3 is the top rank handled here and loses the quit button, while every other duty
        // loses dismiss and transfer.
        if (Game.TradeUnionMgr.Duty != 3)
        {
            m_DismissBtn.GetComponentInChildren<UIImageButton>().enable = false;
            m_TransferBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }
        else
        {
            m_QuitBtn.GetComponentInChildren<UIImageButton>().enable = false;
            m_TransferBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }

        // The duty picks which column of the rights table to read. Any duty other than 1 to 3
        // falls back to the member column.
        int key = 0;
        if (Game.TradeUnionMgr.Duty == 3)
        {
            key = ExlField_TradeUnionDuty.ChairmanRight;
        }
        else if (Game.TradeUnionMgr.Duty == 2)
        {
            key = ExlField_TradeUnionDuty.VicechairmanRight;
        }
        else if (Game.TradeUnionMgr.Duty == 1)
        {
            key = ExlField_TradeUnionDuty.OfficalRight;
        }
        else
        {
            key = ExlField_TradeUnionDuty.MemberRight;
        }

        // Rows 1, 2 and 3 of the table control invite, kick and duty change in turn, and a
        // positive value in the duty's column enables the button. For example, duty 2 reads
        // VicechairmanRight, and a value of 1 there in row 1 enables invite. int.Parse throws if
        // the field is not an integer string.
        ExlRow_bw row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(1);
        int num = int.Parse(row.GetRowField(key).ToString());
        if (num > 0)
        {
            m_InviteBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            m_InviteBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }

        row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(2);
        num = int.Parse(row.GetRowField(key).ToString());
        if (num > 0)
        {
            m_KickBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            m_KickBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }

        row = ExlDataMgr.TradeUnionDuty.GetRowByIndex(3);
        num = int.Parse(row.GetRowField(key).ToString());
        if (num > 0)
        {
            m_DutyModifyBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            m_DutyModifyBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }
        m_DutyModifyBtn.GetComponentInChildren<UIImageButton>().enable = false;
        m_TransferBtn.GetComponentInChildren<UIImageButton>().enable = false;
    }

    /// <summary>
    /// Rebuilds every member row from the manager's list, loading the row prefab once per call.
    /// </summary>
    void FillItem()
    {
        NGUITools.RemoveChildImmediate(m_LeagueMemList.transform);
        GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(LeagueMemUI.m_LeagueMemberItemInfoPrefab, string.Empty, true, typeof(Object), true) as GameObject;
        for (int i = 0; i < Game.TradeUnionMgr.memberList.Count; i++)
        {
            socket_struct.StructTradeUnionMember mem = Game.TradeUnionMgr.memberList[i];
            GameObject tab = NGUITools.AddChild(m_LeagueMemList, go);
            tab.GetComponent<UIDragObject>().target = m_LeagueMemList.transform;
            LeagueMemberItemInfo info = tab.GetComponent<LeagueMemberItemInfo>();
            string offical = GetOfficalStr(mem.officialType);
            string time = null;
            if (mem.isOnline > 0) {
                time = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3253);
            }
            else {
                // Offline members show the time since loginTime. Server milliseconds are divided
                // by 1000 before the subtraction, so loginTime is treated as seconds.
                time = GetLogoffTime(Game.GainServerTimeInMills_bw() / 1000 - mem.loginTime);
            }
            info.InitData(mem.roleId, mem.name, mem.roleLevel.ToString(), offical, mem.contribution.ToString(), time, this.m_LeagueMemList.transform);
        }

        m_LeagueMemList.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Maps official types 3 to 0 to their title texts; any other value gives an empty string.
    /// </summary>
    string GetOfficalStr(int officalType)
    {
        string ret = string.Empty;
        switch (officalType)
        {
            case 3:
                ret = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3236);
                break;
            case 2:
                ret = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3237);
                break;
            case 1:
                ret = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3238);
                break;
            case 0:
                ret = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3239);
                break;
        }

        return ret;
    }

    /// <summary>
    /// Turns elapsed seconds into the largest unit with a count of at least one: a week or more
    /// shows one fixed text, then days, hours and minutes. For 90000 s the week count is 0 and the
    /// day count is 1; for 3000 s the hour count is 0 and the minute count is 50. Under a minute,
    /// and any negative value, shows as 1 minute.
    /// </summary>
    string GetLogoffTime(long logoffTime)
    {
        long week = logoffTime / (3600 * 24 * 7);
        if (week > 0) {
            return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3249);
        }
        long day = logoffTime / (3600 * 24);
        if (day > 0) {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3252), day);
        }
        long hour = logoffTime / (3600);
        if (hour > 0)
        {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3251), hour);
        }
        long minute = logoffTime / (60);
        if (minute > 0)
        {
            return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), minute);
        }

        return string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3250), 1);
    }

    /// <summary>
    /// Only other members' departures rebuild the list; LeagueLoadPrefab handles the local player's
    /// own quit or kick by removing the main screen.
    /// </summary>
    void QuitTradeUnion(long roleId)
    {
        if (roleId == Game.ClientRoleInfo.role_id)
        {
        }
        else
        {
            FillItem();
        }
    }

    void OnModifyDuty()
    {
        GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(LeagueMemUI.m_LeagueModifyDutyPrefab, string.Empty, true, typeof(Object), true) as GameObject;
        GameObject modify = NGUITools.AddChild(this.gameObject, go);
        LeagueModifyDuty duty = modify.GetComponent<LeagueModifyDuty>();
        Vector3 minePos = duty.transform.localPosition;
        minePos.z += -20;
        duty.transform.localPosition = minePos;
        duty.InitData(1, "abcde", 2);
    }

    /// <summary>
    /// Opens the invite dialog over this tab, offset -20 on z like the other dialogs;
    /// C2SInviteMember sends the name entered there.
    /// </summary>
    void OnInviteMember()
    {
        GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(LeagueMemUI.m_LeagueInvitePrefab, string.Empty, true, typeof(Object), true) as GameObject;
        GameObject invite = NGUITools.AddChild(this.gameObject, go);
        LeagueInviteUI remember = invite.GetComponent<LeagueInviteUI>();
        Vector3 minePos = remember.transform.localPosition;
        minePos.z += -20;
        remember.transform.localPosition = minePos;
    }

    void OnDismissLeague()
    {
        // The request is sent only if the player confirms in the message box, and the box opens
        // only while the player has a union id.
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox msgBox = new MessageBox();
            msgBox.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3248), this.gameObject, delegate()
            {
                GameSendMsg.SendDismissTradeUnion(Game.TradeUnionMgr.Id);
            }, null);
        }
    }

    void OnKickOutTradeUnion()
    {
        // Players cannot kick themselves, and a selected id not found among the members is
        // ignored.
        if (m_SelectRoleId == Game.ClientRoleInfo.role_id)
        {
            return;
        }

        socket_struct.StructTradeUnionMember mem = Game.TradeUnionMgr.GetTradeUnionMemById(m_SelectRoleId);
        if (mem == null)
        {
            return;
        }
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox msgBox = new MessageBox();
            msgBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3233), mem.name), this.gameObject, delegate()
            {
                // The delegate reads m_SelectRoleId at confirm time, so changing the selection
                // while the box is open changes who gets kicked.
                GameSendMsg.SendTradeUnionOperate(2, m_SelectRoleId, string.Empty, string.Empty, string.Empty);
            }, null);
        }
    }

    void OnQuitTradeUnion()
    {
        if (Game.TradeUnionMgr.Id > 0)
        {
            MessageBox msgBox = new MessageBox();
            msgBox.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3232), this.gameObject, delegate()
            {
                GameSendMsg.SendQuitTradeUnion();
            }, null);
        }
    }

    public void C2SInviteMember(string roleName)
    {
        // Operation 1 is invite: the name goes in the first text field and the role id is 0.
        GameSendMsg.SendTradeUnionOperate(1, 0, roleName, string.Empty, string.Empty);
    }

    /// <summary>
    /// Stores the selection, and each row compares ids to decide whether to highlight itself.
    /// </summary>
    public void OnMemberSelect(long memberId)
    {
        m_SelectRoleId = memberId;
        LeagueMemberItemInfo[] items = m_LeagueMemList.gameObject.GetComponentsInChildren<LeagueMemberItemInfo>();
        foreach (LeagueMemberItemInfo info in items)
        {
            info.OnSelected(memberId);
        }
    }
}
