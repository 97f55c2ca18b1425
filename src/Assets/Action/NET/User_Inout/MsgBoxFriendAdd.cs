/*
 * Shows a two-button friend-request box whenever the Game singleton raises its add-friend-apply
 * event, but only while this component is enabled. Either button sends the answer and then passes
 * the same request to the friend manager's handled step. Start asks the friend manager to show its
 * box once, when the component first runs.
 */
using socket_struct;
using UnityEngine;
public class MsgBoxFriendAdd : MonoBehaviour
{
	private void ShowMessage(StructFriend req)
	{
		// The friend manager's box flag is set before the box appears, so it is already true while
		// the player decides.
		Singleton<Game>.Instance._FriendMgr.m_bShowBox = true;
		MessageBox messageBox = new MessageBox();
		string text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9401), req.role_name, req.role_name);
		// The first delegate sends 1 and the second sends 0. Both then report the same request to
		// OnFriendApplyDeal, so the manager handles it the same way whichever button is pressed.
		messageBox.Show(text, base.gameObject, delegate
		{
			GameSendMsg.FriendAgree_bw(req.role_name, (byte)1);
			Singleton<Game>.Instance._FriendMgr.OnFriendApplyDeal(req);
		}, delegate
		{
			GameSendMsg.FriendAgree_bw(req.role_name, (byte)0);
			Singleton<Game>.Instance._FriendMgr.OnFriendApplyDeal(req);
		});
	}
	private void OnDisable()
	{
		// This removal pairs with the subscription in OnEnable, so a disabled box never reacts to
		// new requests.
		Singleton<Game>.Instance.AddFriendApplyEvt -= new Game.AddFriendApplyDelegate(this.ShowMessage);
	}
	private void OnEnable()
	{
		Singleton<Game>.Instance.AddFriendApplyEvt += new Game.AddFriendApplyDelegate(this.ShowMessage);
	}
	private void Start()
	{
		Singleton<Game>.Instance._FriendMgr.ShowMessageBox();
	}
}
