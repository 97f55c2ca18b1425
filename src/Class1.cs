//-----------------------------------------------------------
using System;
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

/// <summary>
/// One row of the PVP room list. InitSelf fills the labels and parents the row under the list grid.
/// OnPress reports the row's position to the PVPRoomList_bw found two levels up. OnClick asks the
/// server to enter the room, but only while PVP attempts remain.
/// </summary>
public class PVPRoomItems_bw : MonoBehaviour
{
    public UILabel _IndexLabel = null;

    /// <summary>
    /// Position of this row among the grid's children when InitSelf ran.
    /// PVPRoomList_bw.OnSelectItem uses it as a GetChild index.
    /// </summary>
    public int _Index = 0;

    /// <summary>
    /// Server room id. It is shown in _IndexLabel and sent with the enter request.
    /// </summary>
    public int _RoomId = 0;

    public UILabel _RoomLabel = null;

    public UILabel _LevelLabel = null;

    public UILabel _StateLabel = null;

    public UILabel _TotalCountLabel = null;

    public UILabel _CurrentCountLabel = null;

    public GameObject _Selected = null;


    public void InitSelf(int nId, string sRoom, string sLevel,
        string sState, int nCurrent, int nTotal, Transform tParent)
    {
        _IndexLabel.text = nId.ToString();

        // The child count is read before the row is reparented further down, so it equals the
        // number of rows already under tParent. That is this row's zero-based position; for
        // example, the third row created sees 2.
        _Index = tParent.GetChildCount();

        _RoomId = nId;

        _RoomLabel.text = sRoom;

        _LevelLabel.text = sLevel;

        _StateLabel.text = sState;
        string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4019));

        _CurrentCountLabel.text = nCurrent.ToString();

        // The total is shown with a leading slash, for example "/4", so that it reads after the
        // current-count label as "3/4".
        _TotalCountLabel.text = "/" + nTotal;

        // Reparenting comes before the scale is set, so the scale written below is local to the
        // grid rather than to the row's old parent.
        transform.parent = tParent;

        Vector3 vSize = transform.localScale;
        vSize.x = 642;
        vSize.y = 3;
        vSize.z = 1;

        transform.localScale = vSize;

        // Every new row starts without the selection highlight.
        _Selected.SetActiveRecursively(false);

    }

    void OnPress()
    {
        // This assumes the row's parent is the grid and the grid's parent carries PVPRoomList_bw.
        // If either level is missing, the call throws.
        transform.parent.parent.gameObject.GetComponent<PVPRoomList_bw>().OnSelectItem(_Index);
    }

    void Awake()
    {
        _Selected.SetActiveRecursively(false);
    }

    void OnClick()
    {
        // The room name is stored before the branch, so it is kept even when entry is refused.
        Game.BattleVSPlayer.RoomName_bw = _RoomLabel.text;

        // The enter request is sent only while PVPLeftCount is positive. Otherwise prompt text
        // 4042 is shown and no message goes to the server.
        if (Game.BattleVSPlayer.PVPLeftCount > 0)
        {
            GameSendMsg.PvpRoomEnter_bw(_RoomId);
        }
        else
        {
            Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), 2);
        }
    } 
}
//-----------------------------------------------------------

public class PVPRoomList_bw : MonoBehaviour
{
    /// <summary>
    /// Grid holding the room rows. FillItem_bw rebuilds its children, and OnSelectItem addresses
    /// them by child position, which matches each row's _Index.
    /// </summary>
    public UIGrid _List = null;

    public GameObject _RoomItemProfab = null;

    public PVPRoomWnd_bw _RoomWnd = null;

    public PVPMainWnd_bw _MainWnd = null;

    /// <summary>
    /// The flag argument is not read. The room window is shown only when _MainWnd is assigned;
    /// otherwise nothing happens.
    /// </summary>
    public void RoomShow(bool b)
    {
        if (_MainWnd)
        {
            _MainWnd.ShowRoomWnd_bw();
        }
    }

    void Awake()
    {
        // Index -1 only clears the highlight on any rows already in the grid.
        OnSelectItem(-1);
    }

    public void FillItem_bw(List<StructPvpBattleRoom> rooms)
    {
        // Old rows are removed immediately rather than at frame end, so each new row's InitSelf
        // counts from zero children.
        NGUITools.RemoveChildImmediate(_List.transform);

        foreach (StructPvpBattleRoom item in rooms)
        {
            GameObject obj = Instantiate(_RoomItemProfab) as GameObject;

            PVPRoomItems_bw script = obj.GetComponent<PVPRoomItems_bw>();

            string strState = string.Empty;
            // Raedy maps to text 4018 and Waiting to text 4019. Any other state leaves the state
            // label empty.
            if (item.state == (int)EM_PvpRoleState.Raedy)
            {
                strState = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4018);
            }
            else if (item.state == (int)EM_PvpRoleState.Waiting)
            {
                strState = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4019);
            }

            // The room label is text 6074 followed by the room id. The owner's name goes into the
            // level label slot.
            script.InitSelf(item.room_id, ExlDataMgr.GetText(6074) + item.room_id.ToString(), item.ownerName, strState, item.playerCount, item.size, _List.transform);
        }

        // Layout runs once, after every row has been parented.
        _List.Reposition();
    }

    /// <summary>
    /// First clears the highlight on every row, then lights the row at position index. Passing -1
    /// leaves all rows cleared. Any non-negative index must be below the child count, or GetChild
    /// fails.
    /// </summary>
    public void OnSelectItem(int index)
    {
        int iChildCount = _List.transform.GetChildCount();

        for (int i = 0; i < iChildCount; i++)
        {
            PVPRoomItems_bw item = _List.transform.GetChild(i).gameObject.GetComponent<PVPRoomItems_bw>();

            item._Selected.SetActiveRecursively(false);
        }

        if (index >= 0)
        {
            PVPRoomItems_bw item = _List.transform.GetChild(index).gameObject.GetComponent<PVPRoomItems_bw>();

            item._Selected.SetActiveRecursively(true);
        }
    }
}
//-----------------------------------------------------------

public class PVPRoomWnd_bw : MonoBehaviour
{
    /// <summary>
    /// Room window with seat cards. The server callbacks below update _PvpRoleInfo by seat number
    /// and keep the shared Game.BattleVSPlayer.RoleList pointing at occupied cards. _BMaster
    /// chooses between the Start and Ready buttons.
    /// </summary>
    public GameObject _PvpBack = null;
    public GameObject _PvpHall = null;
    /// <summary>
    /// Seat cards indexed by seat number. OnRoomPlayers_bw accepts seats 0 to 3, and Reset_bw
    /// writes each card's _Seat from its array position.
    /// </summary>
    public PVPRoleCard_bw[] _PvpRoleInfo; // 4个玩家的信息
    public GameObject _PvpCreate = null; // 创建
    public GameObject _PlayerPrefab = null;

    public UILabel _RoomName = null;
    public UILabel _PvpReady = null; // 所有玩家准
    public UILabel _lbStart;   // 开始按钮文字
    public UILabel _lbQuit;    // 退出按钮文字
    public UIImageButton _BtnStart = null;
    public UIImageButton _BtnReady = null;
    public UIImageButton _BtnQuit = null;
    private Transform _Trans;
    public bool _BMaster = false; //根据标志判断 我是房主还是普通玩家，显示不同的按钮 ，服务器传

    void Awake()
    {
        _Trans = transform;

        // Default layout is the non-owner one: Start hidden, Ready shown.
        _BtnStart.gameObject.SetActiveRecursively(false);
       
        _BtnReady.gameObject.SetActiveRecursively(true);
    }

    void OnEnable()
    {
        // Each time the window is shown, the shared battle state and all seats are cleared before
        // the labels are set.
        Reset_bw();
        _lbStart.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4015);   // 开始按钮文字
        _lbStart.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4015);
    }

    /// <summary>
    /// Clears Game.BattleVSPlayer, drops owner status and resets every card. It then gives each
    /// card a _Seat equal to its array index, which is what findPlayer_bw matches on. Finally it
    /// restores the non-owner buttons and ready text 4016.
    /// </summary>
    void Reset_bw()
    {
        Game.BattleVSPlayer.Clear_bw();

        _BMaster = false;

        int i = 0;
        foreach (PVPRoleCard_bw item in _PvpRoleInfo)
        {
            item.Reset_bw();
            item._Seat = i++;
        }

        _BtnStart.gameObject.SetActiveRecursively(_BMaster);
       
        _BtnReady.gameObject.SetActiveRecursively(!_BMaster);

        _PvpReady.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4016);
    }

    /// <summary>
    /// Called when the local player creates a room. The player becomes owner in seat 0. A
    /// StructPlayerInfo is built from the client role and the equipped fashion, body and weapon
    /// items, and card 0 is filled as ready and owner.
    /// </summary>
    public void OnRoomCreated_bw(int roomId)
    {
        
        _BMaster = true;
        StructBattleRoomPlayer playerData = new StructBattleRoomPlayer();


        // 房主
        Game.BattleVSPlayer.bRoomMaster = true;
        playerData.place = 0;

        StructPlayerInfo role_Player = new StructPlayerInfo();
        role_Player.role_name = Game.ClientRoleInfo.role_name;
        role_Player.role_level = Game.ClientRoleInfo.role_level;
        role_Player.profession = Game.ClientRoleInfo.profession;
        role_Player.honor = Game.ClientRoleInfo.honor;

        ClientItem fashion = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
        // Fashion needs only a non-null item. Body and weapon below also require a non-null Const
        // before their ids are copied.
        if (fashion != null)
        {
            role_Player.fashion_id = fashion.GetItemID_bw();
        }
        ClientItem body = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
        if (body != null && body.Const != null)
        {
            role_Player.body = body.GetItemID_bw();
        }
        ClientItem weapon = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if (weapon != null && weapon.Const != null)
        {
            role_Player.weapon = weapon.GetItemID_bw();
        }
     
        // The owner card is shown ready as well as owner.
        _PvpRoleInfo[0].UpdateRoleData_bw(role_Player, true, true);

        role_Player.role_id = Game.ClientRoleInfo.role_id;

        // 按钮显示
        _BtnStart.gameObject.SetActiveRecursively(_BMaster);
      
        _BtnReady.gameObject.SetActiveRecursively(!_BMaster);

        // When no listed card has seat 0 the owner card is appended; otherwise it is written to
        // list position 0.
        if (findPlayer_bw(0) == -1)
        {
            Game.BattleVSPlayer.RoleList.Add(_PvpRoleInfo[0]);
        }
        else
        {
            Game.BattleVSPlayer.RoleList[0] = _PvpRoleInfo[0];
        }
    }

   /// <summary>
   /// Linear scan of RoleList. Returns the list position of the first card whose _Seat equals seat,
   /// or -1 if none does. For example, with seats [2, 0] listed, seat 0 gives 1.
   /// </summary>
   private int findPlayer_bw(int seat)
   {
       int i = 0;
       foreach (PVPRoleCard_bw role in Game.BattleVSPlayer.RoleList)
       {
           if (role._Seat == seat)
           {
               return i;
           }
           i++;
       }
       return -1;
   } 

    /// <summary>
    /// Applies the server's player list. For each entry with place 0 to 3, the nonzero isReday and
    /// isOwner flags become bools and the seat card is filled. RoleList then either gains that card
    /// or has its matching entry updated through Set. Entries with other places are skipped.
    /// </summary>
    public void OnRoomPlayers_bw(List<StructBattleRoomPlayer> players)
    {
        bool bFirst = false;
        foreach (StructBattleRoomPlayer item in players)
        {
            int iPlace = item.place;

            //移动 或许 重新设定
            if (item.place >= 0 && item.place <= 3)
            {
                bool bReady = false;

                if (item.isReday != 0)
                {
                    bReady = true;
                }

                bool bMaster = false;
                if (item.isOwner != 0)
                {
                    bMaster = true;
                }
                _PvpRoleInfo[item.place].UpdateRoleData_bw(item.player, bReady, bMaster); // 信息填充
                int iIndex = 0;

                iIndex = findPlayer_bw(item.place);

                if (iIndex == -1)
                {
                    Game.BattleVSPlayer.RoleList.Add(_PvpRoleInfo[item.place]); // 这个玩家
                }
                else
                {
                    Game.BattleVSPlayer.RoleList[iIndex].Set( _PvpRoleInfo[item.place]);
                }
             }
        }
    }

    /// <summary>
    /// Moves a player's data to another seat. The player's card is found in RoleList by role id,
    /// and its data is copied into the target seat card. RoleList then either gets the target card
    /// (replacing the old one) or has the seat's existing entry updated, and the old card is reset.
    /// The target seat must be a valid _PvpRoleInfo index.
    /// </summary>
    public void OnSeatMoved_bw(long roleId, int seat)
    {
        foreach (PVPRoleCard_bw item in Game.BattleVSPlayer.RoleList)
        {
            if (item._PlayerAttr != null && item._PlayerAttr.role_id == roleId)
            {
                _PvpRoleInfo[seat].UpdateRoleData_bw(item._PlayerAttr,item._BReady,item._BMaster);

                int iIndex = 0;

                iIndex = findPlayer_bw(seat);

                if (iIndex == -1)
                {
                    Game.BattleVSPlayer.RoleList.Remove(item);
                    Game.BattleVSPlayer.RoleList.Add(_PvpRoleInfo[seat]); // 这个玩家
                }
                else
                {
                    Game.BattleVSPlayer.RoleList[iIndex].Set(item);
                }

               // The old card is reset only after its data has been copied out.
               item.Reset_bw();
                // The break is required: RoleList may have been changed by Remove and Add, and
                // continuing a foreach over a modified List throws.
                break;
            }
        }
    }

    /// <summary>
    /// Handles a player leaving. If it is the local player, the whole window closes. Otherwise the
    /// card of masterId becomes owner and ready, and the leaving player's card is reset. Because of
    /// the else-if, a leaving role that is also masterId only gets the owner update.
    /// </summary>
    public void OnRoomOuted_bw(long roleId, long masterId)
    {
        if (roleId == Game.ClientRoleInfo.role_id) // 我自己退出
        {
            OnLeaveRoom_bw();

            return;
        }

        foreach (PVPRoleCard_bw item in Game.BattleVSPlayer.RoleList)
        {
            if (item._PlayerAttr != null)
            {
                if (item._PlayerAttr.role_id == masterId) //当前玩家 即是 房主
                {
                    item.SetMaster_bw();
                    item.SetReady_bw(true);

                    // When ownership passes to the local player, the buttons switch to the owner
                    // layout.
                    if (masterId == Game.ClientRoleInfo.role_id)
                    {
                        //设置自己westing 调用
                        Game.BattleVSPlayer.bRoomMaster = true; // 房主

                        _BMaster = true;
                        _BtnStart.gameObject.SetActiveRecursively(true);
                        _BtnReady.gameObject.SetActiveRecursively(false);
                    }
                }// 退出玩家 位置重置
                else if (item._PlayerAttr.role_id == roleId)
                {
                    item.Reset_bw();
                }
            }
        }
    }

    // 全/其他玩家  自己是否Westing根据 playerId
    public void OnPlayerReadyed_bw(bool bReady, long roleId)
    {
        // Only the local player's own ready state changes the status text: ready shows text 5, not
        // ready shows text 4016.
        if (roleId == Game.ClientRoleInfo.role_id)
        {
            Game.BattleVSPlayer.Ready_bw = bReady; // 自己准备状态
            
            if (bReady)
            {
                // 当前状态 未准备
                _PvpReady.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_5);
            }
            else
            {
                // 当前状态 准备
                _PvpReady.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4016);
            }
        }

        // Every player's card, the local one included, gets its ready mark. Only the first card
        // with that role id is updated.
        foreach (PVPRoleCard_bw item in Game.BattleVSPlayer.RoleList)
        {
            if (item._PlayerAttr != null && item._PlayerAttr.role_id == roleId)
            {
                item.SetReady_bw(bReady);

                break;
            }
        }
    }

    /// <summary>
    /// Acts only if the kicked role has a card in RoleList. A kick of the local player closes the
    /// window; any other kick just empties that player's card.
    /// </summary>
    public void OnKickRole_bw(long roleId)
    {
        foreach (PVPRoleCard_bw item in Game.BattleVSPlayer.RoleList)
        {
            if (item._PlayerAttr != null &&  item._PlayerAttr.role_id == roleId)
            {
                if (roleId == Game.ClientRoleInfo.role_id) // 是我自己
                {

                    OnLeaveRoom_bw();
                }
                else
                {
                    item.Reset_bw();
                }

                break;
            }
        }
    }

    /// <summary>
    /// Returns to the hall. The hall is activated before the lookup because GameObject.Find returns
    /// only active objects. A "HallWnd" object is then asked to refresh its room list, and the
    /// shared battle state is cleared last.
    /// </summary>
    void OnLeaveRoom_bw()
    {
        gameObject.SetActiveRecursively(false);
        _PvpHall.SetActiveRecursively(true);  // 竞技场大厅


        GameObject hallWnd = GameObject.Find("HallWnd");
        if (hallWnd != null)
        {
            PVPHallWnd_bw hallWndScript = hallWnd.GetComponent<PVPHallWnd_bw>();

            hallWndScript.ForceRequestRoomList_bw();
        }

        Game.BattleVSPlayer.Clear_bw();
    }
}
//-----------------------------------------------------------

public class BattleVSPlayerSummary_bw : MonoBehaviour
{
    /// <summary>
    /// End-of-battle summary for both player and AI battles. Each Open method shows the result at
    /// once if its data is stored, or subscribes to an event and waits. Update closes the panel
    /// automatically when _battleEndTime runs out.
    /// </summary>
    public GameObject _pvpAward;
    public GameObject _exitObj;
    public GameObject _operateUI;
    public GameObject _battleVsPlayerGO;
    public GameObject _battleVsAIGO;
    public UILabel _prestigeValue;
    public UILabel _honorValue;
    public UILabel _moneyValue;
    public UILabel _starValue;
    public GameObject _faildSprite;
    public GameObject _winSprite;
    public GameObject _bgSprite;
    public GameObject _confirmBtn;
    
    private bool _ifWin;

    /// <summary>
    /// Seconds counted down in Update. Once it is zero or below, OnClick runs on every Update until
    /// the object is deactivated.
    /// </summary>
    public float _battleEndTime = 5f; //战斗界面声明字段

    void Update()
    {
        _battleEndTime -= Time.deltaTime;
        if (_battleEndTime <= 0f)
        {
            OnClick(); // 执行点击回调
        }
    }

    /// <summary>
    /// OverOfArena handler. A result of 1 means a win. Each Gold or Stone reward overwrites rather
    /// than adds, so Gold rewards of 100 then 50 show "+50".
    /// </summary>
    void OnBattleVsAiEnd_bw(S2CStructPvaiEnd end)
    {
        int iMoney = 0, iStar = 0;
        bool bWin = (end.result == 1) ? true : false;

        foreach (StructReward item in end.rewards)
        {
            if (item.type == (int)Encourage_bw.Gold)
            {
                iMoney = (int)item.arg1; // 金钱
            }
            else
                if (item.type == (int)Encourage_bw.Stone)
                {
                    iStar = (int)item.arg1; // 星运石
                }
        }

        BattleVSAiOpen_bw(bWin, iMoney, iStar);

    }

    /// <summary>
    /// If the rewards have not arrived yet, it subscribes to OverOfArena and returns; the event
    /// later shows the panel through OnBattleVsAiEnd_bw. Otherwise it reads the stored Present list
    /// the same way.
    /// </summary>
    public void BattleVSAiOpen_bw(bool win)
    {
        if(Game.BattleVSPlayer.Present == null)
        {
            Game.BattleVSPlayer.OverOfArena += OnBattleVsAiEnd_bw;
            return;
        }

        int iMoney = 0, iStar = 0;

        foreach (StructReward item in Game.BattleVSPlayer.Present)
        {
            if (item.type == (int)Encourage_bw.Gold)
            {
                iMoney = (int)item.arg1; // 金钱
            }
            else
                if (item.type == (int)Encourage_bw.Stone)
                {
                    iStar = (int)item.arg1; // 星运石
                }
        }
        BattleVSAiOpen_bw(win, iMoney, iStar);
    }

    /// <summary>
    /// Shows the AI result with "+" before each amount, and sets active whichever of the win or
    /// fail sprites matches the result. Present is cleared so that a later open waits for new
    /// rewards.
    /// </summary>
    public void BattleVSAiOpen_bw(bool win, int money, int star)
    {
        gameObject.active = true;
        _battleVsAIGO.SetActiveRecursively(true);
        _moneyValue.text = "+" + money.ToString();
        _starValue.text = "+" + star.ToString();
        if (win)
        {
            _winSprite.active = true;
        }
        else
        {
            _faildSprite.active = true;
        }

        Game.BattleVSPlayer.Present = null;
    }
    /// <summary>
    /// Both handlers are removed whether or not they were added. Removing an absent handler from a
    /// C# event has no effect.
    /// </summary>
    void OnDestroy()
    {
        Game.BattleVSPlayer.OverOfArena -= OnBattleVsAiEnd_bw;

        Singleton<Game>.Instance.ChangePrestigeEvt -= OnPrestigeChange;
    }

    /// <summary>
    /// Hides _operateUI when one is assigned, and shows the background and confirm button each time
    /// the panel appears.
    /// </summary>
    void OnEnable()
    {
        if (_operateUI != null)
        {
            _operateUI.SetActiveRecursively(false);
        }
        _bgSprite.SetActiveRecursively(true);
        _confirmBtn.SetActiveRecursively(true);
    }

    /// <summary>
    /// A Reputation of -1 means the prestige result is not known yet. In that case the win flag is
    /// kept and ChangePrestigeEvt will finish the opening.
    /// </summary>
    public void BattleVSPlayerOpen_bw(bool bWin)
    {
        if (Game.BattleVSPlayer.Reputation != -1)
        {
            BattleVSPlayerOpen_bw(bWin, Game.BattleVSPlayer.Reputation, 0);
        }
        else
        {
            _ifWin = bWin;

            Singleton<Game>.Instance.ChangePrestigeEvt += OnPrestigeChange;
        }
    }

    /// <summary>
    /// For non-PVP battles, the battle UI is destroyed and the "BattleAIUI" scene is loaded. For
    /// PVP, the summary hides and the award panel is shown.
    /// </summary>
    void OnClick()
    {
        // 竞技场结束 关掉 战斗界面
        if (Game.CurSceneAttrInfo.BattleType != (int)ExlField_BattleType.PVP)
        {
            GameObject battleMgrObj = GameObject.Find("BattleMgr");
            if (battleMgrObj != null)
            {
                BattleMgr_bw battleMgr = battleMgrObj.GetComponent<BattleMgr_bw>();

                if (battleMgr != null)
                {
                    battleMgr.BattleUIAllDestory_bw();
                }
            }
        }

        if (Game.CurSceneAttrInfo.BattleType == (int)ExlField_BattleType.PVP)
        {
            gameObject.SetActiveRecursively(false);
            _pvpAward.SetActiveRecursively(true);
        }
        else
        {
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("BattleAIUI", GameClientStatus_bw.GC_PvplayerAsync);
        }
    }

    /// <summary>
    /// The honor argument is not read; the value comes from Game.BattleVSPlayer.Reputation. The
    /// handler unsubscribes itself, so it runs once per wait.
    /// </summary>
    public void OnPrestigeChange(int honor)
    {
        BattleVSPlayerOpen_bw(_ifWin, Game.BattleVSPlayer.Reputation, 0);

        Singleton<Game>.Instance.ChangePrestigeEvt -= OnPrestigeChange;
    } 

    /// <summary>
    /// honor goes to the prestige label and rongyu to the honor label. The one-argument overload
    /// passes 0, which shows "+0". Reputation is set back to -1 so the next open waits again.
    /// </summary>
    public void BattleVSPlayerOpen_bw(bool bWin, long honor, long rongyu)
    {
        gameObject.active = true;
        _battleVsPlayerGO.SetActiveRecursively(true);
        _prestigeValue.text = "+" + honor.ToString();
        _honorValue.text = "+" + rongyu.ToString();
        if (bWin)
        {
            _winSprite.active = true;
        }
        else
        {
            _faildSprite.active = true;
        }

        Game.BattleVSPlayer.Reputation = -1;
    }
}
//-----------------------------------------------------------

public class ChallengeUI_bw : MonoBehaviour
{

    /// <summary>
    /// Post-battle comparison of own versus opponent life, attack and defense. The values are
    /// fractions shown as percentages on bars and labels, plus one hint text for the stat that lags
    /// most.
    /// </summary>
    public UILabel _LabelSelfLife;

    public UILabel _labelSelfAttack;

    public UILabel _LabelSelfDefent;

    public UILabel _LabelOtherLife;

    public UILabel _labelOtherAttack;

    public UILabel _LabelOtherDefent;

    public UILabel _LabelText;

    public UISlider _BarSelfLife;

    public UISlider _BarSelfAttack;

    public UISlider _BarSelfDefent;

    public UISprite _SpriteSelfLife;

    public UISprite _SpriteSelfAttack;

    public UISprite _SpriteSelfDefent;

    public UISlider _BarOtherLife;

    public UISlider _BarOtherAttack;

    public UISlider _BarOtherDefent;

    public UISprite _SpriteShengLi;

    public UISprite _SpriteShiBai;

    public int _AddLifeTextId;

    public int _AddAttackTextId;

    public int _AddDefentTextId;

    public string _GoodColor = "barLv";

    public string _NoGoodColor = "barHong";

    public void Open(bool win, float selfLife, float selfAttack, float selfDefent, float otherLeft, float otherAttack,
        float otherDefent)
    {

        // Both result sprites are hidden first, so only the matching one is visible even on reuse.
        _SpriteShengLi.gameObject.SetActive(false);

        _SpriteShiBai.gameObject.SetActive(false);

        if (win)
        {
            _SpriteShengLi.gameObject.SetActive(true);
        }
        else
        {
            _SpriteShiBai.gameObject.SetActive(true);
        }

        // Each guard tests the label but writes the slider and sprite, so any row whose label is
        // assigned needs its slider assigned too.
        if (_LabelSelfLife != null)
        {
            _BarSelfLife.sliderValue = selfLife;
            // Only the player's own bars are coloured, by comparing each own value with the
            // opponent's.
            SetLabelColor(_SpriteSelfLife, selfLife, otherLeft);
        }

        if (_labelSelfAttack != null)
        {
            _BarSelfAttack.sliderValue = selfAttack;
            SetLabelColor(_SpriteSelfAttack, selfAttack, otherAttack);
        }

        if (_LabelSelfDefent != null)
        {
            _BarSelfDefent.sliderValue = selfDefent;
            SetLabelColor(_SpriteSelfDefent, selfDefent, otherDefent);
        }

        if (_LabelOtherLife != null)
        {
            _BarOtherLife.sliderValue = otherLeft;

        }

        if (_labelOtherAttack != null)
        {
            _BarOtherAttack.sliderValue = otherAttack;
        }

        if (_LabelOtherDefent != null)
        {
            _BarOtherDefent.sliderValue = otherDefent;
        }

        SetLabelValue(_LabelSelfLife, selfLife);

        SetLabelValue(_labelSelfAttack, selfAttack);

        SetLabelValue(_LabelSelfDefent, selfDefent);

        SetLabelValue(_LabelOtherLife, otherLeft);

        SetLabelValue(_labelOtherAttack, otherAttack);

        SetLabelValue(_LabelOtherDefent, otherDefent);

        DisplayLabelText(selfLife, otherLeft, selfAttack, otherAttack, selfDefent, otherDefent);

    }

    //update label
    private void SetLabelValue(UILabel label, float num)
    {
        if (label != null)
        {
            // Converts a fraction to a percent truncated to one decimal: 0.12345 becomes
            // floor(123.45) / 10, shown as "12.3%". Values are truncated, not rounded.
            label.text = (Mathf.Floor(num * 1000f) / 10f).ToString() + "%";
        }

    }

    //color sprite
    private void SetLabelColor(UISprite sprite, float value1, float value2)
    {
        if (sprite != null)
        {
            // A tie counts as not good, because only a strictly greater own value uses _GoodColor.
            if (value1 > value2)
            {
                sprite.spriteName = _GoodColor;
            }
            else
            {
                sprite.spriteName = _NoGoodColor;
            }
        }
    }

    /// <summary>
    /// Arguments come in (own, opponent) pairs for life, attack and defense. Each gap is opponent
    /// minus own. If no gap is positive, the text stays empty. Otherwise life is the default,
    /// attack wins if its gap is larger, and defense wins if its gap beats both, so ties favour the
    /// earlier stat. Example: gaps 0.2, 0.3 and -0.1 select the attack text.
    /// </summary>
    private void DisplayLabelText(float value11, float value12, float value21, float value22, float value31, float value32)
    {
        _LabelText.text = string.Empty;

        float _value = 0;
        float value_1 = value12 - value11;
        float value_2 = value22 - value21;
        float value_3 = value32 - value31;

        if (value_1 <= 0 && value_2 <= 0 && value_3 <= 0)
        {
            return;
        }

        _value = 1;

        if (value_1 < value_2)
        {
            _value = 2;
        }

        if (Mathf.Max(value_1, value_2) < value_3)
        {
            _value = 3;
        }

        if (_value == 1)
        {
            _LabelText.text = ExlDataMgr.GetText(_AddLifeTextId);
        }
        else
            if (_value == 2)
            {
                _LabelText.text = ExlDataMgr.GetText(_AddAttackTextId);
            }
            else
                if (_value == 3)
                {
                    _LabelText.text = ExlDataMgr.GetText(_AddDefentTextId);
                }
    }

    void OnClick()
    {
        // Leaves the battle scene through the BattleMgr_bw singleton.
        BattleMgr_bw.Instance.ExitBattleScene_bw();
    }

}
//-----------------------------------------------------------

public class PvpAwardGridUI_bw : MonoBehaviour
{
    /// <summary>
    /// Grid slot index sent to _target on click. DontRequireReceiver keeps the message from
    /// erroring when _target has no OnGridClick_bw.
    /// </summary>
    public int _index;
    public GameObject _target;
    public GameObject _pic;

    void OnClick()
    {
        _target.SendMessage("OnGridClick_bw", _index, SendMessageOptions.DontRequireReceiver);
    }

    void OnEnable()
    {
        // The picture that AwardLister_bw hides is shown again each time the slot is enabled.
        _pic.SetActiveRecursively(true);
    }
}
//-----------------------------------------------------------

public class PvpAwardUI_bw : MonoBehaviour
{
    /// <summary>
    /// Award pick panel. The player picks a slot by clicking, or a random slot is chosen when
    /// _waitTime runs out. One award request is sent, and the GainPresent reply places the reward
    /// icon in the chosen slot.
    /// </summary>
    public UILabel _timeLab;

    public GameObject _itemObj;

    public GameObject _button;

    public PvpAwardGridUI_bw[] _gridList;
    public UILabel[] _gridLabList;

    /// <summary>
    /// -1 means no slot chosen yet. Once set, it blocks further picks and requests.
    /// </summary>
    private int _gridIndex = -1;

    public float _waitTime = 10f;

    void Update()
    {
        _waitTime -= Time.deltaTime;

        if (_waitTime <= 0f)
        {
            if (_button.active == false)
            {
                _button.SetActiveRecursively(true);
            }

            _timeLab.text = "0";

            if (_gridIndex == -1)
            {
                // Random.Range with int bounds excludes the maximum, so the slot is 0, 1 or 2; at
                // least three slots are needed.
                _gridIndex = UnityEngine.Random.Range(0, 3);

                GameSendMsg.PvpRoleAward_bw();
            }
        }
        else
        {
            // The cast truncates, so 9.7 seconds left shows "9".
            _timeLab.text = ((int)_waitTime).ToString();
        }
    }

    /// <summary>
    /// GainPresent handler. If the reply arrives with no slot chosen, slot 0 is used. The slot's
    /// picture is hidden and the reward type chooses a fixed icon name or a real item; unknown
    /// types add nothing.
    /// </summary>
    void AwardLister_bw(int type, long p1, int p2)
    {
        if (_gridIndex == -1) //防止
        {
            _gridIndex = 0;
        }
        _gridList[_gridIndex]._pic.SetActiveRecursively(false);
        if (_button.active == false)
        {
            _button.SetActiveRecursively(true);
        }

        switch ((Encourage_bw)type)
        {
            case Encourage_bw.Experience:
                AddAwardProto_bw("Icon_Item_41", (int)p1);
                break;

            case Encourage_bw.Gold:
                AddAwardProto_bw("Icon_Item_40", (int)p1);
                break;

            case Encourage_bw.Item:
                AddAwardItem_bw((int)p1, (int)p2);
                break;

            case Encourage_bw.RongYu:
                AddAwardProto_bw("Icon_Item_42", (int)p1);
                break;

            case Encourage_bw.Stone:
                AddAwardProto_bw("Icon_Item_43", (int)p1);
                break;

            default:
                break;
        }

        if (_button.active == false)
        {
            _button.SetActiveRecursively(true);
        }
    }

    void Awake()
    {
        // Subscription follows the object's lifetime in Awake and OnDestroy, not enabling, so the
        // handler also runs while the panel is inactive.
        Game.BattleVSPlayer.GainPresent += AwardLister_bw;
    }

    void OnDestroy()
    {
        Game.BattleVSPlayer.GainPresent -= AwardLister_bw;
    }

    void OnEnable()
    {
        foreach(UILabel label in _gridLabList)
        {
            // Slot labels and the exit button stay hidden until an award arrives or time runs out.
            label.gameObject.active = false;
        }
        _button.SetActiveRecursively(false); // 退出 领取完奖励，退出
    }

    /// <summary>
    /// Places the reward item under the chosen slot at local origin with unit scale, set after
    /// parenting. It fills the item id and count and enlarges the child image by 1.5 when one
    /// exists.
    /// </summary>
    void AddAwardItem_bw(int id, int count)
    {
        GameObject obj = (GameObject)Instantiate(_itemObj);
        Transform trans = obj.transform;
        trans.parent = _gridList[_gridIndex].transform;
        Vector3 vLocalPos = trans.localPosition;
        vLocalPos.x = 0;
        vLocalPos.y = 0;
        vLocalPos.z = 0;
        trans.localPosition = vLocalPos;
        Vector3 vLocalScale = trans.localScale;
        vLocalScale.x = 1f;
        vLocalScale.z = 1f;
        vLocalScale.y = 1f;
        trans.localScale = vLocalScale;
        ItemInfoEx_bw itemData = obj.GetComponent<ItemInfoEx_bw>();
        itemData.SetItemProtoInfo_bw(id);
        itemData.SetItemCountNum_bw(count);
        ItemImageInfoData_bw texData = obj.GetComponentInChildren<ItemImageInfoData_bw>();

        if (texData != null)
        {
            texData.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        }
    }

    /// <summary>
    /// Only the first click counts, and it sends the single award request.
    /// </summary>
    void OnGridClick_bw(int index)
    {
        if (_gridIndex == -1)
        {
            _gridIndex = index;

            GameSendMsg.PvpRoleAward_bw();
        }
    }

    /// <summary>
    /// Like AddAwardItem_bw, but the icon is chosen by sprite name. The prefab must have an
    /// ItemImageInfoData_bw child, since it is used without a null check.
    /// </summary>
    void AddAwardProto_bw(string name, int count)
    {
        GameObject texObj = (GameObject)Instantiate(_itemObj);
        Transform trans = texObj.transform;
        trans.parent = _gridList[_gridIndex].transform;

        Vector3 vLocalPos = trans.localPosition;
        vLocalPos.x = 0;
        vLocalPos.y = 0;
        vLocalPos.z = 0;
        trans.localPosition = vLocalPos;

        Vector3 vLocalScale = trans.localScale;
        vLocalScale.x = 1f;
        vLocalScale.z = 1f;
        vLocalScale.y = 1f;
        trans.localScale = vLocalScale;

        ItemImageInfoData_bw texData = texObj.GetComponentInChildren<ItemImageInfoData_bw>();

        texData.SetImageName_bw(name);

        Vector3 size = texData.transform.localScale;
        size.x = 1.5f;
        size.z = 1f;
        size.y = 1.5f;
        texData.transform.localScale = size;

        ItemInfoEx_bw itemData = texObj.GetComponent<ItemInfoEx_bw>();

        itemData.SetItemCountNum_bw(count);
    }
}
//-----------------------------------------------------------

public class BattlePowerMgr : MonoBehaviour
{
    /// <summary>
    /// Shows the role's fight capacity as one sprite per digit. It refreshes on Start and on
    /// ChangeBattleAttrEvt, which is subscribed only while the component is enabled.
    /// </summary>
    public EasyMotion2D.BitmapFontTextRenderer _powerData; //数值

    public EasyMotion2D.SpriteRenderer _bgImg; // 背景图

    public EasyMotion2D.Sprite _fightSprite;

    public UILabel _data; // 显示战力

    public UIGrid _numberGrid; // 显示战力

    private EasyMotion2D.Camera2D _camera2D;

    /// <summary>
    /// Resources path of the digit prefab, loaded once per digit in SetBattlePower.
    /// </summary>
    public string _numPrefab = "PrefabN/UI/ImgNumber";

    /// <summary>
    /// Letters for digits 0 to 9 by index, used by ParseTextNum_bw.
    /// </summary>
    private string[] _numArrs = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j" };

    void Start()
    {
        OnChangeAttr_bw();
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnChangeAttr_bw;
    }

    void OnEnable()
    {
        // The grid's local z is set to -10 each time the component is enabled.
        if (_numberGrid != null)
        {
            Vector3 pos = _numberGrid.transform.localPosition;
            pos.z = -10;
            _numberGrid.transform.localPosition = pos;
        }
        Singleton<Game>.Instance.ChangeBattleAttrEvt += OnChangeAttr_bw;
    }

    void Update()
    {
    }

    /// <summary>
    /// Rebuilds the digit grid. Each character of the number's decimal text becomes a child whose
    /// sprite name is that character. For example, 305 gives sprites "3", "0" and "5", named "00",
    /// "01" and "02".
    /// </summary>
    public void SetBattlePower(int num)
    {
        NGUITools.RemoveChildImmediate(_numberGrid.transform);

        char[] chNum = num.ToString().ToCharArray();
        int count = 0;

        foreach (char ch in chNum)
        {
            GameObject aa = (GameObject)Resources.Load(_numPrefab, typeof(GameObject));

            GameObject obj = NGUITools.AddChild(_numberGrid.gameObject, aa);

            obj.GetComponent<UISprite>().spriteName = ch.ToString();
            obj.transform.localScale = new Vector3(30, 31, 1);
            obj.GetComponent<UISprite>().depth = 10;
            obj.name = "0" + count.ToString();
            count++;
        }

        _numberGrid.Reposition();
    }

    /// <summary>
    /// Builds the number's text from strs by taking the last digit first and prepending each higher
    /// digit. With _numArrs, 305 goes "f", then "af", then "daf". A null array gives null, and cnt
    /// must not be negative or the index goes below zero.
    /// </summary>
    String ParseTextNum_bw(int cnt, string[] strs)
    {
        if (strs == null) return null;
        string res = strs[cnt % 10];
        for (int t = cnt / 10; t != 0; t = t / 10) res = strs[t % 10] + res;
        return res;
    }

    void OnChangeAttr_bw()
    {
        // The capacity value is cast to int before display.
        SetBattlePower((int)Game.RoleBattleData.Battle.fightCapacity);
    }
 }
//-----------------------------------------------------------
