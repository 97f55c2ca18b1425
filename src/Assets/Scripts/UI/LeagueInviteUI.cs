/*
 * Invite popup: on confirm, the entered name is handed to the parent's LeagueMemUI and the popup
 * destroys itself.
 */
using UnityEngine;

public class LeagueInviteUI : MonoBehaviour {
	public UILabel			m_TitleLabel			= null;
	
	public UILabel			m_TipsLabel				= null;
	
	public UILabel			m_InviteMem				= null;
	
	public UIButtonText		m_ConfirmBtn			= null;
	
	public UIButtonText		m_CancelBtn				= null;
	
	// Use this for initialization
	void Start () 
	{
		m_TitleLabel.text		= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3220);
		
		m_TipsLabel.text		= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3241);
		
		m_ConfirmBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4));
		
		m_CancelBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_5));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnConfirmInvite()
	{
		// An empty name leaves the popup open and sends nothing.
		if (m_InviteMem.text == null || m_InviteMem.text == string.Empty)
		{
			return;
		}
		
		// The direct parent must carry LeagueMemUI; if it does not, GetComponent yields null and
		// the call throws before Destroy runs.
		base.transform.parent.gameObject.GetComponent<LeagueMemUI>().C2SInviteMember(m_InviteMem.text);
		
		Destroy(gameObject);
	}
}
