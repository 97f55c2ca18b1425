/*
 * Holds the room's seat array and the local player's place in it; the array index is the seat
 * order the server uses. DisplayCreate sets up a new room with the local player as master in seat
 * 0, and Display rebuilds all seats from a room-enter message. EnterRoomSeat and OperateRoomSeat
 * apply single-seat updates. The begin button starts the game for the master and toggles ready for
 * everyone else. Master clicks on seats send open, close and kick operations. PVEMoreMgr_bw calls
 * these entry points and reads CurrRoomId.
 */
using UnityEngine;
using socket_struct;
//多人房间管理器，信息管处理类
public class RoomSeatsMgr : MonoBehaviour
{
    public RoomSeatMgr[] _RoomSeats;    //多个房间管理器容器
    public PVEMoreMgr_bw _PveMore;         //多个房间管理器
    public UILabel _BtnLabel;           //按钮信息
    /// <summary>
    /// Whether the local player owns the room; seats read it to decide on kick buttons.
    /// </summary>
    public bool _IsMaster;              //是否为房主
    public GameObject _BeginButton;     //开始按钮
    /// <summary>
    /// The seat holding the local player, or null when it is not known. Its status drives the ready
    /// toggle and the button label.
    /// </summary>
    private RoomSeatMgr _CurrPlayerSeat;//房间主管理器
    private int _RoomId;                //房间ID
    
    public bool OperateRoomSeat(int seatId, int state)
    {
        // Returns true only for an open or close update on a seat whose RoleId is the local
        // role's; PVEMoreMgr_bw takes that to mean this client left the room. Out-of-range seat
        // ids are ignored, and any other state is handled as a ready change.
        if (_RoomSeats != null && seatId >= 0 && seatId < _RoomSeats.Length)
        {
            RoomSeatMgr roomSeat = _RoomSeats[seatId];
            if (roomSeat != null)
            {
                if (state == EPVEMoreSeatStatus.E_CLOSE)
                {
                    roomSeat.SetClose(true);
                    roomSeat.Status = state;
                    if (roomSeat.RoleId == Game.ClientRoleInfo.role_id)
                    {
                        return true;
                    }
                }
                else if (state == EPVEMoreSeatStatus.E_OPEN)
                {
                    roomSeat.Status = state;
                    roomSeat.DisplayRoleOp(this, false, false);
                    // DisplayRoleOp clears the seat view, but SetClose(false) keeps RoleId, so
                    // this still compares against the occupant who was just removed.
                    if (roomSeat.RoleId == Game.ClientRoleInfo.role_id)
                    {
                        return true;
                    }
                }
                else
                {
                    roomSeat.Status = state;
                    // Ready and unready updates only refresh the mark and the button label.
                    roomSeat.SetReadyState(state == EPVEMoreSeatStatus.E_READY);
                    SetButtonLabel();
                }

            }
        }
        return false;
    }

    //进入座位
    public void EnterRoomSeat(StructPveBattleRoomPlace roomSeat)
    {
        // roomSeat.order indexes _RoomSeats; orders outside the array are dropped.
        if (roomSeat != null && _RoomSeats != null && roomSeat.order >= 0 && roomSeat.order < _RoomSeats.Length)
        {
            RoomSeatMgr rsp = _RoomSeats[roomSeat.order];
            // When the incoming player is the local role, that seat becomes _CurrPlayerSeat and
            // the master flag is taken from the message.
            if (roomSeat.player != null && roomSeat.player.role_id == Game.ClientRoleInfo.role_id)
            {
                _CurrPlayerSeat = rsp;
                _IsMaster = (roomSeat.isMaster == 1);
            }
            rsp.DisplayInfo(roomSeat, this);
            SetButtonLabel();
        }
    }

    //生成房间
    public void DisplayCreate(int roomId)
    {
        // A non-positive id is ignored and leaves the previous room state in place.
        if(roomId>0)
        {
            _IsMaster = true;
            _RoomId = roomId;
            _CurrPlayerSeat = null;
            if( _RoomSeats != null)
            {
                //其他七个管理器实现关闭状态更换
                foreach (RoomSeatMgr rsm in _RoomSeats)
                {
                    if( rsm != null)
                    {
                        // Every seat is first cleared, opened and stripped of its master flag;
                        // then seat 0 is given to the creator.
                        rsm.DisplayRoleOp(this, false, false);
                        rsm.MasterRoom = false;
                    }
                }
                //实现管理器实现关闭状态更换
                if (_RoomSeats.Length > 0)
                {
                    _RoomSeats[0].DisplayCreaterRole(this);
                    // Seat 0 gets the creator's RoleId and master flag so later open or close
                    // updates and kick checks recognise the creator.
                    _RoomSeats[0].RoleId = Game.ClientRoleInfo.role_id;
                    _RoomSeats[0].MasterRoom = true;
                    _CurrPlayerSeat = _RoomSeats[0];
                    if( _BeginButton!=null)
                    {
                        _BeginButton.SetActiveRecursively(true);
                        _BtnLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4015);
                    }
                }
                SetButtonLabel();
            }
        }
    }
    //获得 索引座椅
    public int GetIndexSeat(RoomSeatMgr seat)
    {
        // Matching is by reference; -1 means the seat is not in the array.
        if (seat != null && _RoomSeats != null)
        {
            for (int i = 0; i < _RoomSeats.Length; i++)
            {
                if (_RoomSeats[i] == seat)
                {
                    return i;
                }
            }
        }
        return -1;
    }
    //给成员名称 等级 信息赋值
    public void Display(S2CStructPveRoomEnter enterRoom)
    {
        // The master flag and own seat are reset before parsing, so they stay false and null if
        // the message lacks the local role.
        _IsMaster = false;
        _CurrPlayerSeat = null;
        if (enterRoom != null)
        {
            _RoomId = enterRoom.room_id;
            if (_RoomId > 0)
            {
                gameObject.SetActiveRecursively(true);
                if (_RoomSeats != null)
                {
                    foreach (RoomSeatMgr rsm in _RoomSeats)
                    {
                        if (rsm != null)
                        {
							rsm.DisplayRoleOp(this,false,false);
							rsm.RoleId = 0;
							rsm.MasterRoom = false;
                        }
                    }
                }
                if (enterRoom.room_places != null)
                {
                    // Places map to seats by list position; places beyond the seat array are
                    // skipped.
                    for (int i = 0; i < enterRoom.room_places.Count; i++)
                    {
                        StructPveBattleRoomPlace roomPlace = enterRoom.room_places[i];
                        if (roomPlace != null && i < _RoomSeats.Length)
                        {
                            RoomSeatMgr roomSeat = _RoomSeats[i];
                            if (roomPlace.player != null)
                            {
                                if (roomPlace.isMaster == 1)
                                {
                                    if (roomPlace.player.role_id == Game.ClientRoleInfo.role_id)
                                    {
                                        _IsMaster = true;
                                    }
                                    // MasterRoom and RoleId are set before DisplayInfo, so the
                                    // seat hides its ready mark and kick button accordingly.
                                    roomSeat.MasterRoom = true;
                                }
                                if (roomPlace.player.role_id == Game.ClientRoleInfo.role_id)
                                {
                                    _CurrPlayerSeat = roomSeat;
                                }
                                roomSeat.RoleId = roomPlace.player.role_id;
                            }
                            roomSeat.DisplayInfo(roomPlace, this);
                        }
                    }
                }
                SetButtonLabel();
            }
        }
    }
    //开始按钮点击事件
    public void OnClickBegin()
    {
        // The master sends the start request. Everyone else flips their own seat between E_UNREADY
        // and E_READY, refreshes the label, then sends the new status with their seat index.
        // Example: an unready player clicks, the seat becomes E_READY, and E_READY is sent. Any
        // other status is sent unchanged.
        if (_IsMaster)
        {
            //开始游戏
            Game.CurSceneAttrInfo.IfPveDuorenServer = true;
            GameSendMsg.MutiplePveRoomStart(_RoomId);
        }
        else
        {
            //准备中
            if (_CurrPlayerSeat != null)
            {
                if (_CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_UNREADY)
                {
                    _CurrPlayerSeat.Status = EPVEMoreSeatStatus.E_READY;
                }
                else if (_CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_READY)
                {
                    _CurrPlayerSeat.Status = EPVEMoreSeatStatus.E_UNREADY;
                }
            }
            SetButtonLabel();
			if (_CurrPlayerSeat != null)
				GameSendMsg.MutiplePveRoomOperate (_RoomId, GetIndexSeat(_CurrPlayerSeat), _CurrPlayerSeat.Status);
        }
    }
    //移除房间座位玩家
    public void OnRemoveRoomSeatPlayer(RoomSeatMgr roomSeat)
    {
        if (!_IsMaster)
        {
            return;
        }

        // Only occupied seats, unready or ready, can be kicked. DisplayRoleOp resets the seat's
        // status to E_OPEN, so E_OPEN is sent for that seat index. The kicked client's
        // OperateRoomSeat then sees its own RoleId and returns true.
        if (roomSeat.Status == EPVEMoreSeatStatus.E_UNREADY || roomSeat.Status == EPVEMoreSeatStatus.E_READY)
        {
            roomSeat.DisplayRoleOp(this, false, false);
			GameSendMsg.MutiplePveRoomOperate (_RoomId, GetIndexSeat(roomSeat), roomSeat.Status);

        }
    }
    //座位点击事件
	public void OnRoomSeatClose(RoomSeatMgr roomSeat)
	{
		// Master-only toggle: an open seat is closed and a closed seat reopened, and DisplayRoleOp
		// sets the new status that is then sent. Occupied seats keep their status, and that status
		// is sent as it is.
		if(!_IsMaster){return;}

		if(roomSeat.Status == EPVEMoreSeatStatus.E_OPEN)
		{
			roomSeat.DisplayRoleOp(this, false, true);
		}
		else if(roomSeat.Status == EPVEMoreSeatStatus.E_CLOSE)
		{
			roomSeat.DisplayRoleOp(this, false, false);
		}
		GameSendMsg.MutiplePveRoomOperate (_RoomId, GetIndexSeat(roomSeat), roomSeat.Status);
	}
    
    public void SetButtonLabel()
    {
        // The master always sees GC_Text_4015. Others see GC_Text_5 when ready and GC_Text_4016
        // when unready. With no own seat, or with any other status, the label is left as it was.
        if (_BtnLabel != null)
        {
            if (_IsMaster)
            {
				_BtnLabel.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_4015);
            }
            else if (_CurrPlayerSeat != null)
            {
                if (_CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_READY)
                {
					_BtnLabel.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_5);
                }
                else if (_CurrPlayerSeat.Status == EPVEMoreSeatStatus.E_UNREADY)
                {
					_BtnLabel.text = ExlDataMgr.GetText (GCGameText_bw.GC_Text_4016);
                }
            }
        }
    }
    //获得房间当前房间ID
    public int CurrRoomId
    {
        get
        {
            // Stays 0 until a room is created or entered; PVEMoreMgr_bw sends a leave request only
            // when it is above 0.
            return _RoomId;
        }
    }
}
