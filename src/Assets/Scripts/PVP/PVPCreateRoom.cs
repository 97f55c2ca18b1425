/*
 * Handles the create-room click: it checks that the bag has a free slot, that the chosen level
 * band fits the player and that PVP attempts remain, then asks the server for a new room and
 * switches the main window to the room view; _BCreating blocks repeat requests until the object is
 * disabled.
 */
using UnityEngine;

public class PVPCreateRoom_bw : MonoBehaviour
{
	private bool _BCreating = false;
	public PVPMainWnd_bw _Room;
	private string[] _Limits;
	private int _PVPLimit = 0;
	private int _PVPMode;
	private int _RoomCount = 0;

	void Awake()
	{
		_Limits = new string[7];

		for (int i = 0; i < _Limits.Length; i++)
		{
			_Limits[i] = ExlDataMgr.GetText((GCGameText_bw)(4100 + i));
		}

		_PVPMode = 2;
	}

	void OnDisable()
	{
		_BCreating = false;
	}

	void OnPVPModeNormal()
	{
		_PVPMode = 1;
	}

	void OnClick()
	{
		if (_BCreating)
		{
			return;
		}

		ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(0);

		if (bag.GetEmptySlotNum_bw() == 0)
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_2104);
			return;
		}

		// _PVPLimit 0 means any level; otherwise it must equal the player's band (level-1)/10+1,
		// so level 25 gives band 3.
		if (0 <= _PVPLimit && _PVPLimit < _Limits.Length
			&& (_PVPLimit == 0 || _PVPLimit == (Game.ClientRoleInfo.role_level - 1) / 10 + 1))
		{
			if (Game.BattleVSPlayer.PVPLeftCount > 0)
			{
				_RoomCount++;
				Game.BattleVSPlayer.RoomName_bw = "_Room" + _RoomCount;
				GameSendMsg.PvpRoomOpen_bw(Game.BattleVSPlayer.RoomName_bw, 1001, 1, _PVPLimit, _PVPMode);
			}
			else
			{
				Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), 2);
				return; ;
			}

			_BCreating = true;
			if (_Room)
			{
				_Room.ShowRoomWnd_bw();
			}
		}
		else
		{
			Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(-10315), 2);
		}
	}
}
