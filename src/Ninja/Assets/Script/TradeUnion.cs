/*
 * Keeps the client's copy of its trade union: header fields, the member list, received
 * applications, the browsable union list and a pending invite. Server results arrive through the
 * Do* methods, which update this state first and then raise the matching event, so handlers read
 * the new values through the properties. Adding or removing members moves the member count by one
 * per member, and additions re-sort the list with TradeUnionMemberSort. When the local role quits
 * or is kicked, Clear wipes every field instead of removing one member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class TradeUnion_bw
{
    public delegate void OnInitTradeUnion();
    public event        OnInitTradeUnion InitTradeUnion;

    public delegate void OnCreateTradeUnion();
    public event        OnCreateTradeUnion CreateTradeUnion;

    public delegate void OnApplyTradeUnionSuccess( long leagueId, int isApply );
    public event        OnApplyTradeUnionSuccess ApplyTradeUnionSuccess;

    public delegate void OnTradeUnionQuitSuccess( long roleId );
    public event        OnTradeUnionQuitSuccess  TradeUnionQuitSuccess;

    public delegate void OnTradeUnionInvite( string roleName, long tradeId, string tradeName );
    public event        OnTradeUnionInvite       TradeUnionInvite;

    public delegate void OnTradeUnionInviteSuccess();
    public event        OnTradeUnionInviteSuccess TradeUnionInviteSuccess;

    public delegate void OnTradeUnionKickSuccess( long kickedRoleId );
    public event        OnTradeUnionKickSuccess   TradeUnionKickSuccess;

    public delegate void OnTradeUnionUpdateNotice( string content );
    public event        OnTradeUnionUpdateNotice   TradeUnionUpdateNotice;

    public delegate void OnTradeUnionAffirmApply();
    public event        OnTradeUnionAffirmApply TradeUnionAffirmApply;

    public delegate void OnTradeUnionRefuseApply();
    public event        OnTradeUnionRefuseApply   TradeUnionRefuseApply;

    public delegate void OnTradeUnionApplyList();
    public event        OnTradeUnionApplyList   TradeUnionApplyList;

    public delegate void OnUpdateTradeUnionList();
    public event        OnUpdateTradeUnionList   UpdateTradeUnionList;

    public delegate void OnTradeUnionBuffLimit();
    public event        OnTradeUnionBuffLimit TradeUnionBuffLimit;


    /// <summary>
    /// Lists start empty, but the setters and the Do*List methods replace them with the caller's
    /// list objects, so later edits made here change those objects too.
    /// </summary>
    List<StructTradeUnionMember>    m_MemList       = new List<StructTradeUnionMember>();
    List<StructTradeUnionApply>     m_ApplyList     = new List<StructTradeUnionApply>();
    List<StructTradeUnion>          m_TradeUnionList= new List<StructTradeUnion>();
    
    long    m_Id            = 0;
    string  _Name           = null;
    string  m_Notice        = null;
    long    m_LeaderId      = 0;
    string  m_LeaderName    = null;
    int     m_Level         = 0;
    long    m_CurExp        = 0;
    int     m_CurMemNum     = 0;
    string  m_CreateTime    = null;
    /// <summary>
    /// The local player's duty in the union: read from its own member entry on init, set to 3 on
    /// create, and 0 after Clear.
    /// </summary>
    int     m_Duty          = 0;
    int     m_IsApplied     = 0;
    string  m_InviteRoleName= null;
    long    m_InviteTradeId = 0;
    string  m_InviteTradeName= null;
    int     m_BuffLimit       =0;
    
    /// <summary>
    /// Resets header, invite and buff fields to zero or to empty strings rather than null, and
    /// empties the three lists in place. The null checks matter because the list setters can store
    /// null.
    /// </summary>
    public void Clear()
    {
        m_Id            = 0;
        _Name           = string.Empty;
        m_Notice        = string.Empty;
        m_LeaderId      = 0;
       m_LeaderName    = string.Empty;
        m_Level         = 0;
        m_CurExp        = 0;
        m_CurMemNum     = 0;
        m_CreateTime    = string.Empty;
        m_IsApplied     = 0;

        if(m_MemList != null)
        {
            m_MemList.Clear();
        }
        if(m_TradeUnionList != null)
        {
            m_TradeUnionList.Clear();
        }
        if(m_ApplyList != null)
        {
            m_ApplyList.Clear();
        }

        m_InviteRoleName    = string.Empty;
        m_InviteTradeId     = 0;
        m_InviteTradeName   = string.Empty;
        m_BuffLimit         = 0;
        m_Duty               = 0;
    }

    public int Duty
    {
        get
        {
            return m_Duty;
        }
    }

    public int BuffLimit
    {
        get
        {
            return m_BuffLimit;
        }
        set
        {
            m_BuffLimit = value;
        }
    }


    public long Id
    {
        get
        {
            return m_Id;
        }

        set
        {
            m_Id = value;
        }
    }
    public string name
    {
        get
        {
            return _Name;
        }

        set
        {
            _Name = value;
        }
    }
    public string notice
    {
        get
        {
            return m_Notice;
        }

        set
        {
            m_Notice = value;
        }
    }
    public long leaderId
    {
        get
        {
            return m_LeaderId;
        }

        set
        {
            m_LeaderId = value;
        }
    }
    public string leaderName
    {
        get
        {
            return m_LeaderName;
        }

        set
        {
            m_LeaderName = value;
        }
    }
    public int level
    {
        get
        {
            return m_Level;
        }

        set
        {
            m_Level = value;
        }
    }
    public long exp
    {
        get
        {
            return m_CurExp;
        }

        set
        {
            m_CurExp = value;
        }
    }
    public int memNum
    {
        get
        {
            return m_CurMemNum;
        }

        set
        {
            m_CurMemNum = value;
        }
    }
    public string createTime
    {
        get
        {
            return m_CreateTime;
        }

        set
        {
            m_CreateTime = value;
        }
    }

    public List<StructTradeUnionMember> memberList
    {
        get
        {
            return m_MemList;
        }

        set
        {
            m_MemList = value;
        }
    }
    /// <summary>
    /// Comparison for List.Sort that orders members by isOnline descending, then officialType
    /// descending, then roleLevel descending, then roleId ascending. For two online members with
    /// equal officialType and levels 30 and 25, the level-30 member comes first; if their levels
    /// also match, the one with the smaller roleId comes first.
    /// </summary>
    private int TradeUnionMemberSort( StructTradeUnionMember member1, StructTradeUnionMember member2 )
    {
        if( member1.isOnline < member2.isOnline )
        {
            return 1;
        }
        else if( member1.isOnline > member2.isOnline )
        {
            return -1;
        }
        if( member1.officialType < member2.officialType )
        {
            return 1;
        }
        else if( member1.officialType > member2.officialType )
        {
            return -1;
        }
        if( member1.roleLevel < member2.roleLevel )
        {
            return 1;
        }
        else if( member1.roleLevel > member2.roleLevel )
        {
            return -1;
        }

        if( member1.roleId > member2.roleId )
        {
            return 1;
        }
        else if( member1.roleId < member2.roleId )
        {
            return -1;
        }

        return 1;
    }

    /// <summary>
    /// Scans the member list and returns the first member with that role id, or null when none
    /// matches; the quit and kick handlers rely on null to ignore unknown roles.
    /// </summary>
    public StructTradeUnionMember GetTradeUnionMemById(long roleId)
    {
        foreach(StructTradeUnionMember member in m_MemList)
        {
            if(member.roleId == roleId)
            {
                return member;
            }
        }

        return null;
    }
    public int isApplied
    {
        get
        {
            return m_IsApplied;
        }

        set
        {
            m_IsApplied = value;
        }
    }

    public List<StructTradeUnionApply> applyList
    {
        get
        {
            return m_ApplyList;
        }

        set
        {
            m_ApplyList = value;
        }
    }

    /// <summary>
    /// Removes only the first application with that role id. The break right after Remove is
    /// required, because continuing a foreach over a list that was just modified throws.
    /// </summary>
    private void UpdateReceiveApplyList(long roleId)
    {
        foreach(StructTradeUnionApply apply in m_ApplyList)
        {
            if(apply.roleId == roleId)
            {
                m_ApplyList.Remove(apply);
                break;
            }
        }
    }

    /// <summary>
    /// Sets isApplied on the first matching entry of the browsable list, in place; an unknown id
    /// changes nothing.
    /// </summary>
    private void UpdateTradeUnionListApply(long leagueId,int isApply)
    {
        foreach(StructTradeUnion tradeUnion in m_TradeUnionList)
        {
            if(tradeUnion.id == leagueId)
            {
                tradeUnion.isApplied = isApply;
                break;
            }
        }
    }
    public string inviteRoleName
    {
        get
        {
            return m_InviteRoleName;
        }

        set
        {
            m_InviteRoleName = value;
        }
    }

    public long inviteTradeId
    {
        get
        {
            return m_InviteTradeId;
        }

        set
        {
            m_InviteTradeId = value;
        }
    }

    public string inviteTrade
    {
        get
        {
            return m_InviteTradeName;
        }

        set
        {
            m_InviteTradeName = value;
        }
    }

    /// <summary>
    /// Loads the full union state from the server record, adopting its member list object and
    /// sorting it. The local role's duty is read from its own entry, so the member list must
    /// contain the local role id before this runs. Handlers are raised only after all fields are
    /// set.
    /// </summary>
    public void DoInitTradeUnion( StructTradeUnion data )
    {
        m_Id = data.id;
        _Name = data.name;
        m_Notice = data.notice;
        m_LeaderId = data.roleId;
        m_LeaderName = data.roleName;
        m_Level = data.level;
        m_CurExp = data.exp;
        m_CurMemNum = data.currentCount;
        m_CreateTime = data.createTime;
        m_MemList = data.tradeUnionMember;
        m_MemList.Sort(TradeUnionMemberSort);
        m_Duty = GetTradeUnionMemById(Game.ClientRoleInfo.role_id).officialType;
        m_IsApplied = data.isApplied;
        if(InitTradeUnion != null)
        {
            InitTradeUnion();
        }
    }

    /// <summary>
    /// Copies the same fields as init, but the local player's duty is set to 3 without a lookup,
    /// and the member list is kept in the order it was received.
    /// </summary>
    public void DoCreateTradeUnion( StructTradeUnion data )
    {
        m_Id = data.id;
        _Name = data.name;
        m_Notice = data.notice;
        m_LeaderId = data.roleId;
        m_LeaderName = data.roleName;
        m_Level = data.level;
        m_CurExp = data.exp;
        m_CurMemNum = data.currentCount;
        m_CreateTime = data.createTime;
        m_MemList = data.tradeUnionMember;
        m_Duty = 3;
        m_IsApplied = data.isApplied;
        if(CreateTradeUnion != null)
        {
            CreateTradeUnion();
        }
    }

    /// <summary>
    /// Updates the matching browsable union entry first, so handlers see the new apply flag.
    /// </summary>
    public void DoApplyTradeUnionSuccess(long leagueId,int isApply)
    {
        UpdateTradeUnionListApply(leagueId, isApply);
        if(ApplyTradeUnionSuccess != null)
        {
            ApplyTradeUnionSuccess(leagueId, isApply);
        }
    }

    /// <summary>
    /// If the leaving role is the local player, the whole union state is cleared; otherwise that
    /// member is removed and the count drops by one. A role id that is not in the member list
    /// returns early, without raising the event.
    /// </summary>
    public void DoTradeUnionQuitSuccess(long roleId)
    {
        //role is myself, clear all
        if(roleId == Game.ClientRoleInfo.role_id)
        {
            Clear();
        }
        else
        {
            StructTradeUnionMember member = GetTradeUnionMemById(roleId);
            if(member == null)
            {
                return;
            }
            m_MemList.Remove(member);
            m_CurMemNum--;
        }

        if(TradeUnionQuitSuccess != null)
        {
            TradeUnionQuitSuccess(roleId);
        }
    }

    /// <summary>
    /// Stores the inviter and union id, shows a confirmation box under the MainUIPanel object, and
    /// raises the event at once without waiting for the answer. The first callback replies to the
    /// server with 1 and the second with 0, each carrying the union id and inviter name captured
    /// here.
    /// </summary>
    public void DoTradeUnionInvite(string roleName, long tradeId, string tradeName)
    {
        m_InviteRoleName = roleName;
        m_InviteTradeId = tradeId;
		GameObject parentNode = GameObject.Find ("MainUIPanel");
		MessageBox mb = new MessageBox ();
        mb.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3234), roleName, tradeName), parentNode,
            delegate()
            {
                GameSendMsg.SendAcceptJoinTradeUnion(tradeId, roleName, 1);
            },
            delegate()
            {
                GameSendMsg.SendAcceptJoinTradeUnion(tradeId, roleName, 0);
            });

        if(TradeUnionInvite != null)
        {
            TradeUnionInvite(roleName, tradeId, tradeName);
        }
    }

    /// <summary>
    /// Appends every new member, raising the count by one per entry, and sorts once at the end; an
    /// empty list only re-sorts.
    /// </summary>
    public void DoTradeUnionInviteSuccess(List<StructTradeUnionMember> data)
    {
        foreach(StructTradeUnionMember member in data)
        {
            m_MemList.Add(member);
            m_CurMemNum++;
        }
        m_MemList.Sort( TradeUnionMemberSort );
        if(TradeUnionInviteSuccess != null)
        {
            TradeUnionInviteSuccess();
        }
    }

    /// <summary>
    /// Works like the quit handler for the kicked role: if the local player is kicked, everything
    /// is cleared; an unknown role returns without raising the event.
    /// </summary>
    public void DoTradeUnionKickSuccess(long roleId,long kickedRoleId)
    {
        if(kickedRoleId == Game.ClientRoleInfo.role_id)
        {
            Clear();
        }
        else
        {
            StructTradeUnionMember member = GetTradeUnionMemById(kickedRoleId);
            if(member == null)
            {
                return;
            }
            m_MemList.Remove(member);
            m_CurMemNum--;
        }
        if(TradeUnionKickSuccess != null)
        {
            TradeUnionKickSuccess(kickedRoleId);
        }
    }

    public void DoTradeUnionUpdateNotice(string content, string roleName)
    {
        m_Notice = content;
        if(TradeUnionUpdateNotice != null)
        {
            TradeUnionUpdateNotice(content);
        }
    }

    /// <summary>
    /// For each accepted member, drops its pending application, adds it to the members and raises
    /// the count, then sorts once. Two accepted members raise memNum by two.
    /// </summary>
    public void DoTradeUnionAffirmApply(List<StructTradeUnionMember> data)
    {
        foreach(StructTradeUnionMember member in data)
        {
            UpdateReceiveApplyList(member.roleId);
            m_MemList.Add(member);
            m_CurMemNum++;
        }
        m_MemList.Sort( TradeUnionMemberSort );
        if(TradeUnionAffirmApply != null)
        {
            TradeUnionAffirmApply();
        }
    }

    /// <summary>
    /// A role id of 0 clears every pending application; any other id removes only that role's first
    /// application.
    /// </summary>
    public void DoTradeUnionRefuseApply(long roleId)
    {
        if(roleId == 0)
        {
            m_ApplyList.Clear();
        }
        else
        {
            UpdateReceiveApplyList(roleId);
        }
        if(TradeUnionRefuseApply != null)
        {
            TradeUnionRefuseApply();
        }
    }

    /// <summary>
    /// Replaces the application list with the caller's list instead of copying its entries.
    /// </summary>
    public void DoTradeUnionApplyList(List<StructTradeUnionApply> data)
    {
        m_ApplyList = data;
        if(TradeUnionApplyList != null)
        {
            TradeUnionApplyList();
        }
    }

    public List<StructTradeUnion> tradeUnionList
    {
        get
        {
            return m_TradeUnionList;
        }

        set
        {
            m_TradeUnionList = value;
        }
    }

    public void DoUpdateTradeUnionList(List<StructTradeUnion> data)
    {
        m_TradeUnionList = data;
        if(UpdateTradeUnionList != null)
        {
            UpdateTradeUnionList();
        }
    }

    /// <summary>
    /// The limit is stored before the event is raised, so handlers can read it through BuffLimit.
    /// </summary>
    public void DoTradeUnionBuffLimit(int timeLimit)
    {
        m_BuffLimit = timeLimit;
        if(TradeUnionBuffLimit != null)
        {
            TradeUnionBuffLimit();
        }
    }
}
