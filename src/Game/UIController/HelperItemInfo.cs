/*
 * Fills one helper-list row with a name, a progress count, reward text and a button. A click on
 * the button sends OnSelectAssistant with the row's ID to the target object.
 */
using UnityEngine;

public class HelperItemInfo : MonoBehaviour
{
	public UILabel m_ActiveName;

	public UILabel m_Progress;

	public UILabel m_AddNum;

	public UIButtonText m_BtnText;

	public GameObject m_FinishBtn;

	private int m_ID;

	private GameObject m_Target;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void InitData(int ID, string name, int curNum, int maxNum, string addNum, string btnName, int canFind, GameObject target)
	{
		this.m_Target = target;
		this.m_ID = ID;
		this.m_ActiveName.text = name;
		// With 0/0 progress, only the name and the click data are set. The other labels keep their
		// previous contents.
		if (curNum == 0 && maxNum == 0)
		{
			return;
		}
		this.m_AddNum.text = addNum;
		// A completed row shows green reward text and a different progress caption, for example
		// "caption 3/3".
		if (curNum == maxNum)
		{
			this.m_AddNum.color = new Color(0f, 1f, 0f);
			this.m_Progress.text = string.Format("{0} {1:d}/{2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3403), curNum, maxNum);
		}
		else
		{
			this.m_AddNum.color = new Color(1f, 1f, 1f);
			this.m_Progress.text = string.Format("{0} {1:d}/{2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3402), curNum, maxNum);
		}
		// With an empty button name, canFind > 0 shows the find text at 120x50 and stops.
		// Otherwise the button is disabled, sized 140x70, and its text is set to the empty name.
		if (btnName == string.Empty)
		{
			if (canFind > 0)
			{
				this.m_BtnText.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3408));
				Vector3 localScale = Vector3.zero;
				localScale.x = 120f;
				localScale.y = 50f;
				localScale.z = 1f;
				this.m_FinishBtn.GetComponentInChildren<UISprite>().transform.localScale = localScale;
				return;
			}
			this.m_FinishBtn.GetComponent<UIImageButton>().enable = false;
			Vector3 localScale2 = Vector3.zero;
			localScale2.x = 140f;
			localScale2.y = 70f;
			localScale2.z = 1f;
			this.m_FinishBtn.GetComponentInChildren<UISprite>().transform.localScale = localScale2;
		}
		this.m_BtnText.SetText(btnName);
	}

	private void OnButtonClick()
	{
		if (this.m_Target == null)
		{
			return;
		}
		// Does nothing when no target was given.
		this.m_Target.SendMessage("OnSelectAssistant", this.m_ID, SendMessageOptions.DontRequireReceiver);
	}
}
