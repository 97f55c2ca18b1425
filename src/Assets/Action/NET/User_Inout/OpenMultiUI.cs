/*
 * Switches groups of UI objects when clicked. m_Reverses are toggled, m_Actives are switched on
 * and m_UnActives are switched off. Every object about to be hidden first gets "OnClose".
 * OnClickWithData stores a payload that is forwarded, through the message named in
 * m_strMethodName, to each object this click newly activates. The payload is then cleared.
 */
using UnityEngine;
[AddComponentMenu("UI Custom/OpenMultiUI")]
public class OpenMultiUI : MonoBehaviour
{
	private object DataInfo;
	public string m_strMethodName;
	public GameObject[] m_UnActives;
	public GameObject[] m_Actives;
	public GameObject[] m_Reverses;
	private void Awake()
	{
		// The component disables itself, but OnClick and OnClickWithData still arrive because
		// SendMessage reaches disabled scripts.
		base.enabled = false;
	}
	/// <summary>
	/// The three passes run in a fixed order, so an object listed in both m_Actives and m_UnActives
	/// ends up inactive.
	/// </summary>
	private void OnResp()
	{
		GameObject[] reverses = this.m_Reverses;
		for (int i = 0; i < reverses.Length; i++)
		{
			GameObject gameObject = reverses[i];
			if (gameObject != null)
			{
				// OnClose is sent only when the object is about to be hidden, never when it is
				// being shown.
				if (gameObject.active)
				{
					gameObject.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
				}
				gameObject.SetActiveRecursively(!gameObject.active);
			}
		}
		GameObject[] actives = this.m_Actives;
		for (int j = 0; j < actives.Length; j++)
		{
			GameObject gameObject2 = actives[j];
			Debug.Log("OPenMultiUI " + gameObject2);
			// Objects that are already active are skipped, so they get neither reactivation nor
			// the data message.
			if (gameObject2 != null && !gameObject2.active)
			{
				gameObject2.SetActiveRecursively(true);
				if (this.DataInfo != null && !string.IsNullOrEmpty(this.m_strMethodName))
				{
					gameObject2.SendMessage(this.m_strMethodName, this.DataInfo, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		GameObject[] unActives = this.m_UnActives;
		for (int k = 0; k < unActives.Length; k++)
		{
			GameObject gameObject3 = unActives[k];
			if (gameObject3 != null && gameObject3.active)
			{
				gameObject3.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
				gameObject3.SetActiveRecursively(false);
			}
		}
		// Clearing the payload means a later plain OnClick does not resend data from an earlier
		// OnClickWithData.
		this.DataInfo = null;
	}
	private void OnClickWithData(object data)
	{
		this.DataInfo = data;
		this.OnClick();
	}
	private void OnClick()
	{
		this.OnResp();
	}
}
