/*
 * Drives the multiplayer copy screen. Awake sets the hall state, hands this manager to RoomHallMgr
 * and caches the copy rows for one battle id; Start then builds one CopyItemMgr entry per cached
 * row. Server messages move _RoomStatus between hall, room and start-game, switch the left panel
 * between the copy list and the troop view, and forward seat data to RoomSeatsMgr. GetMGameScene
 * serves copy info to the child items and loads missing rows from ExlDataMgr.GameCopy on demand.
 * Prompt and disconnect handlers are attached to the Game singleton only while the component is
 * enabled.
 */
using UnityEngine;
using socket_struct;
using System.Collections.Generic;
using System;
//多人副本
public class PVEMoreMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Holds one EPVEMoreUIStatus value. It is public because RoomInfoMgr reads it to refuse
    /// entering a second room.
    /// </summary>
    public int _RoomStatus;    //房间状态
    public GameObject _CopyInfoObject;      //副本信息物体
    public GameObject _TroopInfoObject;     //副本队伍物体
    public GameObject _CopyItemPrefab;      //副本子项预制物
    public RoomSeatsMgr _RoomControl;       //房间信息管理器
    public RoomHallMgr _HallControl;        //大厅管理器
    public UILabel _Label;                  //房间信息表签
    public TipsMgr_bw _TipsCentre;             //提示管理器
    public UIGrid _CopyGrid;                //副本信息队列物体

    /// <summary>
    /// Stays null until the first AddGameScene call, and GetMGameScene returns null while it is
    /// null.
    /// </summary>
    private List<GameScenePojo> _MGameScenes;   //副本场景容器
    private int _OrderId;                  //队伍上限,0,2(2V2),3(3V3),5(5V5)
    /// <summary>
    /// Set only by LoadScenes and 0 otherwise. RoomHallMgr sends no room-list request while it is
    /// 0.
    /// </summary>
    private int _BattleId;               //战场ID

    //加载场景副本多人副本
    private void LoadScenes(int battleId)
    {
        // Rows whose TownsType equals battleId are collected in one forward pass. The pass stops
        // at the first non-matching row after a match, so only the first contiguous block is kept.
        // Example: TownsType values 400, 500, 500, 600, 500 with battleId 500 add rows 1 and 2 and
        // stop at row 3. The row fetched by index battleId only gates the scan through its
        // TownsType field.
        if (battleId > 0 && ExlDataMgr.GameCopy != null)
        {
            _BattleId = battleId;
            int count = ExlDataMgr.GameCopy.GetRowCount();
            if (count > 0)
            {
                int gameTypeCursor = 0;//标记一下 相同类型的 pve副本是 那几行

                ExlRow_bw tempRow = ExlDataMgr.GameCopy.GetRowByIndex(battleId);
                if (tempRow.GetRowField(ExlField_GameCopy.TownsType) != null)
                {
                    bool isEqualRowType = false;
                    int temp_count = 0;
                    for (int i = 0; i < count; i++)
                    {
                        ExlRow_bw cRow = ExlDataMgr.GameCopy.GetRowByNum(i);
                        int cTownsType = Convert.ToInt32(cRow.GetRowField(ExlField_GameCopy.TownsType));
                        //找到相同类型的 加入到 场景表中
                        if (cTownsType == battleId)
                        {                            
                            AddGameScene(cRow);
                            isEqualRowType = true;
                            ++temp_count;//我在查完第一次后 在往下查 就可以减少查询次数
                            
                        }//我已经找到 相同类型的那几行了 跳出循环
                        else if (isEqualRowType)
                        {                            
                            break;
                        }                        
                    }
                }
            }
        }
    }
    //关闭
    private void OnClose()
    {
        // The hall state leaves for the city scene. The room state sends a leave request when a
        // room id is known and then returns to the hall view. The create and start-game states do
        // nothing.
        switch (_RoomStatus)
        {
            case EPVEMoreUIStatus.E_DA_TING:
                Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
                break;
            case EPVEMoreUIStatus.E_ROOM:
                if (_RoomControl.CurrRoomId > 0)
                {
                    GameSendMsg.MutiplePveRoomLevel(_RoomControl.CurrRoomId);
                }
                CloseRoom();
                break;
        }
    }
    //退出房间
    private void CloseRoom()
    {
        // Only changes local UI state and sends nothing, so the server is informed elsewhere, as
        // OnClose does before calling this.
        _RoomStatus = EPVEMoreUIStatus.E_DA_TING;
        LeftGameObjectChange(0);
        _Label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6091);
    }
    //游戏开始
    private void EndHandler(int status)
    {
        // Only E_ROOM changes the panel; any other status is just stored.
        _RoomStatus = status;
        switch (_RoomStatus)
        {
            case EPVEMoreUIStatus.E_ROOM:
                {
                    LeftGameObjectChange(1);
                }
                break;
        }
    }
    //进入房间
    public void EnterRoomSeat(S2CStructPveEnterRoomPlace enterRoomSeat)
    {
        // Seat updates that arrive outside the room state are dropped.
        if (enterRoomSeat != null && _RoomStatus == EPVEMoreUIStatus.E_ROOM)
        {
            _RoomControl.EnterRoomSeat(enterRoomSeat.room_place);
        }
    }
    //生成房间
    public void CreateRoom(S2CStructPveRoomCreate createRoom)
    {
        if (createRoom != null)
        {
            _RoomStatus = EPVEMoreUIStatus.E_ROOM;
            // Without a hall, the panel switch is skipped, but the status and the room display
            // still update.
            if (_HallControl != null)
            {
                LeftGameObjectChange(1);
            }
            //根据创建房间信息中副本ID查询副本信息
            GameScenePojo gsp = GetMGameScene(createRoom.copy_id);
            //显示副本信息
            if (_Label != null)
            {
                // The name comes from GetMGameScene, which loads the copy row on a cache miss.
                _Label.text = gsp.CopyName;
            }
            //生成房间
            _RoomControl.DisplayCreate(createRoom.room_id);
        }
    }
    //进入房间 ----由房间ID知当前复本信息
    public void EnterRoom(S2CStructPveRoomEnter enterRoom)
    {
        if (enterRoom != null)
        {
            _RoomStatus = EPVEMoreUIStatus.E_ROOM;
            //显示队伍信息
            LeftGameObjectChange(1);
            if (_Label != null)
            {
                // GetRoomItemById creates and pools a new hall entry when the id is unknown; in
                // that case this label copies that new entry's unset text.
                _Label.text = _HallControl.GetRoomItemById(enterRoom.room_id)._CopySceneName.text;
            }
            _RoomControl.Display(enterRoom);
        }
    }
    //开始游戏
    public void RoomStart(S2CStructPveRoomStart roomStart)
    {
        if (roomStart != null && _HallControl != null)
        {
            // room is null only when the id is not pooled and no room prefab is set, because
            // GetRoomItemById otherwise creates an entry.
            RoomInfoMgr room = _HallControl.GetRoomItemById(roomStart.room_id);
            if (room != null)
            {
                //改变房间状态
                _RoomStatus = EPVEMoreUIStatus.E_START_GAME;

                //发送 角色信息 的消息
                Game.PlayerInfoList = roomStart.player_attrs;

                //发送场景消息 会自动到达角色信息完毕
                //先让场景知道自己是 多人副本
                Game.CurSceneAttrInfo.EnterPveMoreGame(roomStart.room_id,roomStart.copy_id);
            }
        }
    }
    //操作房间座位
    public void OperateRoomSeat(S2CStructPveOperateRoomPlace operateRoomSeat)
    {
        // RoomSeatsMgr.OperateRoomSeat returns true when an open or close update hits the seat
        // recorded for the local role, so this client falls back to the hall view.
        if (operateRoomSeat != null && _RoomStatus == EPVEMoreUIStatus.E_ROOM && _RoomControl.OperateRoomSeat(operateRoomSeat.place_id, operateRoomSeat.state))
        {
            CloseRoom();
        }
    }
    //根据副本ID获取副本信息对象 信息表添加信息
    public GameScenePojo GetMGameScene(int id)
    {
        //有副本ID有副本数据表 有_MGameScenes从里面判对应副本ID 有则返回
        if (id > 0 && _MGameScenes != null)
        {
            // A cache hit returns the first entry with a matching CopyID. On a miss, the row is
            // loaded by id and the list is searched again, so the result is null when the table
            // has no such row or its CopyID differs from id. An id of 0 or below, or a cache that
            // is still null, returns null without loading.
            foreach (GameScenePojo gsp in _MGameScenes)
            {
                if (gsp.CopyID == id)
                {
                    return gsp;
                }
            }
            //没有，就添加
            AddGameScene(id);

            foreach (GameScenePojo gsp in _MGameScenes)
            {
                if (gsp.CopyID == id)
                {
                    return gsp;
                }
            }
        }
        return null;
    }
    //加载场景副本多人副本 _MGameScenes列表中添加xml中信息
    public void AddGameScene(ExlRow_bw line)
    {
        // The list is created even when the row is then rejected. Rows are appended without a
        // duplicate check, so the same copy can appear twice.
        if (_MGameScenes == null)
        {
            _MGameScenes = new List<GameScenePojo>();
        }
        if (ExlDataMgr.GameCopy != null && line != null)
        {
            GameScenePojo gsp = new GameScenePojo();
            gsp.LoadConfig(ExlDataMgr.GameCopy, line);
            _MGameScenes.Add(gsp);
        }
    }
    //根据副本ID添加_MGameScenes副本信息
    public void AddGameScene(int id)
    {
        if (id > 0 && ExlDataMgr.GameCopy != null)
        {
            // GetRowByIndex is keyed by copy id here, the same lookup LoadScenes uses with the
            // battle id.
            ExlRow_bw element = ExlDataMgr.GameCopy.GetRowByIndex(id);
            if (element != null)
            {
                AddGameScene(element);
            }
        }
    }
    //刷新房间列表
    public void RefreshRoomList(socket_struct.S2CStructPveRoomList roomList)
    {
        if (_HallControl != null)
        {
            // Every pooled entry is hidden first, and only entries named in the message are
            // reactivated. Rooms missing from the message therefore stay hidden, and a null
            // message leaves the list empty.
            _HallControl.ClearRoomListInfo();
            if (roomList != null)
            {
                //给房间管理列表添加房间信息
                _HallControl.RefreshRoomListInfo(roomList.rooms);
            }
        }
    }
    //提示管理器更新
    private void OnTishiCentreDisplay(int text_id, string text, int color)
    {
        if (_TipsCentre == null)
        {
            return;
        }
        // If the tips object is hidden, it is reactivated with its children before the text is
        // set.
        if (_TipsCentre.gameObject.active == false)
        {
            _TipsCentre.gameObject.SetActiveRecursively(true);
        }
        _TipsCentre.SetText(text_id, text, color);
    }
    //生成复本List
    private void CreateCopyList()
    {
        if (_MGameScenes != null && _MGameScenes.Count > 0)
        {
            foreach (GameScenePojo gsp in _MGameScenes)
            {
                // Each entry is parented to the grid and drags the grid. Setting repositionNow
                // after the loop lays out all entries once.
                GameObject cCopyItem = NGUITools.AddChild(_CopyGrid.gameObject, _CopyItemPrefab);
                UIDragObject uiDrag = cCopyItem.GetComponent<UIDragObject>();
                uiDrag.target = _CopyGrid.transform;
                CopyItemMgr itemMgr = cCopyItem.GetComponent<CopyItemMgr>();

                // Reward_2_1 feeds the money label and Reward_1_1 the prestige label.
                // Convert.ToInt32 throws FormatException if either is a non-numeric string.
                int rwExp = System.Convert.ToInt32(gsp.Reward_1_1);
                int rwGoldCoin = System.Convert.ToInt32(gsp.Reward_2_1);
                itemMgr.InitData(rwGoldCoin,rwExp, gsp.CopyName, gsp.CopyIcon, gsp.CopyID, this);
            }
            _CopyGrid.repositionNow = true;
        }
    }

    //左边窗口显示
    public void LeftGameObjectChange(int index)
    {
        // 0 shows the copy list and 1 the troop view; any other index leaves both panels as they
        // are.
        if (index == 0)
        {
            _CopyInfoObject.SetActiveRecursively(true);
            _TroopInfoObject.SetActiveRecursively(false);
        }
        else if (index == 1)
        {
            _CopyInfoObject.SetActiveRecursively(false);
            _TroopInfoObject.SetActiveRecursively(true);
        }
    }
    //关闭窗口
    private void CloseOnDisconnect()
    {

        // Opens the disconnect panel and frees assets no longer referenced.
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        Resources.UnloadUnusedAssets();
    }

    //销毁时
    private void OnDisable()
    {
        // Removing the handlers here pairs with OnEnable, so re-enabling never attaches them twice
        // and a disabled screen gets no prompt or disconnect calls.
        Singleton<Game>.Instance.DisplayPromptCenterEvt -= OnTishiCentreDisplay;
        Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect;
    }
    //开始游戏
    void OnEnable()
    {
        Singleton<Game>.Instance.DisplayPromptCenterEvt += OnTishiCentreDisplay;
        Singleton<Game>.Instance.NetDisconnectEvt += CloseOnDisconnect;
    }
    void Start()
    {
        // Runs after Awake has filled _MGameScenes, so the copy list has its rows.
        LeftGameObjectChange(0);
        CreateCopyList();
    }
    //初始化 状态为1 
    void Awake()
    {
        // InitData may enable the hall while BattleId is still 0, because LoadScenes runs
        // afterwards. Any request made on enabling is then skipped, and the first room-list
        // request comes from the hall's Update polling.
        _RoomStatus = EPVEMoreUIStatus.E_DA_TING;

        if (_HallControl != null)
        {
            //大厅管理类 传 自身
            _HallControl.InitData(this);
        }
        LoadScenes(500);
    }
    //战场ID大于0
    public int BattleId
    {
        // Stays 0 until LoadScenes accepts a positive id.
        get
        {
            return _BattleId;
        }
    }
	private void TestSetRoomSeats()
	{
        // Builds room 1 with a single open master seat holding the local role and runs it through
        // EnterRoom, which shows the room view without a server message.
        socket_struct.S2CStructPveRoomEnter enterRoom = new S2CStructPveRoomEnter();
        enterRoom.room_id = 1;
        StructPveBattleRoomPlace roomSeat = new StructPveBattleRoomPlace();
		roomSeat.isMaster = 1;
		roomSeat.status = EPVEMoreSeatStatus.E_OPEN;

        StructPlayerInfo playerInfo = new StructPlayerInfo();
		
		playerInfo.role_id = Game.ClientRoleInfo.role_id;
		playerInfo.role_name = Game.ClientRoleInfo.role_name;
		
		playerInfo.profession = Game.ClientRoleInfo.profession;
		playerInfo.role_level = Game.ClientRoleInfo.role_level;
		
		roomSeat.player = playerInfo;
		
		enterRoom.room_places.Add(roomSeat);
		
		EnterRoom(enterRoom);
	}
}
