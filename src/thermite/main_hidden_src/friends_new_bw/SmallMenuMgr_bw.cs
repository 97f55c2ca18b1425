/*
 * Pop-up menu for one chosen friend. FriendUIMgr_bw passes in the friend's id and its own panel
 * through SetPlayerId_bw and OnSetMainUIPanel_bw. Each button handler hides the menu and then
 * either sends a server request (delete, lamp blessing invite) or calls back into that panel
 * (equipment view, private chat).
 */
using UnityEngine;

public class SmallMenuMgr_bw : MonoBehaviour {
	
	public GameObject _BGSprite;
	public GameObject _OptionLineSprite;
	
	public GameObject _MainUIPanel;
	
	public GameObject[] _BtnList;
	public GameObject _MainBtn;

	private long _ChooseId;
	
	private Vector2 _Size = Vector2.zero;

	public void ShowFriendEquipInfo_bw(GameObject go)
	{
		gameObject.SetActiveRecursively(false);
		_MainUIPanel.GetComponent<FriendUIMgr_bw>().ShowFriendEquip_bw(_ChooseId);
	}

	public void SetPlayerId_bw(long id)
	{
		_ChooseId = id;
	}
	
	public void OnSetMainUIPanel_bw(GameObject obj)
	{
		_MainUIPanel = obj;
	}
	
	public void OnFriendChat_bw()
	{
		gameObject.SetActiveRecursively(false);
		_MainUIPanel.GetComponent<FriendUIMgr_bw>().OnFriendPrivateChat_bw ( );
	}
	
	public void OnDeleteFriend_bw()
	{
		GameSendMsg.FriendDelete_bw(_ChooseId);
		gameObject.SetActiveRecursively(false);
	}
	
	void OnInviteFriendBless_bw()
	{
		GameSendMsg.SendLampCallFriendWish(_ChooseId);
		gameObject.SetActiveRecursively(false);
	}
	
}
