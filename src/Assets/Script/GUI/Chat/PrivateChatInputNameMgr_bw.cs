/*
 * Holds the private chat input: one label for the message text and one for the recipient name,
 * which ChatUI_bw reads when sending.
 */
using UnityEngine;


public class PrivateChatInputNameMgr_bw : MonoBehaviour
{
    public UILabel _InputLabel;
    public UILabel _ChatName;
    
	//get chat message
	public string GetChatMassage_bw()
	{
		return this._InputLabel.text;
	}

    //clear chat msg
    public void ClearMessage_bw()
    {
        _InputLabel.text = string.Empty;
    }

    //inset a face code 
    public void AddFaceCode_bw(string key)
    {
        // Face codes are appended to the end of the typed text.
        _InputLabel.text += key;
    }

    public void SetChatName_bw(string name)
    {
        _ChatName.text = name;
    }

    public string GetChatName_bw()
    {
        return _ChatName.text;
    }

    public void CloseUI_bw()
    {
        _ChatName.text = string.Empty;
        this.gameObject.SetActiveRecursively(false);
    }

    private void OnAddFriendByName_bw()
    {
        // Sends a friend request for the name in the name label, then hides the input.
        GameSendMsg.FriendAddition_bw(_ChatName.text);
        this.gameObject.SetActiveRecursively(false);
    }
}
