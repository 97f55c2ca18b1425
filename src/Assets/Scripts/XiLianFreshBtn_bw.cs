using UnityEngine;
using ExcelInfo;
using socket_struct;
using ForRelease;

public class XiLianFreshBtn_bw : MonoBehaviour
{
	public XiLianPanelUI_bw _XiLianUI;
	
	void OnClick()
	{		
		GameSendMsg.GlyphsRefresh_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, (int)Game.RuneMgr.XiLianType);
	}
}
