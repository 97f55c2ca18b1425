/*
 * Popup for founding a trade union. Texts are set on Start, and on create the typed name is
 * checked before it is sent to the server.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class LeagueCreateUI : MonoBehaviour {
	public UILabel				m_Title					= null;
	
	public UILabel				m_Tishi					= null;
	
	public UILabel				m_NeedMoney				= null;
	
	public UILabel				m_NameInput				= null;

	public UIButtonText			m_CreateBtn				= null;
	
	public UIButtonText			m_CancelBtn				= null;
	
	// Use this for initialization
	void Start () 
	{
		m_Title.text	= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3214);

		m_Tishi.text	= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3241);

		m_NeedMoney.text	= ExlDataMgr.GetText(GCGameText_bw.GC_Text_3243);
		
		m_CreateBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4));
		
		m_CancelBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_5));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClickCreate()
	{
		// Accepts 1 to 100 characters from the CJK range 一 to 龥, ASCII letters and digits only, so
		// spaces and punctuation fail. On failure a prompt is shown and nothing is sent.
		Regex expression = new Regex("^[一-龥A-Za-z0-9]{1,100}$");
		if(!expression.IsMatch(m_NameInput.text)){
			string hintTxt = ExlDataMgr.GetText(7010);
			Game.MonitorPromptCenter_bw(0, hintTxt, 2);
			return;
		}
		 
		GameSendMsg.SendCreateTradeUnion(m_NameInput.text);
	}
}
