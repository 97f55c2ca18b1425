/*
 * Panel with four duty entries. Start gives each LeagueDutyItemInfo its position in m_DutyList,
 * and a clicked item lights its own background and calls OnDutySelect with that position.
 * OnDutySelect then hides the other three highlight sprites and rewrites six labels, each coloured
 * as enabled or not.
 */
using UnityEngine;

public class LeagueDutyList : MonoBehaviour {
	public LeagueDutyItemInfo[]		m_DutyList		= null;
	
	public UISlicedSprite			m_DutySprite1	= null;
	
	public UISlicedSprite			m_DutySprite2	= null;
	
	public UISlicedSprite			m_DutySprite3	= null;
	
	public UISlicedSprite			m_DutySprite4	= null;
	
	public UILabel					m_DutyName1		= null;
	
	public UILabel					m_DutyName2		= null;
	
	public UILabel					m_DutyName3		= null;
	
	public UILabel					m_DutyName4		= null;
	
	public UILabel					m_DutyLabel1	= null;
	
	public UILabel					m_DutyLabel2	= null;
	
	public UILabel					m_DutyLabel3	= null;
	
	public UILabel					m_DutyLabel4	= null;
	
	public UILabel					m_DutyLabel5	= null;
	
	public UILabel					m_DutyLabel6	= null;
	
	public GameObject				m_CloseBtn		= null;
	
	public GameObject				m_CloseExBtn	= null;
	
	/// <summary>
	/// NGUI colour markup: the text between [RRGGBB] and [-] takes that colour. Enabled entries use
	/// B4820A and the rest use white.
	/// </summary>
	private static string enable_string = ("[B4820A]{0}[-]");
	
	private static string unEnable_string = ("[ffffff]{0}[-]");
	
	// Use this for initialization
	void Start () {
		// Indexes follow array order, so the order of m_DutyList in the inspector decides which
		// OnDutySelect branch each entry triggers.
		int i = 0;
		foreach(LeagueDutyItemInfo itemInfo in m_DutyList)
		{
			itemInfo.InitData(i);
			i ++;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Handles indexes 0, 1 and 2 explicitly, and any other value, negative ones included, takes
	/// the last branch. The chosen entry's sprite is never switched on here, because the item does
	/// that itself on click.
	/// </summary>
	public void OnDutySelect(int index)
	{
		if(index == 0)
		{
			m_DutySprite2.gameObject.SetActiveRecursively(false);
			m_DutySprite3.gameObject.SetActiveRecursively(false);
			m_DutySprite4.gameObject.SetActiveRecursively(false);
			// Index 0 colours all six labels as enabled.
			m_DutyLabel1.text = string.Format(enable_string, "111");
			m_DutyLabel2.text = string.Format(enable_string, "111");
			m_DutyLabel3.text = string.Format(enable_string, "111");
			m_DutyLabel4.text = string.Format(enable_string, "111");
			m_DutyLabel5.text = string.Format(enable_string, "111");
			m_DutyLabel6.text = string.Format(enable_string, "111");
		}else if(index == 1)
		{
			m_DutySprite1.gameObject.SetActiveRecursively(false);
			m_DutySprite3.gameObject.SetActiveRecursively(false);
			m_DutySprite4.gameObject.SetActiveRecursively(false);
			// Index 1 enables labels 2, 4 and 5 and shows 1, 3 and 6 in white.
			m_DutyLabel1.text = string.Format(unEnable_string, "222");
			m_DutyLabel2.text = string.Format(enable_string, "222");
			m_DutyLabel3.text = string.Format(unEnable_string, "222");
			m_DutyLabel4.text = string.Format(enable_string, "222");
			m_DutyLabel5.text = string.Format(enable_string, "222");
			m_DutyLabel6.text = string.Format(unEnable_string, "222");
		}else if(index == 2)
		{
			m_DutySprite1.gameObject.SetActiveRecursively(false);
			m_DutySprite2.gameObject.SetActiveRecursively(false);
			m_DutySprite4.gameObject.SetActiveRecursively(false);
			// Index 2 enables only labels 3 and 4.
			m_DutyLabel1.text = string.Format(unEnable_string, "333");
			m_DutyLabel2.text = string.Format(unEnable_string, "333");
			m_DutyLabel3.text = string.Format(enable_string, "333");
			m_DutyLabel4.text = string.Format(enable_string, "333");
			m_DutyLabel5.text = string.Format(unEnable_string, "333");
			m_DutyLabel6.text = string.Format(unEnable_string, "333");
		}else{
			m_DutySprite1.gameObject.SetActiveRecursively(false);
			m_DutySprite2.gameObject.SetActiveRecursively(false);
			m_DutySprite3.gameObject.SetActiveRecursively(false);
			// The fallback branch shows all six labels in white.
			m_DutyLabel1.text = string.Format(unEnable_string, "444");
			m_DutyLabel2.text = string.Format(unEnable_string, "444");
			m_DutyLabel3.text = string.Format(unEnable_string, "444");
			m_DutyLabel4.text = string.Format(unEnable_string, "444");
			m_DutyLabel5.text = string.Format(unEnable_string, "444");
			m_DutyLabel6.text = string.Format(unEnable_string, "444");
		}
	}
}
