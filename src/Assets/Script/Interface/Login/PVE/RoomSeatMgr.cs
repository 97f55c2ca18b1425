/*
 * Represents one seat of the room view. It shows the occupant's name, level and portrait, a lock
 * sprite for closed seats, a ready mark and a kick button. It keeps the seat's status, its role id
 * and whether it is the master's seat. RoomSeatsMgr fills it through DisplayCreaterRole,
 * DisplayInfo and DisplayRoleOp. The seat's click and kick handlers call back into that manager,
 * which decides whether the local player may act.
 */
using UnityEngine;
using socket_struct;

//单人单个房间管理器
public class RoomSeatMgr : MonoBehaviour
{
    public UILabel _UILevel; //等级label
    public UILabel _UIMaster;
    public GameObject _BtnRemove;   //移除按钮
    /// <summary>
    /// Portrait sprite names, indexed by profession.
    /// </summary>
    public string[] _ImgNames;          //1级图片
    public UISprite _UIImg;             //img头像
    public UILabel _UIName;             //名称
    public UILabel _UILevelLab;			//等级标签
    public UISprite _UIClose;			//锁

    public UISprite _UIReady;           //准备图片

    private RoomSeatsMgr _RoomMgr;      //房间管理器
    /// <summary>
    /// Marks this seat as the room master's. It hides the ready mark and kick button and makes the
    /// click and kick handlers do nothing.
    /// </summary>
    private bool _MasterRoom;           //房间是否为MASTER
    private int _status;                //状态
    private long _RoleId;               //角色ID
    //可视属性
    public bool Visible
    {
        get
        {
            return gameObject.active;
        }
        set
        {
            gameObject.SetActiveRecursively(value);
        }
    }
    //关闭状态
    public void SetClose(bool close)
    {
        // Closing also clears RoleId; opening leaves it. Either way _status ends as E_OPEN or
        // E_CLOSE, overwriting any ready state.
        if (_UIClose != null)
        {
            _UIClose.gameObject.SetActiveRecursively(close);
        }
        if (!close)
        {
            _status = EPVEMoreSeatStatus.E_OPEN;
        }
        else
        {
            _status = EPVEMoreSeatStatus.E_CLOSE;
            RoleId = 0;
        }
    }
    //得到房间信息 
    public void DisplayRoleOp(RoomSeatsMgr croom, bool display, bool close)
    {
        _RoomMgr = croom;
        _UIName.gameObject.SetActiveRecursively(display);
        _UILevel.gameObject.SetActiveRecursively(display);
        _UIImg.gameObject.SetActiveRecursively(display);

        SetClose(close);
        if (display)
        {
            // The kick button shows only for an occupied non-master seat, and only when the local
            // player is master.
            if (_MasterRoom || !_RoomMgr._IsMaster)
            {
                _BtnRemove.SetActiveRecursively(false);
            }
            else
            {
                _BtnRemove.SetActiveRecursively(true);
            }
        }
        else
        {
            _BtnRemove.SetActiveRecursively(false);
        }
        _UILevelLab.gameObject.SetActiveRecursively(display);
        if (MasterRoom)
        {
            SetReadyState(false);
        }
        else
        {
            // SetClose has just set _status to E_OPEN or E_CLOSE, so this passes false here.
            // DisplayInfo restores the real status and ready mark afterwards.
            SetReadyState(_status == EPVEMoreSeatStatus.E_READY);
        }
    }

    //可操作角色显示
    public void DisplayCreaterRole(RoomSeatsMgr croom)
    {
        _RoomMgr = croom;
        // _MasterRoom is set before DisplayRoleOp so the creator's own seat gets no kick button.
        _MasterRoom = true;
        DisplayRoleOp(croom, true, false);

        SetNameLabel(Game.ClientRoleInfo.role_name);
        SetLevel(Game.ClientRoleInfo.role_level);
        SetUIImg(Game.ClientRoleInfo.profession);

        SetReadyState(false);
    }

    //显示角色信息
    public void DisplayInfo(StructPveBattleRoomPlace roomSeat, RoomSeatsMgr croom)
    {
        _RoomMgr = croom;
        if (roomSeat != null)
        {
            StructPlayerInfo pInfo = roomSeat.player;
            // Closed seats and seats without a player show empty; only a closed status draws the
            // lock.
            if (roomSeat.status == EPVEMoreSeatStatus.E_CLOSE || roomSeat.player == null)
            {
                DisplayRoleOp(croom, false, (roomSeat.status == EPVEMoreSeatStatus.E_CLOSE));
            }
            else
            {
                DisplayRoleOp(croom, true, false);
                SetNameLabel(pInfo.role_name);
                SetLevel(pInfo.role_level);
                _RoleId = pInfo.role_id;
                // The server's status is stored after DisplayRoleOp, which had reset it to E_OPEN.
                _status = roomSeat.status;
                SetUIImg(pInfo.profession);

                if (MasterRoom)
                {
                    SetReadyState(false);
                }
                else
                {
                    SetReadyState((_status == EPVEMoreSeatStatus.E_READY));
                }
            }
        }
    }
    //开除按钮点击事件
    private void OnKickBtnClick()
    {
        // The master seat cannot be kicked; RoomSeatsMgr further requires the local player to be
        // master.
        if (!_MasterRoom)
        {
            _RoomMgr.OnRemoveRoomSeatPlayer(this);
        }
    }
    //设置准备状态
    public void SetReadyState(bool b)
    {
        if (_UIReady != null)
        {
            _UIReady.gameObject.SetActiveRecursively(b);
        }
    }
    //UIbutton click
    private void OnClick()
    {
        if (!_MasterRoom)
        {
            _RoomMgr.OnRoomSeatClose(this);
        }
    }
    //UIimg更换
    public void SetUIImg(int profession)
    {
        // Out-of-range professions leave the current sprite. Example: with 3 names, profession 2
        // picks the last one and profession 3 is ignored.
        if (_ImgNames != null && _ImgNames.Length > profession && profession >= 0 && _UIImg != null)
        {
            _UIImg.spriteName = _ImgNames[profession];
        }
    }
    //UILevel更换
    public void SetLevel(int level)
    {
        if (_UILevel != null)
        {
            // Example: level 12 shows "Lv12".
            _UILevel.text = "Lv" + level.ToString();
        }
    }
    //角色名称更换
    public void SetNameLabel(string name)
    {
        if (_UIName != null)
        {
            _UIName.text = name;
        }
    }
    //领取角色ID
    public long RoleId
    {
        get
        {
            return _RoleId;
        }
        set
        {
            _RoleId = value;
        }
    }
    //游戏状态
    public int Status
    {
        // Holds a raw EPVEMoreSeatStatus value. Setting it does not update the lock or ready
        // visuals.
        get
        {
            return _status;
        }
        set
        {
            _status = value;
        }
    }
    //房间MASTER
    public bool MasterRoom
    {
        get
        {
            return _MasterRoom;
        }

        set
        {
            _MasterRoom = value;
        }
    }
}
