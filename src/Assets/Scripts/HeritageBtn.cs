/*
 * Confirms and requests a heritage transfer from the current rune slot to the right-hand rune
 * chosen in the bag strip. Both sides must have the same number of locked glyph entries, otherwise
 * text 8019 is shown and nothing is sent. The OK handler sends GlyphsLegacy_bw with the current
 * item, slot and right item ID.
 */
using UnityEngine;
using socket_struct;

public class HeritageBtn : MonoBehaviour
{
	void OnClick()
	{		
		// A negative ID means no right-hand rune is selected; RuneHeriBagController writes -1 when
		// its selection runs past the list.
		if (Game.RuneMgr.HeritageRightItemID < 0)
			return;
		
		StructGlyphsHole hole = Game.RuneMgr.GlyFlagnews(Game.RuneMgr.CurHerirageItemID, Game.RuneMgr.CurHeritageSlot);
		// If no hole is found, the lock comparison is skipped entirely and the confirmation
		// appears directly.
		if (hole != null)
		{
			int nLeftLockCount = 0, nRightLockCount = 0;
			for (int i=0; i<hole.glyphs_infos.Count; ++i)
			{
				StructGlyphsInfo info = hole.glyphs_infos[i];
				if (info.is_locked != 0)
				{
					nLeftLockCount++;
				}
			}
			
			ClientItem citem_base = null;
			Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.HeritageRightItemID, out citem_base);
			// If the right item is not found, its lock count stays 0.
			if (citem_base != null)
			{
				// Only the first rune slot of the right item is counted.
				StructGlyphsHole hole_right = citem_base._RuneSlotList[0];
				for (int i=0; i<hole_right.glyphs_infos.Count; ++i)
				{
					StructGlyphsInfo info = hole_right.glyphs_infos[i];
					if (info.is_locked != 0)
					{
						nRightLockCount++;
					}
				}
			}
			
			if (nLeftLockCount != nRightLockCount)
			{
				Game.ShowSystemText(GCGameText_bw.GC_Text_8019);
				return;
			}
		}
		
		string szInfo = Game.GetText(8010);
		szInfo = string.Format(szInfo, 200);
		MessageBox messageBox = new MessageBox();
		messageBox.Show( szInfo , gameObject.transform.parent.gameObject, gameObject, -100);
	}
	
	void OnMessageBoxClickOK()
	{
		GameSendMsg.GlyphsLegacy_bw(Game.RuneMgr.CurHerirageItemID, Game.RuneMgr.CurHeritageSlot, Game.RuneMgr.HeritageRightItemID);
	}
}
