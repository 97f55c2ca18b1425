/*
 * Owns the daily award button, its effect and the popup obj, all starting hidden. SetAwardBtnView
 * changes the button only when its state differs and always closes the popup. creat_award requests
 * award data with 0 while the popup is hidden, or closes it otherwise.
 */
using UnityEngine;

public class CreatAward : MonoBehaviour {

    public GameObject perfer_award;
    public Transform awardParent;

    public GameObject obj;
    public GameObject Award_Btn;
    public GameObject Effect;

	void Start () 
    {
        Award_Btn.SetActiveRecursively(false);
        Effect.SetActiveRecursively(false);
	}
	
	void Update () {
	
	}

    public void SetAwardBtnView(bool b)
    {
        if ((Award_Btn.active) != b)
        {
            Award_Btn.SetActiveRecursively(b);
            Effect.SetActiveRecursively(b);
        }
        obj.SetActiveRecursively(false);
    }

    void creat_award()
    {
        CloseAwardkuang m_award = obj.GetComponent<CloseAwardkuang>();
        if (!m_award.hide_object.active)
        {
            GameSendMsg.DailyAward_bw(0);
        }
        else
        {
            obj.SetActiveRecursively(false);
        }      
    }
}
