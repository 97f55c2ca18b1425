/*
 * Duty change dialog: InitData stores the member id, shows the name and marks the button that
 * matches the member's current duty.
 */
using UnityEngine;

public class LeagueModifyDuty : MonoBehaviour {
    public UILabel m_DutyName1;
    public UILabel m_DutyName2;
    public UILabel m_DutyName3;
    public UILabel m_MessageInfo;
    public GameObject m_DutyBtn1;
    public GameObject m_DutyBtn2;
    public GameObject m_DutyBtn3;
    private int m_memId;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void InitData(int memberId, string memberName, int memberDuty) {
        m_memId = memberId;
        m_MessageInfo.text = memberName;
        // All three buttons are reset first, so only one stays marked.
        ResetAll();
        ResetDutyState(memberDuty);
    }

    void ResetAll() {
        m_DutyBtn1.GetComponentInChildren<UISprite>().spriteName = "lanseanniua";
        m_DutyBtn2.GetComponentInChildren<UISprite>().spriteName = "lanseanniua";
        m_DutyBtn3.GetComponentInChildren<UISprite>().spriteName = "lanseanniua";
    }

    void ResetDutyState(int memberDuty) {
        // Duties 1 and 2 map to the first two buttons; any other value, including 0 or 3, marks
        // the third.
        if (memberDuty == 1)
        {
            m_DutyBtn1.GetComponentInChildren<UISprite>().spriteName = "anniua";
        }
        else if (memberDuty == 2) {
            m_DutyBtn2.GetComponentInChildren<UISprite>().spriteName = "anniua";
        }
        else {
            m_DutyBtn3.GetComponentInChildren<UISprite>().spriteName = "anniua";
        }
    }
}
