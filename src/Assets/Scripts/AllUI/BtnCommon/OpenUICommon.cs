/*
 * On click, toggles m_UI, sending OnClose before hiding it. OnClick still arrives after Awake
 * disables the component.
 */
using UnityEngine;
[AddComponentMenu("UI Custom/OpenUICommon")]
public class OpenUICommon : MonoBehaviour
{
	public GameObject m_UI;
	private void OnClick()
	{
		if (this.m_UI != null)
		{
			if (this.m_UI.active)
			{
				this.m_UI.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
			}
			this.m_UI.SetActiveRecursively(!this.m_UI.active);
		}
	}
	private void Awake()
	{
		base.enabled = false;
	}
}
