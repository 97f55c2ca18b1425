/*
 * Drives the PVP hall: on enable it shows the player's stats, it asks the server for the room list
 * every _RefreshTime seconds, and it applies list replies in the next Update rather than inside
 * the reply callback. OnRoomList_bw and OnWaitPlayerList_bw only store data and set flags, and
 * Update consumes them once and clears them. The hall also offers buying extra PVP attempts and
 * hands over to the room window after a quick join.
 */
using socket_struct;
using UnityEngine;
using System.Collections.Generic;

public class PVPHallWnd_bw : MonoBehaviour
{
	public UILabel _RoleName;
	public UILabel _RoleLevel;
	public UILabel _RoleNobility;
	public UILabel _RoleWinCount;
	public UILabel _RolePKCount;
	public UILabel _RolePrestige;

	public GameObject _RoomList;
	public GameObject _RoleList;
	public float _RefreshTime = 10f;
	/// <summary>
	/// Seconds since the last room-list request; Update and ForceRequestRoomList_bw reset it.
	/// </summary>
	private float _CurrentTime;
	private List<StructPvpBattleRoom> _Rooms;
	private bool _IsNeedUpdateRoomList = false;

	private bool _IsNeedUpdatePlayerList = false;

	public UILabel _BtnCreate;
	public UILabel _QuickStart;

	public PVPRoomWnd_bw _RoomWnd;

	void OnClose()
	{
		PVPRoomList_bw rList = _RoomList.GetComponentInChildren<PVPRoomList_bw>();
		NGUITools.RemoveChild(rList._List.transform);

		PVPPlayerList_bw pList = _RoleList.GetComponentInChildren<PVPPlayerList_bw>();
		NGUITools.RemoveChild(pList._List.transform);
	}

	public void OnRoomList_bw(int index, List<StructPvpBattleRoom> rooms)
	{
		PVPRoomList_bw roomList = _RoomList.GetComponentInChildren<PVPRoomList_bw>();
		for (int i = 0; i < roomList._List.transform.GetChildCount(); i++)
		{
			PVPRoomItems_bw item = roomList._List.transform.GetChild(i).gameObject.GetComponent<PVPRoomItems_bw>();
		}

		// Only stores the rooms and raises the flag; the list is rebuilt on the next Update.
		_IsNeedUpdateRoomList = true;
		_Rooms = rooms;
	}

	public void OnWaitPlayerList_bw()
	{
		_IsNeedUpdatePlayerList = true;
	}

	void AsyncUpdateRoomList_bw()
	{
		if (_IsNeedUpdateRoomList
			&& _Rooms != null)
		{
			PVPRoomList_bw list = _RoomList.GetComponentInChildren<PVPRoomList_bw>();

			list.FillItem_bw(_Rooms);
		}
	}

	void AsyncUpdatePlayerList_bw()
	{
		// The player list is rebuilt only on a frame that also has room data, so this flag can
		// stay raised across frames until a room-list reply arrives.
		if (_IsNeedUpdatePlayerList
			&& _Rooms != null)
		{
			PVPPlayerList_bw list = _RoleList.GetComponentInChildren<PVPPlayerList_bw>();

			list.FillItem_bw();
		}
	}

	void Update()
	{
		_CurrentTime += Time.deltaTime;
		if (_CurrentTime >= _RefreshTime)
		{
			_CurrentTime = 0f;
			GameSendMsg.PvpRoomListGet_bw(0);
		}

		AsyncUpdateRoomList_bw();
		AsyncUpdatePlayerList_bw();

		// reset
		_IsNeedUpdateRoomList = false;
		// Room data is dropped after one frame. The player-list flag is cleared only when that
		// frame had room data, so a player-list request waits for the next room-list reply.
		if (_Rooms != null)
		{
			_IsNeedUpdatePlayerList = false;
		}
		_Rooms = null;
	}

	// 手动刷新
	public void ForceRequestRoomList_bw()
	{
		// Restarting the timer keeps the periodic poll from firing again right after this manual
		// request.
		_CurrentTime = 0f;
		GameSendMsg.PvpRoomListGet_bw(0);
	}
	public UIImageButton _BtnAddPvp;
	
	void AddPvpCount_bw()
	{
		if (Game.VipMgr.CanBuyPvp())
		{
			MessageBox mb = new MessageBox();

			// The cost grows by 5 for each purchase made today and is capped at 200. After 3
			// purchases it is (3+1)*5 = 20; from 39 purchases on it stays at 200.
			int tmpCost = (Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvpCount) + 1) * 5;
			tmpCost = tmpCost > 200 ? 200 : tmpCost;

			string szMsg = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Tips_6004), tmpCost);

			// The purchase is sent only after the player confirms. The button is refreshed right
			// after sending, before any reply comes back.
			mb.Show(szMsg, gameObject, () => {
				GameSendMsg.PvpCountAddition_bw();
				RefreshPvpAddBtn_bw();
			}, null);
		}
	}
	
	public void RefreshPvpAddBtn_bw()
	{
		if (_BtnAddPvp != null)
		{
			_BtnAddPvp.enable = Game.VipMgr.CanBuyPvp();
		}
	}
	
	public void OnPvpCountChanged_bw(int count)
	{
		// Each count change is recorded as a purchase with VipMgr before the label and button are
		// updated.
		Game.VipMgr.AddBuyPvpNum();
		_RolePKCount.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4021), Game.BattleVSPlayer.PVPLeftCount);
		RefreshPvpAddBtn_bw();
	}

	public void OnRoomFastEntered_bw(StructPvpBattleRoom room, List<StructBattleRoomPlayer> players)
	{
		// Swaps to the room window and fills seats 0 to 3 from the reply. Players whose place is
		// outside that range are skipped, and each filled card is added to RoleList.
		_RoomWnd.gameObject.SetActiveRecursively(true);
		gameObject.SetActiveRecursively(false);

		foreach (var player in players)
		{
			var place = player.place;
			if (player.place >= 0 && player.place < 4)
			{
				// The reply carries these flags as integers, and any non-zero value counts as
				// true.
				bool isReday = false;
				if (player.isReday != 0)
				{
					isReday = true;
				}

				bool isOwner = false;
				if (player.isOwner != 0)
				{
					isOwner = true;
				}

				_RoomWnd._PvpRoleInfo[player.place].UpdateRoleData_bw(player.player, isReday, isOwner);
				Game.BattleVSPlayer.RoleList.Add(_RoomWnd._PvpRoleInfo[player.place]);
			}
		}
	}

	void OnEnable()
	{
		GameSendMsg.PvpRoomListGet_bw(0);

		_RoleName.text = Game.ClientRoleInfo.role_name;
		_RoleLevel.text = "Lv" + Game.ClientRoleInfo.role_level.ToString();
		_RolePrestige.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4005), "",
										   Game.ClientRoleInfo.honor);
		_RoleNobility.text = ExlField_Title.GetTitle(Game.ClientRoleInfo.honor);
		_RoleWinCount.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4006), Game.BattleVSPlayer.WinNumber,
										   Game.BattleVSPlayer.FailNumber);

		_RolePKCount.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4021), Game.BattleVSPlayer.PVPLeftCount);

		_BtnCreate.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4011);
		_QuickStart.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4010);

		RefreshPvpAddBtn_bw();
	}
}
