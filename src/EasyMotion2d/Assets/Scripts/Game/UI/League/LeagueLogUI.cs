/*
 * Fills the log grid with sixteen rows loaded from a bundle prefab, each showing the same fixed
 * text, then has the grid lay them out.
 */
using UnityEngine;

public class LeagueLogUI : MonoBehaviour {
    private static string m_LeagueLogItemInfoPrefab = "PrefabN/UI/League/LeagueLogItem";
    public GameObject m_LeagueLogList;

	// Use this for initialization
	void Start () {
        FillItem();
	}

    void FillItem() {
        // Existing rows are cleared first, so repeated calls do not stack rows.
        NGUITools.RemoveChildImmediate(m_LeagueLogList.transform);
        GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(LeagueLogUI.m_LeagueLogItemInfoPrefab, string.Empty, true, typeof(Object), true) as GameObject;
        for (int i = 0; i < 16; i++)
        {
            GameObject tab = NGUITools.AddChild(m_LeagueLogList, go);
            tab.GetComponent<UIDragObject>().target = m_LeagueLogList.transform;
            LeagueLogItem info = tab.GetComponent<LeagueLogItem>();
            info.InitData("12345678901234567890");
        }

        m_LeagueLogList.GetComponent<UIGrid>().Reposition();
    }
}
