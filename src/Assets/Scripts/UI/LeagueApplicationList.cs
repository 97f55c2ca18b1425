/*
 * Fills the grid with 16 rows of fixed data when it starts, without any server request.
 */
using UnityEngine;

public class LeagueApplicationList : MonoBehaviour {
	public GameObject		m_ApplicationList;
	
	public GameObject		m_ApplicationItemInfoPrefab;
	
	// Use this for initialization
	void Start () {
		FillItem();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FillItem()
	{
		NGUITools.RemoveChildImmediate(m_ApplicationList.transform);
		
		for (int i = 0; i < 16; i ++)
		{
			GameObject child = NGUITools.AddChild(m_ApplicationList, m_ApplicationItemInfoPrefab);
			child.GetComponent<UIDragObject>().target = m_ApplicationList.transform;
			LeagueApplicationItemInfo itemInfo = child.GetComponent<LeagueApplicationItemInfo>();
			// Rows get this object as their target. This class defines no OnClickAffirm or
			// OnClickRefuse, so their clicks reach no handler here.
			itemInfo.InitData(11, "sadfef", i.ToString(), "4", "10", gameObject);
		}
		
		m_ApplicationList.GetComponent<UIGrid>().Reposition();
	}
}
