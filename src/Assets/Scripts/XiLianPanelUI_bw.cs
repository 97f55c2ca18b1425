/*
 * While enabled, listens for UpdateRuneInfoSizeEvt. On each event it fetches the glyph hole for
 * the rune manager's current item and slot, then hands each of the hole's infos to the attribute
 * row whose _SlotIndex equals that info's infoId.
 */
using UnityEngine;
using socket_struct;

/// <summary>
/// 神纹洗炼面板: 按当前洗炼的神纹孔刷新各条属性
/// </summary>
public class XiLianPanelUI_bw : MonoBehaviour
{
    public XiLianAttrInfo_bw[] _AttrList;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps a disabled panel from being refreshed.
    /// </summary>
    void OnEnable()
    {
        Game.Instance.UpdateRuneInfoSizeEvt += RefreshAttr_bw;
    }

    void OnDisable()
    {
        Game.Instance.UpdateRuneInfoSizeEvt -= RefreshAttr_bw;
    }

    /// <summary>
    /// 以 StructGlyphsInfo.infoId 找到对应行 (_SlotIndex) 刷新
    /// </summary>
    void RefreshAttr_bw()
    {
        StructGlyphsHole hole = Game.RuneMgr.GlyFlagnews(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot);
        if (hole == null)
        {
            return;
        }

        for (int i = 0; i < hole.glyphs_infos.Count; ++i)
        {
            StructGlyphsInfo info = hole.glyphs_infos[i];
            // Only the first row with a matching _SlotIndex is refreshed; infos with no matching
            // row are ignored.
            for (int j = 0; j < _AttrList.Length; ++j)
            {
                if (_AttrList[j]._SlotIndex == info.infoId)
                {
                    _AttrList[j].RefreshInfo_bw(info);
                    break;
                }
            }
        }
    }
}
