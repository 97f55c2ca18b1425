/*
 * Shows an error text when the two password labels differ; otherwise sends the account and
 * password to bind.
 */
#region using
using UnityEngine;
#endregion

public class AccountUIController : MonoBehaviour
{
	public UILabel	account;
	public UILabel	pwd;
	public UILabel	pwd_again;

	void OnDoAccount()
	{
		if(pwd.text != pwd_again.text)
		{
			Game.ShowUniqueSysTxt_bw("Password Error!", 2);
			return;
		}
		
		GameSendMsg.TransmitBindPassport_bw(account.text,pwd.text);
	}
}
