using UnityEngine;

public class LeagueDutyItemInfo : MonoBehaviour {
	public	UISlicedSprite 		m_BackGround;
	
	private int					m_Index;
	
	// Use this for initialization
	void Start () {
		m_BackGround.gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Highlights itself, then reports its index to the LeagueDutyList that must sit exactly two
	/// levels up the hierarchy.
	/// </summary>
	void OnClick()
	{
		m_BackGround.gameObject.SetActiveRecursively(true);
		base.transform.parent.parent.gameObject.GetComponent<LeagueDutyList>().OnDutySelect(m_Index);
	}
	
	public void InitData(int Id)
	{
		m_Index = Id;
	}
}
