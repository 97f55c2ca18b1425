/*
 * One row of the application list, showing an applicant's name, level, rank and application age.
 * Agree and refuse clicks are forwarded, with the stored role id, to the target object given in
 * InitData.
 */
using UnityEngine;

public class LeagueApplicationItemInfo : MonoBehaviour {
	public UILabel			m_NameLabel;
	
	public UILabel			m_LevelLabel;
	
	public UILabel 			m_RankLabel;
	
	public UILabel			m_TimeLabel;

	public UIButtonText 	m_AgreeBtn				= null;
	
	public UIButtonText 	m_RefuseBtn				= null;
	
	public long				m_roleId;
	
	private GameObject		m_Target;
	
	// Use this for initialization
	void Start () {
		m_AgreeBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3229));
		m_RefuseBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3230));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
		// The buttons stay hidden until InitData fills the row, so a row without a target offers
		// no clicks.
		m_AgreeBtn.gameObject.SetActiveRecursively(false);
		m_RefuseBtn.gameObject.SetActiveRecursively(false);
	}
	
	public void InitData(long id, string name, string level, string rank, string time, GameObject target)
	{
		m_roleId		= id;
		m_NameLabel.text		= name;
		m_LevelLabel.text 		= level;
		m_RankLabel.text 		= rank;
		m_TimeLabel.text		= time;
		m_Target				= target;
		
		m_AgreeBtn.gameObject.SetActiveRecursively(true);
		m_RefuseBtn.gameObject.SetActiveRecursively(true);
	}
	
	void OnClickAgree()
	{
		// With DontRequireReceiver, nothing happens and no error is raised if the target has no
		// matching method.
		m_Target.SendMessage("OnClickAffirm", m_roleId, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnClickRefuse()
	{
		m_Target.SendMessage("OnClickRefuse", m_roleId, SendMessageOptions.DontRequireReceiver);
	}
}
