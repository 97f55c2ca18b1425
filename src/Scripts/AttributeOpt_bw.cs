/*
 * Click handler that passes this button's OptionID to a BtnCultivateMgr_bw as its chosen option,
 * but only while enabled.
 */
using UnityEngine;
public class AttributeOpt_bw : MonoBehaviour 
{
	public BtnCultivateMgr_bw AttributeBtn;
	public int OptionID = -1;
	private void OnClick()
	{
		if (enabled && AttributeBtn)
		{
			AttributeBtn.OnChangeOption_bw(OptionID);
		}
	}
}
