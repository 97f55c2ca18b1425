/*
 * On click, sends OnChangeToCultimate_bw to _CultivateUI to return it to the cultivate state; a
 * missing receiver is ignored.
 */
using UnityEngine;
public class CancelBtnMgr_bw : MonoBehaviour 
{
	public GameObject _CultivateUI;
	
	private void OnClick()
	{
		if(_CultivateUI != null)
		{
			_CultivateUI.SendMessage("OnChangeToCultimate_bw", SendMessageOptions.DontRequireReceiver);
		}
	}
}
