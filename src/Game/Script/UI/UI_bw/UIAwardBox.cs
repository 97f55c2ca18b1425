/*
 * Shows an award popup with a title, content and a countdown line. PutData2UI supplies the text
 * and the seconds. Update lowers the count and rewrites the countdown every frame. The object
 * destroys itself when disabled or when its colour tween ends.
 */
using UnityEngine;

public class UIAwardBox : MonoBehaviour {
    public UILabel m_labelTitle;
	
	public UILabel m_labelAwardContent;
	
    public UILabel m_labelAutoCloseDesc;
	
	private bool disappear = false;
	
	public float tick_time;
	
	public void Start()
	{
		FreshUICloseDesc();
	}


	void OnDisable()
	{
		Destroy(gameObject);
	}
    void TweenColorEnd()
    {
        Destroy(gameObject);
    }

	public void PutData2UI(string title, string txt, float interval_forclosehint)
	{
		m_labelTitle.text = title;
		m_labelAwardContent.text = txt;
        tick_time = interval_forclosehint;
		disappear = true;
	}
	
	void FreshUICloseDesc()
	{
		string ctrlmsg = string.Empty;
        // The remaining seconds are cut to an int, so 2.7 seconds shows as 2.
        ctrlmsg = string.Format(ExlDataMgr.GetText(7003), (int)tick_time);
		m_labelAutoCloseDesc.text = ctrlmsg;
	}
	void Update()
	{
		if (disappear)
		{
            tick_time -= Time.deltaTime;
			if (tick_time > 0)
			FreshUICloseDesc();
		}
	}
}
