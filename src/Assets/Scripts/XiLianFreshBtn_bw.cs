/*
 * Click sends GlyphsRefresh_bw for the current wash item, slot and wash type.
 */
using UnityEngine;
using socket_struct;

public class XiLianFreshBtn_bw : MonoBehaviour
{
	public XiLianPanelUI_bw _XiLianUI;
	
	void OnClick()
	{		
		GameSendMsg.GlyphsRefresh_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, (int)Game.RuneMgr.XiLianType);
	}
}
