/*
 * One row in a list of trade unions, showing rank, name, level, leader and member count, with a
 * mark shown while the row is selected. Clicks and drags are forwarded to the target object given
 * in InitData through SendMessage.
 */
using UnityEngine;

public class LeagueItemInfo : MonoBehaviour {
	public UILabel			m_LeagueRank;
	
	public UILabel			m_LeagueName;
	
	public UILabel 			m_LeagueLevel;
	
	public UILabel			m_LeagueLeader;
	
	public UILabel			m_LeagueNum;

	public GameObject		m_Choose;
	
	public long				m_LeagueId;
	
	private bool			m_Select;
	
	public int				m_Id;
	
	private GameObject		m_Target;
	
	/// <summary>
	/// Select changes only the flag, not m_Choose, so setting it does not update the mark;
	/// OnSelectTradeUnion changes both.
	/// </summary>
	public bool Select
	{
		get { return m_Select; }
		set { m_Select = value; }
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
	}
	
	void Awake()
	{
		m_Select = false;
		m_Choose.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// An isApply above 0 shows the row as already selected, and any other value clears the mark.
	/// </summary>
	public void InitData(int id, long leagueId, string rank, string name, string level, string leader, string num, int isApply, GameObject target)
	{
		m_Id						= id;
		m_LeagueId					= leagueId;
		m_LeagueRank.text			= rank;
		m_LeagueName.text			= name;
		m_LeagueLevel.text			= level;
		m_LeagueLeader.text			= leader;
		m_LeagueNum.text			= num;
		if(isApply > 0)
		{
			m_Select				= true;
			m_Choose.SetActiveRecursively(true);
		}else{
			m_Select				= false;
			m_Choose.SetActiveRecursively(false);
		}
		
		m_Target					= target;
	}
	
	public void OnSelectTradeUnion(int isSelected)
	{
		if(isSelected > 0)
		{
			m_Select				= true;
			m_Choose.SetActiveRecursively(true);
		}else{
			m_Select				= false;
			m_Choose.SetActiveRecursively(false);
		}
	}
	
	void OnClickSelect()
	{
		// Until InitData sets a target, clicks are ignored.
		if (m_Target != null)
		{
			m_Target.SendMessage("OnClickSelect", m_LeagueId, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Forwards a drag offset to the target so the list owner can react to the drag.
	/// </summary>
	public void OnDragOffSet(Vector3 offset)
	{
		if (m_Target != null)
		{
			m_Target.SendMessage("OnDragOffSet", offset, SendMessageOptions.DontRequireReceiver);
		}
	}
}
