/*
 * Holds the client's player-versus-player room and arena state and passes server results on to
 * listeners. Each Do* method is an entry point that raises its matching event. Several of them
 * first cache what they received: the left PVP count, the arena count, win and loss totals, the
 * arena record list and the last reward list, which the read-only properties then expose. Init
 * resets the room flags through Clear_bw and then seeds the counters. The record list is shared:
 * DoArenaRecord installs and trims it, and DoOverOfArena only prepends to it, so DoOverOfArena
 * does nothing, not even raise its event, until a record list has arrived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class BattleVSPlayer_bw
{
    /// <summary>
    /// Event arguments are passed on as received: no Do* method copies a list before raising an
    /// event, so handlers and this class share the same list objects.
    /// </summary>
    public delegate void OnQuickJoinRoom( StructPvpBattleRoom room, List<StructBattleRoomPlayer> rolelist );
    public event        OnQuickJoinRoom QuickJoinRoom;

    public delegate void OnCreatedRoom( int Index );
    public event        OnCreatedRoom CreatedRoom;

    public delegate void OnRoomPlayers( List<StructBattleRoomPlayer> players );
    public event        OnRoomPlayers RoomPlayers;

    public delegate void OnRemovePlayer( long roleId );
    public event        OnRemovePlayer RemovePlayer;

    public delegate void OnLeaveRoom( long player, long master );
    public event        OnLeaveRoom    LeaveRoom;

    public delegate void OnChangeRoomPositon( long index, int pos );
    public event        OnChangeRoomPositon ChangeRoomPositon;

    public delegate void OnRefreshRoomList( int id, List<StructPvpBattleRoom> list );
    public event        OnRefreshRoomList   RefreshRoomList;

    public delegate void OnGainPresent( int type, long param0, int param1 );
    public event        OnGainPresent GainPresent;

    public delegate void OnPlayerPrepared( bool bPrepare, long index );
    public event        OnPlayerPrepared PlayerPrepared;

    public delegate void OnStartArena( List<StructPvaiPlayer> players );
    public event        OnStartArena   StartArena;

    public delegate void OnArenaRecord( List<StructPvaiLog> records );
    public event        OnArenaRecord   ArenaRecord;

    public delegate void OnChangePVPLeftCount( int num );
    public event        OnChangePVPLeftCount ChangePVPLeftCount;

    public delegate void OnArenaChangedNumber( int num );
    public event        OnArenaChangedNumber ArenaChangedNumber;

    public delegate void OnRefreshPvpInfo( StructPvpVictoryInfo data );
    public event        OnRefreshPvpInfo  RefreshPvpInfo;

    public delegate void OnOverOfArena( S2CStructPvaiEnd over );
    public event        OnOverOfArena  OverOfArena;

    /// <summary>
    /// Like the other relay methods, this invokes the event only when a handler is subscribed, so
    /// calling it with no listeners does nothing.
    /// </summary>
    public void DoQuickJoinRoom( StructPvpBattleRoom room, List<StructBattleRoomPlayer> rolelist )
    {
        if( QuickJoinRoom != null )
        {
            QuickJoinRoom( room, rolelist );
        }
    }

    public void DoCreatedRoom( int Index )
    {
        if( CreatedRoom != null )
        {
            CreatedRoom( Index );
        }
    }

    public void DoRoomPlayers( List<StructBattleRoomPlayer> players )
    {
        if( RoomPlayers != null )
        {
            RoomPlayers( players );
        }
    }

    public void DoRemovePlayer( long roleId )
    {
        if( RemovePlayer != null )
        {
            RemovePlayer( roleId );
        }
    }

    public void DoLeaveRoom( long player, long master )
    {
        if( LeaveRoom != null )
        {
            LeaveRoom( player, master );
        }
    }

    /// <summary>
    /// Scans the current role list and returns the first card whose seat equals the argument, or
    /// null when no card has that seat, including when the list is empty.
    /// </summary>
    public PVPRoleCard_bw FindPvpRole( int seat )
    {
        foreach( PVPRoleCard_bw item in _RoleList )
        {
            if( item._Seat == seat )
            {
                return item;
            }
        }

        return null;
    }

    public void DoChangeRoomPositon( long index, int pos )
    {
        if( ChangeRoomPositon != null )
        {
            ChangeRoomPositon( index, pos );
        }
    }

    public void DoRefreshRoomList( int id, List<StructPvpBattleRoom> list )
    {
        if( RefreshRoomList != null )
        {
            RefreshRoomList( id, list );
        }
    }

    public void DoGainPresent( int type, long param0, int param1 )
    {
        if( GainPresent != null )
        {
            GainPresent( type, param0, param1 );
        }
    }

    public void DoPlayerPrepared( bool bPrepare, long index )
    {
        if( PlayerPrepared != null )
        {
            PlayerPrepared( bPrepare, index );
        }
    }

    public void DoStartArena( List<StructPvaiPlayer> players )
    {
        if( StartArena != null )
        {
            StartArena( players );
        }
    }

    /// <summary>
    /// Keeps the passed list itself as the record list, then trims and reorders it in place, so
    /// only the last four entries survive, in reversed order. For six records a..f, RemoveRange(0,
    /// 2) leaves c..f and Reverse gives f, e, d, c. Because records and _RecordInfo are the same
    /// object, subscribers receive the trimmed, reversed list.
    /// </summary>
    public void DoArenaRecord( List<StructPvaiLog> records )
    {
        _RecordInfo = records;

        if( RecordInfo.Count > _ArenaMaxRecord )
        {
            RecordInfo.RemoveRange( 0, RecordInfo.Count - _ArenaMaxRecord );
        }

        // Reversal puts the newest entry at index 0, which matches DoOverOfArena, where new
        // results are inserted at the front.
        RecordInfo.Reverse();

        if( ArenaRecord != null )
        {
            ArenaRecord( records );
        }
    }

    /// <summary>
    /// Rewards from the latest arena end; DoOverOfArena overwrites this, and callers may also set
    /// it directly.
    /// </summary>
    public List<StructReward> Present
    {
        get
        {
            return _Present;
        }

        set
        {
            _Present = value;
        }
    }

    public List<StructPvaiLog> RecordInfo
    {
        get
        {
            return _RecordInfo;
        }
    }

    /// <summary>
    /// The count is cached before the event is raised, so handlers that read PVPLeftCount already
    /// see the new value.
    /// </summary>
    public void DoChangePVPLeftCount( int num )
    {
        _nPVPLeftCount = num;

        if( ChangePVPLeftCount != null )
        {
            ChangePVPLeftCount( num );
        }
    }

    public void DoArenaChangedNumber( int num )
    {
        _ArenaNumber = num;

        if( ArenaChangedNumber != null )
        {
            ArenaChangedNumber( num );
        }
    }

    /// <summary>
    /// Win and loss totals are stored before handlers run, so WinNumber and FailNumber agree with
    /// the data passed to them.
    /// </summary>
    public void DoRefreshPvpInfo( StructPvpVictoryInfo data )
    {
        _nFailNumber = data.lose_times;
        _nWinNumber  = data.win_times;

        if( RefreshPvpInfo != null )
        {
            RefreshPvpInfo( data );
        }
    }

    public int FailNumber
    {
        get
        {
            return _nFailNumber;
        }
    }

    public int WinNumber
    {
        get
        {
            return _nWinNumber;
        }
    }

    /// <summary>
    /// Turns an arena end message into a record entry at index 0, trims the list back to four,
    /// stores the rewards and then raises the event. With four records already held, the insert
    /// makes five, nDifferNum is 1, and RemoveRange(4, 1) drops the oldest entry at the end.
    /// </summary>
    public void DoOverOfArena( S2CStructPvaiEnd over )
    {
        if( _RecordInfo != null )
        {
            StructPvaiLog item = new StructPvaiLog();

            item.type        = over.result;
            item.rank        = over.rank;
            item.opponent    = over.opponent;
            item.before_rank = over.before_rank;

            _RecordInfo.Insert( 0, item );

            // This can be zero or negative, but it is only used when the list is longer than the
            // cap.
            int nDifferNum = RecordInfo.Count - _ArenaMaxRecord;

            if( RecordInfo.Count > _ArenaMaxRecord )
            {
                RecordInfo.RemoveRange( _ArenaMaxRecord, nDifferNum );
            }

            _Present = over.rewards;

            if( OverOfArena != null )
            {
                OverOfArena( over );
            }
        }
    }

    public int ArenaNumber
    {
        get
        {
            return _ArenaNumber;
        }
    }

    public int PVPLeftCount
    {
        get
        {
            return _nPVPLeftCount;
        }
    }

    /// <summary>
    /// Cap on stored arena records; it is applied both when a record list arrives and after each
    /// arena end.
    /// </summary>
    const int _ArenaMaxRecord = 4;

    /// <summary>
    /// Clear_bw resets the room master and ready flags; the room name, counters, rewards and
    /// records keep their values until they are overwritten.
    /// </summary>
    bool          _bRoomMaster     = false;
    bool          _bReady          = false;
    string        _strRoomName     = null;
    int           _nPVPLeftCount   = 0;
    int           _nFailNumber     = 0;
    int           _nWinNumber      = 0;
    int           _ArenaNumber     = 0;
    List<StructReward>  _Present       = null;
    List<StructPvaiLog> _RecordInfo    = null;

    public bool bRoomMaster {
        get
        {
            return _bRoomMaster;
        }

        set
        {
            _bRoomMaster = value;
        }
    }

    /// <summary>
    /// Starts at -1 and changes only through the property; neither Init nor Clear_bw resets it.
    /// </summary>
    int            _Reputation = -1;

    public int Reputation {
        get
        {
            return _Reputation;
        }

        set
        {
            _Reputation = value;
        }
    }

    public string RoomName_bw {
        get
        {
            return _strRoomName;
        }

        set
        {
            _strRoomName = value;
        }
    }

    public bool Ready_bw {
        get
        {
            return _bReady;
        }

        set
        {
            _bReady = value;
        }
    }

    List<PVPRoleCard_bw> _RoleList = new List<PVPRoleCard_bw>();

    /// <summary>
    /// 名称： RoleList
    /// 描述： 房屋中所有的玩家信息 数据
    /// 类型： 成员变量
    /// 参数： 无
    /// </summary>
    public List<PVPRoleCard_bw> RoleList {
        get
        {
            return _RoleList;
        }

        set
        {
            _RoleList = value;
        }
    }

    /// <summary>
    /// 竞技场初始化函数
    /// </summary>
    /// <param name="data">竞技场初始化数据</param>
    public void Init( S2CStructEnterInfo data )
    {
        // 初始化竞技场
        Clear_bw();

        // Counters are set after Clear_bw, so they come from the enter message; the record list
        // and rewards are left as they were.
        _nPVPLeftCount = data.pvp_count;
        _ArenaNumber   = data.pvai_count;
        _nWinNumber    = data.pvp_victory_info.win_times;
        _nFailNumber   = data.pvp_victory_info.lose_times;
    }

    /// <summary>
    /// 竞技场清空函数
    /// </summary>
    public void Clear_bw()
    {
        // Resets only the room side: the master flag, the ready flag and the role list. The role
        // list is emptied and then replaced, so anyone still holding the old list reference sees
        // it empty.
        _bRoomMaster = false;
        _bReady      = false;
        _RoleList.Clear();
        _RoleList = new List<PVPRoleCard_bw>();

        foreach( PVPRoleCard_bw item in _RoleList )
        {
            item.Reset_bw();
        }
    }
}
