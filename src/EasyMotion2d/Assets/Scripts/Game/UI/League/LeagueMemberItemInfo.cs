/*
 * One member row. InitData fills its labels and stores the role id, and a click reports that id to
 * the owning LeagueMemUI, which then tells each row to highlight or clear itself.
 */
using UnityEngine;

public class LeagueMemberItemInfo : MonoBehaviour {
    public UILabel m_MemName;
    public UILabel m_MemLevel;
    public UILabel m_MemDuty;
    public UILabel m_MemDonate;
    public UILabel m_OfflineTime;
    public UISlicedSprite m_Selected;
    private long m_Id;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Awake() {
    }

    void OnEnable()
    {
        // Each re-enabled row starts unhighlighted.
        m_Selected.spriteName = "sichengsi";
    }

    void OnClick()
    {
        // LeagueMemUI must sit exactly three levels above the row; otherwise GetComponent returns
        // null and the call throws.
        base.transform.parent.parent.parent.gameObject.GetComponent<LeagueMemUI>().OnMemberSelect(this.m_Id);
    }

    public void InitData(long id, string name, string level, string duty, string donate, string offlineTime, Transform parent)
    {
        this.m_Id = id;
        m_MemName.text = name;
        m_MemLevel.text = level;
        m_MemDuty.text = duty;
        m_MemDonate.text = donate;
        m_OfflineTime.text = offlineTime;
    }

    public void OnSelected(long id)
    {
        if (m_Id == id)
        {
            m_Selected.spriteName = "faguang";
        }
        else
        {
            m_Selected.spriteName = "sichengsi";
        }
    }
}
