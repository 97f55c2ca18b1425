/*
 * Drives a friends panel. Start hides the sub-windows, asks the server for the friend list and
 * fills in the player's own level, name, career and the header texts. While the panel is enabled
 * it listens to game events, and a list, add or delete event fetches the sorted list from the
 * friend manager and rebuilds one prefab row per friend under the grid. Rows report back through
 * SetCurFriendData_bw and SetChooseFrame_bw, which store the chosen friend and slide the small
 * menu beside that row. The menu then calls back for private chat or the equipment view, and the
 * equipment window opens only when OtherRoleEquipEvt fires.
 */
using UnityEngine;

public class FriendUIMgr_bw : MonoBehaviour {
	public UILabel _Level;
	public UILabel _Name;
	public UILabel _Career;
	public UILabel _LampTitle;
	public UILabel _NameTitle;
	public UILabel _CareerTitle;
	public UILabel _LevelTitle;
	public UISprite _HeadImage;
	public UILabel _MainTitle;
	
	public GameObject GridParent_bw;
	
	public GameObject _InfoPrefab;
	
	public GameObject _SmallMenuWnd;
	public GameObject _InputBox;
	public GameObject _LampUI;
	public GameObject _EquipUI;
	
	private bool _CurOnline = false;
	
	private System.Collections.Generic.List<socket_struct.StructFriend> _FriendList;
	private System.Collections.Generic.List<FriendInfoMgr_bw> _FriendInfoList;
	
	private int _CurNodeNum = 0;
	
	private Transform _CurItem;
	
	public float _MoveOffset = 54;
	public float _ItemHeight = 40f;
	public float _SmallWndHeight = 150;
	
	private float _Offset_X = 5;
	
	private string _CurRoleName = string.Empty;
	/// <summary>
	/// Stays -1 until a row calls SetCurFriendData_bw, and this is the id that the small menu
	/// receives.
	/// </summary>
	private long _CurRoleID = -1;
	
	/// <summary>
	/// Only sends the request; the window is shown later by OnFriendEquip_bw when the reply event
	/// fires. Nothing is sent if there is no equipment window or if the id is the player's own
	/// role.
	/// </summary>
	public void ShowFriendEquip_bw(long id)
	{
		if (_EquipUI != null)
		{
			if (id != Game.ClientRoleInfo.role_id)
			{
				GameSendMsg.FriendEquipInfo_bw(id);
			}
		}
	}

	void OnCloseEquip_bw()
	{
		_EquipUI.SetActiveRecursively(false);
	}
	
	public void SetCurFriendData_bw(string name, long id, bool isOnline)
	{
		_CurRoleName = name;
		_CurRoleID = id;
		_CurOnline = isOnline;
	}
	
	/// <summary>
	/// Hides the choose sprite on every row except the one at index; it does not turn the chosen
	/// row's sprite on.
	/// </summary>
	public void OnSelected_bw(int index)
	{
		for (int i = 0; i < _FriendInfoList.Count; ++i)
		{
			if (index != i)
			{
				_FriendInfoList[i]._ChooseSprite.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	public void SetChooseFrame_bw(int itemY)
	{
		if (!_SmallMenuWnd.active)
		{
			_SmallMenuWnd.SetActiveRecursively(true);
		}
		
		// Hands the current friend id and this panel to the menu's first child, whose
		// SetPlayerId_bw and OnSetMainUIPanel_bw handlers make its buttons act on that friend.
		// SetCurFriendData_bw should therefore run first for the same row. DontRequireReceiver
		// makes a missing handler a silent no-op.
		_SmallMenuWnd.transform.GetChild(0).SendMessage("SetPlayerId_bw", _CurRoleID, SendMessageOptions.DontRequireReceiver);
		_SmallMenuWnd.transform.GetChild(0).SendMessage("OnSetMainUIPanel_bw", gameObject, SendMessageOptions.DontRequireReceiver);
		// The target y is the row's y plus the grid's current (scrolled) local y, minus half the
		// menu height, so the menu is centred on the row. For example, itemY -80, grid y 120 and
		// height 150 give -80 + 120 - 75 = -35. x is fixed at _Offset_X.
		TweenPosition.Begin(_SmallMenuWnd, 0.15f, new Vector3(_Offset_X, itemY + GridParent_bw.transform.localPosition.y - _SmallWndHeight / 2.0f)).method = UITweener.Method.EaseOut;
	}
	
	/// <summary>
	/// Rebuilds every row from _FriendList. A null or empty list takes the else branch and only
	/// clears the grid.
	/// </summary>
	private void InitFriendList_bw()
	{
		if ((_FriendList != null) && (_FriendList.Count != 0))
		{
			_CurNodeNum = 0;
			
			_FriendInfoList = new System.Collections.Generic.List<FriendInfoMgr_bw>();
			
			// Old rows are removed immediately so that they are not counted when the grid
			// repositions below.
			NGUITools.RemoveChildImmediate(GridParent_bw.transform);
			
			for (int i = 0; i < _FriendList.Count; ++i)
			{
				socket_struct.StructFriend tarFriend = _FriendList[i];
			
				GameObject item = (GameObject)Object.Instantiate(_InfoPrefab);
				item.transform.parent = GridParent_bw.transform;
				Vector3 vec = item.transform.localScale;
				// Local scale is reset to 1 after parenting, because reparenting keeps the world
				// scale and can leave the local scale changed.
				vec.Set(1.0f, 1.0f, 1.0f);
				item.transform.localScale = vec;
				// Makes dragging any row move the whole grid.
				item.GetComponentInChildren<UIDragObject> ( ).target = GridParent_bw.transform;
				item.AddComponent<DisplaySmallWnd_bw> ( )._SmallWnd = _SmallMenuWnd;
				
				FriendInfoMgr_bw infoMgr = item.GetComponentInChildren<FriendInfoMgr_bw> ( );
				infoMgr._FriendUIMgr = this;
				
				infoMgr.SetFriendInfo_bw(tarFriend.roleId, tarFriend.role_name, tarFriend.profession, tarFriend.can_bless, tarFriend.level, tarFriend.is_online);
				// The index matches the row's position in _FriendInfoList, which OnSelected_bw
				// relies on.
				infoMgr._Index = _CurNodeNum;
				_FriendInfoList.Add(infoMgr);
				
				// Zero-padding keeps the sorted UIGrid in list order: "item0002" sorts before
				// "item0010", whereas "item2" would sort after "item10".
				item.name = "item" + FormatNumberString(_CurNodeNum, 4);
				
				if (_CurNodeNum == 0)
				{
					_CurItem = item.transform;
				}
				++_CurNodeNum;
			}
		}
		else
		{
			NGUITools.RemoveChild(GridParent_bw.transform);
		}
		
		GridParent_bw.GetComponent<UIGrid>().sorted = true;
		GridParent_bw.GetComponent<UIGrid>().Reposition();
	}
	
	/// <summary>
	/// Left-pads with zeros up to count digits, so 7 with count 4 gives "0007". Longer numbers make
	/// offset negative, the loop does not run, and 12345 stays "12345".
	/// </summary>
	private string FormatNumberString(int num, int count)
	{
		string numStr = num.ToString();
		int offset = count - numStr.Length;
		string zeroStr = string.Empty;
		for (int i = 0; i < offset; ++i)
		{
			zeroStr += "0";
		}
		return zeroStr + numStr;
	}
	
	private void FriendListSort_bw()
	{
		FriendManager_bw friendMgr = Game.Instance._FriendMgr;
		
		friendMgr.GetSortFriendList();
	}

	/// <summary>
	/// A null list leaves the existing rows untouched, while an empty list clears them.
	/// </summary>
	private void InitFriendListData_bw()
	{
		_FriendList = Game.Instance._FriendMgr.GetSortFriendList ( );
		
		if (_FriendList == null)
		{
			return;
		}
		
		InitFriendList_bw();
	}
	
	void OnFriendEquip_bw()
	{
		_EquipUI.SetActiveRecursively(true);
		_EquipUI.GetComponent<FriendEquipMgr_bw>().OnRefreshAvatarInfo_bw();
	}
	
	/// <summary>
	/// Passes the friend's id and name to the chat system, then deactivates and destroys the whole
	/// panel; the deactivation runs OnDisable, which drops the event subscriptions.
	/// </summary>
	public void OnFriendPrivateChat_bw()
	{
		Game.MonitorChatPrivateContent_bw(new socket_struct.S2CStructTalkPrivatePlayer
		{
			role_id = _CurRoleID,
			role_name = _CurRoleName
		});
		gameObject.SetActiveRecursively(false);
		Destroy(gameObject);
	}
	
	public void OnShowLamp_Bw()
	{
		// Deactivating first when the window is already shown makes the reactivation below run its
		// components' OnEnable again on every call.
		if (_LampUI.activeSelf)
		{
			_LampUI.SetActiveRecursively(false);
		}
		
		_LampUI.SetActiveRecursively(true);
	}
	
	public void OnFriendDel_bw()
	{
		InitFriendListData_bw();
	}

	public void OnFriendAdd_bw()
	{
		InitFriendListData_bw();
	}
	
	private void OnDisable()
	{
		Game.Instance.SetFriendListEvt -= InitFriendListData_bw;
		Game.Instance.AddFriendEvt -= OnFriendAdd_bw;
		Game.Instance.MonitorRemoveFriend_bw -= OnFriendDel_bw;
		Game.Instance.OtherRoleEquipEvt -= OnFriendEquip_bw;
	}

	/// <summary>
	/// Subscriptions here are mirrored one for one in OnDisable. The fresh list also lets
	/// OnSelected_bw work before the first rebuild.
	/// </summary>
	private void OnEnable()
	{
		Game.Instance.SetFriendListEvt += InitFriendListData_bw;
		Game.Instance.AddFriendEvt += OnFriendAdd_bw;
		Game.Instance.MonitorRemoveFriend_bw += OnFriendDel_bw;
		Game.Instance.OtherRoleEquipEvt += OnFriendEquip_bw;
		_FriendInfoList = new System.Collections.Generic.List<FriendInfoMgr_bw>();
	}

	private void Start()
	{
		_EquipUI.SetActiveRecursively(false);
		_LampUI.SetActiveRecursively(false);
		_SmallMenuWnd.SetActiveRecursively(false);
		_InputBox.SetActiveRecursively(false);
		
		// The reply is expected through SetFriendListEvt, which rebuilds the list.
		GameSendMsg.FrientListInfo_bw();
		// Any exception in the lookups below silently skips the rest of the header texts.
		try
		{
			_Level.text = "LV:" + Game.ClientRoleInfo.role_level.ToString();
			_Name.text = Game.ClientRoleInfo.role_name;
			// The career text id is 1006 plus the profession, so profession 2 reads text 1008.
			_Career.text = ExlDataMgr.GetText(1006 + Game.ClientRoleInfo.profession);
			if (_HeadImage)
			{ 	
				// The sprite name is "role" followed by the profession number, for example
				// "role2".
				_HeadImage.spriteName = "role"+Game.ClientRoleInfo.profession;
			}
			
			_NameTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4026);
			_LevelTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027);
			_CareerTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_50);
			
			_LampTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9021);
			
			_MainTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_5018);
		}
		catch(System.Exception)
		{
		}
	}
}
