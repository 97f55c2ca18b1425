/*
 * Click shows text 8015 formatted with 20×_Xlid (for _Xlid 3, 60); confirming sends GlyphsOpen_bw
 * for the current wash item, slot and type.
 */
using UnityEngine;
using socket_struct;

public class XiLianActiveBtn_bw : MonoBehaviour {

	public int _Xlid;
	public XiLianAttrInfo_bw _XLAttr;
	
	void OnClick()
	{
		MessageBox messageBox = new MessageBox();
		
		string szInfo = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_8015), 20 * _Xlid);
		
		messageBox.Show(szInfo, gameObject,
			delegate()
		{
			GameSendMsg.GlyphsOpen_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, (int)Game.RuneMgr.XiLianType);			
			return;
		}, null);
	}
}
