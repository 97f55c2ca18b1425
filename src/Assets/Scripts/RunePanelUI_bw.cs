/*
 * Main rune panel for the equipment Game.RuneMgr.CurEqipID: it fills the hole cells, shows the
 * rune stone count and opens the wash and heritage subpanels. OnEnable resets RuneMgr, hides the
 * selection images and the wash panel, and subscribes to five Game events, which OnDisable removes
 * again. Rune updates redraw the cells and stone text; XiLianRuneEvt opens the wash panel for an
 * item; HeritageRuneEvt opens the heritage panel; GlyFilledEvt closes the wash panel.
 * OnUnloadRuneItem_bw and OnRuneEmbItem_bw are reached by name through SendMessage (LayInBtn_bw
 * sends the unload) and send embed or unembed requests.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class RunePanelUI_bw : MonoBehaviour
{
	public ClientItem _CurItem;
	public GameObject[] _SelectImgList;
	
	public RuneLayInItemInfo_bw[] ItemInfoList;
	
	public UILabel _RuneStone;
	
	public XiLianPanelUI_bw _XiLianPanel;

	public UITexture _Tex;
	public HeritageUI _HeritagePanel;
	
	/// <summary>
	/// Image name passed to cells for holes that are not yet open.
	/// </summary>
	private string _UnlockTexStr = "suoa";
	
	/// <summary>
	/// Start runs only on the first activation; later enables rely on the subscribed events for
	/// redraws.
	/// </summary>
	void Start()
	{
		RefreshAll_bw();
	}
	
	public void OnEnable()
	{
		Game.RuneMgr.Init();
		foreach(GameObject go in _SelectImgList)
		{
			go.SetActiveRecursively(false);
		}
		
		_XiLianPanel.gameObject.SetActiveRecursively(false);
		
		Game.Instance.UpdateRuneInfoSizeEvt += OnUpdateRune_bw;
		Game.Instance.XiLianRuneEvt += OnXiLianRune_bw;
		Game.Instance.HeritageRuneEvt += OnHeritageRune_bw;
		Game.Instance.GlyFilledEvt += OnCloseJInglian;
		
		Game.Instance.UpdateRuneStoneEvt += RefreshRuneStone_bw;
	}
	
	public void OnDisable()
	{
		Game.Instance.UpdateRuneInfoSizeEvt -= OnUpdateRune_bw;
		Game.Instance.XiLianRuneEvt -= OnXiLianRune_bw;
		Game.Instance.HeritageRuneEvt -= OnHeritageRune_bw;
		Game.Instance.GlyFilledEvt -= OnCloseJInglian;
		
		Game.Instance.UpdateRuneStoneEvt -= RefreshRuneStone_bw;
	}
	
	private void OnUpdateRune_bw()
	{
		RefreshWeapon_bw();
		RefreshRuneStone_bw();
	}
	
	private void OnCloseJInglian()
	{
		_XiLianPanel.gameObject.SetActiveRecursively(false);
	}
	
	private void OnXiLianRune_bw(ClientItem item, Enum_XiLian_Type type)
	{
		_XiLianPanel.gameObject.SetActiveRecursively(false);
		
		// Stored even when null, so OnUnloadRuneItem_bw and OnRuneEmbItem_bw act on the last item
		// received.
		_CurItem = item;
		
		if (item == null)
		{
			RefreshSelectImg_bw(Enum_XiLian_Type.Enum_XiLian_None);
			return;
		}
		
		_XiLianPanel.gameObject.SetActiveRecursively(true);
		
		RefreshSelectImg_bw(type);
		
		if(type == Enum_XiLian_Type.Enum_XiLian_Equip)
		{
			// For Equip washing, the item ID is overwritten with the equipment ID so the slot
			// flags refer to the equipment.
			item._ItemID = Game.RuneMgr.CurEqipID;
		}
		
		if (item._RuneSlotList != null && item._RuneSlotList.Count > 0)
		{
			// Only the first rune slot's hole is used, and flag setup is skipped when the item has
			// no slots.
			Game.RuneMgr.InitSlitFlag(item._ItemID, item._RuneSlotList[0].hole, type);
		}
		
		Game.MonitorUpdateRuneInfoSize_bw();
		RefreshRuneStone_bw();
	}
	
	private void OnUnloadRuneItem_bw()
	{
		// Depends on _CurItem having been set by XiLianRuneEvt; it unembeds the hole of its first
		// rune slot.
		if (_CurItem._RuneSlotList.Count > 0)
		{
			GameSendMsg.GlyphsUnEmbed_bw(Game.RuneMgr.CurEqipID, _CurItem._RuneSlotList[0].hole, -1);
		}
	}
	
	private void OnRuneEmbItem_bw()
	{
		GameSendMsg.GlyphsEmbed_bw(Game.RuneMgr.CurEqipID, _CurItem._ItemID, -1);
		_XiLianPanel.gameObject.SetActiveRecursively(false);
	}
	
	private void OnHeritageRune_bw(ClientItem item)
	{		
		// Ignored while the heritage panel is already shown; the item must have at least one rune
		// slot.
		if(!_HeritagePanel.gameObject.active)
		{
			item._ItemID = Game.RuneMgr.CurEqipID;
			Game.RuneMgr.GlyCarryInit(item._ItemID, item._RuneSlotList[0].hole);
			_HeritagePanel.gameObject.SetActiveRecursively(true);
		}
	}
	
	private void RefreshRuneStone_bw()
	{
		string szLblText = ExlDataMgr.GetText(8008);
		// Text 8008 is used as a format string filled with the player's glyphs_stone count.
		_RuneStone.text = string.Format(szLblText, Game.ClientRoleInfo.glyphs_stone);
	}
	
	private void RefreshAll_bw()
	{
		RefreshWeapon_bw();
		RefreshRuneStone_bw();
	}
	
	private void RefreshWeapon_bw()
	{	
		// All cells are cleared first so holes without slot data show empty.
		for(int i=0; i<ItemInfoList.Length; i++)
		{
			ItemInfoList[i].SetItemProtoInfo_bw(null);
		}
		
		// Lock images are applied after clearing, then the equipment's slots are drawn over the
		// cells.
		RefreshLockHole();
		
		ClientItem citem_base = null;
		Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurEqipID, out citem_base);
		
		if (citem_base != null && citem_base._RuneSlotList != null)
		{
			for (int i=0; i<citem_base._RuneSlotList.Count; ++i)
			{
				StructGlyphsHole Runeslot = citem_base._RuneSlotList[i];
                RefreshWeapon_bw(Runeslot);
			}
		}
	}
	
	void RefreshLockHole()
	{
		// Counts down from cell 5 to the open size; with glyphs_open_size 3, cells 5, 4 and 3 get
		// the lock image, and with 6 or more none do. ItemInfoList needs at least six entries.
		for (int i=5; i>=Game.ClientRoleInfo.glyphs_open_size; --i)
		{
			ItemInfoList[i].SetImageInfo_bw(_UnlockTexStr);
		}
	}
	
	/// <summary>
	/// Matches cells by their _SlotId rather than array position and returns null when no cell has
	/// that slot.
	/// </summary>
	RuneLayInItemInfo_bw GetEquipItem(int slot)
	{
		RuneLayInItemInfo_bw cell = null;
		
		for (int j=0; j<ItemInfoList.Length; ++j)
		{
			if (slot == ItemInfoList[j]._SlotId)
			{
				cell = ItemInfoList[j];
				break;
			}
		}
		
		return cell;
	}
	
	void RefreshWeapon_bw(StructGlyphsHole Runeslot)
	{
		if (Runeslot == null)
			return;
		
		RuneLayInItemInfo_bw cell = GetEquipItem(Runeslot.hole);
		
		if (cell != null)
		{
			// Like HeritageUI, each hole is wrapped in a temporary item holding only that slot,
			// here with the equip tooltip type.
			ClientItem itemseed = new ClientItem();
			itemseed.Init(Runeslot.glyphsId, 0, 0, string.Empty, true);
			List<StructGlyphsHole> tempList = new List<StructGlyphsHole>();
			tempList.Add(Runeslot);
			itemseed._RuneSlotList = tempList;
			itemseed.MutableRune.TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_Equip;
			itemseed.MutableRune.RuneType = 1;
			
			cell.SetItemProtoInfo_bw(itemseed);
		}
	}
	
	private void RefreshText_bw()
	{
		ClientItem citem_base = null;
		Game.ItemPublican.LocateItemData_bw(Game.RuneMgr.CurEqipID, out citem_base);
		
		_Tex.gameObject.SetActiveRecursively(false);
		
		bool bShow = false;
		
		if (citem_base!= null)
		{	
		
		int storeID = StockTakeRule_bw.GetContainerBySlotId_bw(citem_base._SlotID);
		
		// The big weapon image is shown only when the container ID is 8 or between 16 and 23
		// inclusive.
		if (storeID == 8 || (storeID >= 16 && storeID <= 23))
		{
			bShow = true;		
		}
		
		if (bShow)
		{
			string str3DPath = null;
			int Itemid = citem_base.GetItemID_bw();
			
			ExlRow_bw itemRow = ExlDataMgr.GameEquip.GetRowByIndex(Itemid);
        	if (itemRow != null)
			{
				str3DPath = (string)itemRow.GetRowField(ExlField_GameEquip.WeaponBigICon);
			}
			
			Texture texBG = Resources.Load(str3DPath) as Texture;
			
			if (texBG != null)
			{
				_Tex.gameObject.SetActiveRecursively(true);
				_Tex.material.mainTexture = texBG;
			}
		}
		}
	}
	
	private void RefreshSelectImg_bw(Enum_XiLian_Type type)
	{
        // Bag hides image 0, Equip hides image 1, and any other type hides both; nothing here
        // shows an image.
        if (type == Enum_XiLian_Type.Enum_XiLian_Bag)
		{
			_SelectImgList[0].SetActiveRecursively(false);
		}
		else if (type == Enum_XiLian_Type.Enum_XiLian_Equip)
		{
			_SelectImgList[1].SetActiveRecursively(false);
		}
		else
		{
			_SelectImgList[0].SetActiveRecursively(false);	
			_SelectImgList[1].SetActiveRecursively(false);
		}
	}
}
