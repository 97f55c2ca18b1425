/*
 * Shows the heritage source rune and its locked attributes. While enabled it listens to
 * UpdateRuneInfoSizeEvt and refreshes both on enable and on each event. Refresh wraps the current
 * heritage hole in a temporary ClientItem for LeftCell and the name label, then shows every locked
 * glyph of the matching slot in the label object indexed by its infoId.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class HeritageUI : MonoBehaviour
{
	public RuneLayInItemInfo_bw LeftCell;
	
	public GameObject[] ComposeLblObj;
	public UILabel lblItemName;
	
	void OnEnable()
	{
		Game.Instance.UpdateRuneInfoSizeEvt += UpdateRuneInfoDelegate;
		Refresh();
	}
	
	void OnDisable()
	{
		// The handler must be removed here, or a disabled panel would keep refreshing on the
		// global event.
		Game.Instance.UpdateRuneInfoSizeEvt -= UpdateRuneInfoDelegate;
	}
	
	void UpdateRuneInfoDelegate()
	{
		Refresh();
	}
	
	void Refresh()
	{
		StructGlyphsHole slot = null;
		
		slot = Game.RuneMgr.GlyFlagnews(Game.RuneMgr.CurHerirageItemID, Game.RuneMgr.CurHeritageSlot);
        if (slot != null)
            RefreshItemCell(slot);
		
		SetSelectInfo();
	}
	
	void SetSelectInfo()
	{
		// Every label is hidden first so entries from a previously shown item do not linger.
		for (int i=0;i<ComposeLblObj.Length;++i)
		{
			ComposeLblObj[i].SetActiveRecursively(false);
		}
		
		ClientItem citem_base = null;
		Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurHerirageItemID, out citem_base);
		
		if (citem_base != null)
		{
			for (int j=0;j<citem_base._RuneSlotList.Count;++j)
			{
				// Rune slots are matched by their hole number, not by list position.
				if (citem_base._RuneSlotList[j].hole == Game.RuneMgr.CurHeritageSlot)
				{
					for (int i = 0;i<citem_base._RuneSlotList[j].glyphs_infos.Count;++i)
					{
						StructGlyphsInfo item = citem_base._RuneSlotList[j].glyphs_infos[i]; 
						if (item.is_locked != 0)
						{
							int type = item.effect;
							int val = item.value;
							int infoID = item.infoId;
							
							// For effect text E and value 35 this produces "E +35".
							string szInfo = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(type), val);
							// infoId is used directly as an index, so it must lie inside
							// ComposeLblObj.
							ComposeLblObj[infoID].SetActiveRecursively(true);
							UILabel lblTarget = ComposeLblObj[infoID].GetComponentInChildren<UILabel>();
							lblTarget.text = szInfo;
						}
					}
					// Only the first slot whose hole matches is shown.
					break;
				}
			}
		}
	}
	
	void RefreshItemCell(StructGlyphsHole Slot)
	{
        ClientItem itemseed = new ClientItem();
		// The temporary item carries only the hole's glyphsId and this one slot.
		itemseed.Init(Slot.glyphsId, 0, 0, string.Empty, true);
		itemseed._RuneSlotList = new List<StructGlyphsHole>();
		itemseed._RuneSlotList.Add(Slot);		
		itemseed.MutableRune.RuneType = 1;
		
		LeftCell.SetItemInfo_bw(itemseed);
		
		lblItemName.text = itemseed.GetItemName_bw();
		lblItemName.color = itemseed.GetItemQualityValueColor_bw();
	}
}
