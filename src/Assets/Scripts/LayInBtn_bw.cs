/*
 * On click, asks the rune panel to unload its rune when the wash type is Equip, else shows text
 * 8005; the wash panel is hidden either way.
 */
using UnityEngine;

public class LayInBtn_bw : MonoBehaviour
{
	public GameObject _RuneUI;
	public GameObject _XiLianUI;
	
	void OnClick()
	{
        if (Game.RuneMgr.XiLianType == Enum_XiLian_Type.Enum_XiLian_Equip)
        {
            _RuneUI.SendMessage("OnUnloadRuneItem_bw");
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_8005);
        }
		_XiLianUI.SetActiveRecursively(false);
	}
}
