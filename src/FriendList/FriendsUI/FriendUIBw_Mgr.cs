/*
 * Drives one row of a friend list. SetFriendInfo_bw stores the friend's id, name and online flag,
 * fills the labels with a grey tag when offline, and shows the bless button only for online
 * friends whose canWish is 1. Clicking the row passes its index to FriendUIMgr_bw; clicking the
 * name passes the stored data and the row's local Y. The lamp sends a bless message by name.
 */
using socket_struct;
using UnityEngine;


public class FriendInfoMgr_bw:MonoBehaviour
{
    private string _RoleName;
    private long _RoleId;
    private bool _Online;
    public FriendUIMgr_bw _FriendUIMgr;
    public UIImageButton _LampBtn;
    public UISprite _ChooseSprite;
    public int _Index;
    public UILabel _NameLabel;
    public UILabel _CareerLabel;
    public UILabel _LevelLabel;

    public FriendInfoMgr_bw()
    {
    }

    private void OnClick()
    {
        // Notifies the manager only when the marker is hidden, so repeated clicks do nothing;
        // within this class only SetFriendInfo_bw hides the marker again.
        if (!this._ChooseSprite.gameObject.active)
        {
            this._ChooseSprite.gameObject.SetActiveRecursively(true);
            this._FriendUIMgr.OnSelected_bw(this._Index);
        }
    }

    private void OnClickLamp()
    {
        GameSendMsg.SendBlessToFriend(this._RoleName);
    }

    private void OnClickFriendName_bw()
    {
        this._FriendUIMgr.SetCurFriendData_bw(this._RoleName, this._RoleId, this._Online);

        //解决小精灵范围超过窗口高问题
        float _localY = this.transform.localPosition.y;
        this._FriendUIMgr.SetChooseFrame_bw((int)_localY);
        
    }

    public void SetFriendInfo_bw(long roleid, string name, int Profession, int canWish, int Level, int isOnline)
    {
        string color_str = "[666666]";
        if (isOnline == 1)
        {
            color_str = string.Empty;
        }
        else
        {
            color_str = "[666666]";
        }
        this._RoleName = name;
        this._RoleId = roleid;
        this._Online = isOnline == 1;
        this._NameLabel.text = color_str + name;
        this._LevelLabel.text = color_str + Level.ToString();
        this._CareerLabel.text = color_str + ExlDataMgr.GetText(1006 + Profession);
        if (canWish == 1 && isOnline == 1)
        {
            this._LampBtn.gameObject.SetActiveRecursively(true);
        }
        else
        {
            this._LampBtn.gameObject.SetActiveRecursively(false);
        }
        this._ChooseSprite.gameObject.SetActiveRecursively(false);
    }
}
