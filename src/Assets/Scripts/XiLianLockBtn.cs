/*
 * Click sends GlyphsLock_bw with status 2, the checked code, for its row's _SlotIndex.
 */
using UnityEngine;

public class XiLianLockBtn : MonoBehaviour 
{
	public XiLianAttrInfo_bw Attr;

	void OnClick()
	{
		GameSendMsg.GlyphsLock_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, Attr._SlotIndex, 2, (int)Game.RuneMgr.XiLianType);
	}
}
