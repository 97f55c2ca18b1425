using UnityEngine;

public class LeagueListPage : MonoBehaviour {
    public LeagueItemInfo[] m_infoList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The counter starts at page * 8, so page 2 starts at 16, and it advances once per entry in
    /// m_infoList.
    /// </summary>
    public void InitPage(int page, GameObject target){
        int curgrid = page * 8;
        foreach (LeagueItemInfo info in m_infoList) {
            curgrid++;
        }
    }
}
