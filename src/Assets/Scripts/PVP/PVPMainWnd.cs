/*
 * Coordinates the PVP screen: it switches between the hall and the single-room view, forwards
 * player actions to the server, and routes BattleVSPlayer events to the hall and room windows.
 * Awake adds the event subscriptions and OnDestroy removes them, so _Hall and _Room must be
 * assigned before Awake runs. A network disconnect opens the disconnect panel and unloads unused
 * assets.
 */
using socket_struct;
using System.Collections.Generic;
using UnityEngine;

public class PVPMainWnd_bw : MonoBehaviour
{
	public GameObject _HallWnd;
	public GameObject _SingleRoomWnd;

	public PVPHallWnd_bw _Hall;
	public PVPRoomWnd_bw _Room;

	public UILabel _Title;

	public UIImageButton _Close;

	public void ShowHallWnd_bw()
	{
		_HallWnd.SetActiveRecursively(true);
		_SingleRoomWnd.SetActiveRecursively(false);

		// Returning to the hall also tells the server that the player quits the current game.
		GameSendMsg.PvpGameQuit_bw();
	}

	public void ShowRoomWnd_bw()
	{
		// Each window is toggled only when its active state differs from the wanted one.
		if (_HallWnd.activeSelf)
		{
			_HallWnd.SetActiveRecursively(false);
		}

		if (!_SingleRoomWnd.activeSelf)
		{
			_SingleRoomWnd.SetActiveRecursively(true);
		}
	}

	public void PVPCallToServerFastEnter_bw()
	{
		// Uses the same bag and remaining-count checks as creating a room, then asks the server to
		// place the player in any open room.
		ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(0);

		if (bag.GetEmptySlotNum_bw() == 0)
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_2104);
			return;
		}

		if (Game.BattleVSPlayer.PVPLeftCount > 0)
		{
			GameSendMsg.PvpRoomEnterDirect_bw();
		}
		else
		{
			Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), 2);
			return; ;
		}
	}

	public void CallToServerLeavePvp_bw()
	{
		GameSendMsg.PvpGameQuit_bw();
	}

	public void PVPCallToAddCount_bw()
	{
			GameSendMsg.PvpCountAddition_bw();
	}

	public void CallToServerReady_bw()
	{
		// Acts as a toggle: it sends a cancel when the player is already ready and a ready request
		// otherwise. The flag itself is not changed here.
		if (Game.BattleVSPlayer.Ready_bw)
		{
			GameSendMsg.PvpPlayerReadyCanle_bw();
		}
		else
		{
			GameSendMsg.PvpPlayerReady_bw();
		}
	}

	public void CallToServerUnReady_bw()
	{
		GameSendMsg.PvpPlayerReadyCanle_bw();
	}

	public void CallToServerStartPvp_bw()
	{
		GameSendMsg.PvpGameStart_bw();
	}

	void Awake()
	{
		Game.BattleVSPlayer.ChangePVPLeftCount += _Hall.OnPvpCountChanged_bw;
		Game.BattleVSPlayer.RefreshRoomList += _Hall.OnRoomList_bw;
		Game.BattleVSPlayer.CreatedRoom += _Room.OnRoomCreated_bw;
		Game.BattleVSPlayer.QuickJoinRoom += _Hall.OnRoomFastEntered_bw;

		Game.BattleVSPlayer.RoomPlayers += OnRoomPlayers_bw;

		Game.BattleVSPlayer.LeaveRoom += _Room.OnRoomOuted_bw;
		Game.BattleVSPlayer.ChangeRoomPositon += _Room.OnSeatMoved_bw;
		Game.BattleVSPlayer.PlayerPrepared += _Room.OnPlayerReadyed_bw;
		Game.BattleVSPlayer.RemovePlayer += _Room.OnKickRole_bw;

		_Title.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6074);

		Singleton<Game>.Instance.NetDisconnectEvt += CloseOnDisconnect_bw;
	}

	void OnDestroy()
	{
		Game.BattleVSPlayer.ChangePVPLeftCount -= _Hall.OnPvpCountChanged_bw;
		Game.BattleVSPlayer.RefreshRoomList -= _Hall.OnRoomList_bw;
		Game.BattleVSPlayer.CreatedRoom -= _Room.OnRoomCreated_bw;
		Game.BattleVSPlayer.QuickJoinRoom -= _Hall.OnRoomFastEntered_bw;

		Game.BattleVSPlayer.RoomPlayers -= OnRoomPlayers_bw;

		Game.BattleVSPlayer.LeaveRoom -= _Room.OnRoomOuted_bw;
		Game.BattleVSPlayer.ChangeRoomPositon -= _Room.OnSeatMoved_bw;
		Game.BattleVSPlayer.PlayerPrepared -= _Room.OnPlayerReadyed_bw;
		Game.BattleVSPlayer.RemovePlayer -= _Room.OnKickRole_bw;

		Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect_bw;
	}

	public void OnRoomPlayers_bw(List<StructBattleRoomPlayer> players)
	{
		// The room view is forced open before the players are applied, so this reply also works
		// while the hall is showing.
		ShowRoomWnd_bw();
		_Room.OnRoomPlayers_bw(players);
	}

	void Start()
	{
		Game.MonitorEnterBattleVSPlayerScene_bw();
		ShowHallWnd_bw();
	}

	void OnEnable()
	{
		// Removing before adding keeps the handler from being registered twice, since Awake has
		// already subscribed it once.
		Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect_bw;
		Singleton<Game>.Instance.NetDisconnectEvt += CloseOnDisconnect_bw;
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect_bw;
	}

	void CloseOnDisconnect_bw()
	{
		Game.MonitorOpenUIPanel_bw(null, "disconnect");
		Resources.UnloadUnusedAssets();
	}
}
