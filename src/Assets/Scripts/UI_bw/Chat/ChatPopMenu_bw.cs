/*
 * Popup menu for a chat player. SetPlayer stores the target, and the add-friend, view-equipment
 * and private-chat actions then act on it and hide the menu. Equipment requests are skipped for
 * the local player. Private chat needs OnSetMainUI to have supplied the main chat window.
 */
using UnityEngine;

public class ChatPopMenu_bw: MonoBehaviour {
    public GameObject[] BtnS;
    public GameObject MainBtn;
    public GameObject BackGround;
    public GameObject MainOptionLine;
    /// <summary>
    /// 搜索到的目标Id
    /// </summary>
    private long _lPlayerID;
    private string _sPlayerName;

    public GameObject _objMainUI;

    Vector2 size = Vector2.zero;


    public void AddFriendEvt()
    {
        gameObject.SetActiveRecursively(false);
		#region 好友添加
		GameSendMsg.FriendAddition_bw(_lPlayerID);
		#endregion
    }

    public void ShowEquip()
    {
		#region 好友装备
        // No equipment request is sent when the stored id is the local player's own.
        if (_lPlayerID != Game.ClientRoleInfo.role_id)
        {
            GameSendMsg.FriendEquipInfo_bw(_lPlayerID); 
        }
		#endregion
		gameObject.SetActiveRecursively(false);
    }

    public void OnChat()
    {
        // Without a main chat window set, the menu only closes.
        if (_objMainUI != null)
        {
            _objMainUI.GetComponent<ChatUI_bw>().StartPrivateChannel(_sPlayerName, _lPlayerID);
        }
        gameObject.SetActiveRecursively(false);
    }

    public void OnSetMainUI(GameObject obj)
    {
        _objMainUI = obj;
    }

    /// <summary>
    ///  配置 PopUp Menu信息
    /// </summary>
    public void SetPlayer(string name, long id)
    {
        _lPlayerID = id;
        _sPlayerName = name;
    }


    public void SetTwoMenu()
    {
    }


}
