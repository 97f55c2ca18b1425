/*
 * Horizontally scrolling strip of rune bag items from which the heritage target is picked. On
 * enable it subscribes to UpdateRuneInfoSizeEvt, copies bag items into mItemLists behind a leading
 * null, lays out the cells 119 units apart, resets CurIndex and the strip position, and refreshes.
 * OnTurnPage, sent by DragRuneItem, moves CurIndex and springs the strip to x = -119*CurIndex;
 * LateUpdate refreshes again once the strip has arrived. The selected entry is always
 * mItemLists[CurIndex+1], whose ID is written to Game.RuneMgr.HeritageRightItemID for HeritageBtn
 * to read.
 */
using UnityEngine;
using System.Collections;

using socket_struct;


public class RuneHeriBagController : MonoBehaviour
{
	public RuneItemInfo_bw[] ItemCells;
	
	public UILabel SelectLbl;
	public GameObject[] ComposeLblObj;
	
	/// <summary>
	/// Index of the cell left of the highlighted one; the selection is CurIndex+1.
	/// </summary>
	public int CurIndex = -1;
	
	private ArrayList mItemLists = new ArrayList();
	/// <summary>
	/// Set while a spring move is running so LateUpdate knows to watch for arrival.
	/// </summary>
	private bool m_bMove = false;
	void OnEnable()
	{
		Game.Instance.UpdateRuneInfoSizeEvt += UpdateRuneInfoDelegate;
		
		// InitBag must run before InitPos, since InitPos checks the list it fills.
		InitBag();
		InitPos();
		
		Refresh();
	}
	
	void OnDisable()
	{
		Game.Instance.UpdateRuneInfoSizeEvt -= UpdateRuneInfoDelegate;
		
		mItemLists.Clear();
		
		 // Halts any spring still moving the strip.
		 StopSP();
	}
	
	void StopSP()
	{
		SpringPosition sp = gameObject.GetComponent<SpringPosition>();
		if(sp != null)
		{
			if(sp.enabled)
				sp.enabled = false;
		}
	}

	void InitPos()
	{
		// InitBag always adds the placeholder, so Count is at least 1 here and the reset always
		// happens.
		if (mItemLists.Count > 0)
		{
			CurIndex = 0;
			Vector3 pos = this.transform.localPosition;
			pos.x = 0;
			this.transform.localPosition = pos;
		}
	}
	
	void InitBag()
	{
		ClientContainerObj_bw container = Game.StockTake.GetPlayerRuneBag_bw();
		// capacity is the last slot index, so the loop below includes it.
		int capacity = container.GetCapacity_bw()-1;
		
		mItemLists.Clear();
		// The leading null shifts the first real item to index 1, so with CurIndex 0 the selection
		// (CurIndex+1) is the first bag item.
		mItemLists.Add(null);
		
		for (int i = 0; i <= capacity; i++)
		{
			ClientItem item = container.GetItemBySlotID_bw(i);
			if (item != null)
			{
				ClientItem tempItem = item.Clone_bw();
				tempItem.MutableRune.TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_None ;
				mItemLists.Add(tempItem);
			}
		}
		
		for (int i=0; i<ItemCells.Length; ++i)
		{
			// Cell i sits at 39+119*i; for example cell 2 is at 277.
			ItemCells[i].transform.localPosition = new Vector3(39+i*119,0,0);
			ItemCells[i].SetItemInfo_bw(null);
		}
		
		for (int i = 0; i<mItemLists.Count; i++)
		{
			// Cell i shows list entry i, so ItemCells needs at least as many cells as mItemLists
			// has entries.
			ItemCells[i].SetItem_bw(mItemLists[i] as ClientItem);
		}
	}
	
	void SetTransForm()
	{	
		// Dims cells CurIndex and CurIndex+2 and leaves CurIndex+1 white; for CurIndex 3, cells 3
		// and 5 are tinted and cell 4 is highlighted. ItemCells must reach index CurIndex+2.
		UITexture textCell = ItemCells[CurIndex].GetComponentInChildren<UITexture>();
		if (textCell != null)
		{
			textCell.color = ClientItemInfo._DisableTint;
		}
		UISlicedSprite slicedCell = ItemCells[CurIndex].GetComponentInChildren<UISlicedSprite>();
		if (slicedCell != null)
		{
			slicedCell.color = ClientItemInfo._DisableTint;
		}
		
		UITexture textCell2 = ItemCells[CurIndex+1].GetComponentInChildren<UITexture>();
		if (textCell2 != null)
		{
			textCell2.color = Color.white;
		}
		UISlicedSprite slicedCell2 = ItemCells[CurIndex+1].GetComponentInChildren<UISlicedSprite>();
		if (slicedCell2 != null)
		{
			slicedCell2.color = Color.white;
		}
		
		UITexture textCell3 = ItemCells[CurIndex+2].GetComponentInChildren<UITexture>();
		if (textCell3 != null)
		{
			textCell3.color = ClientItemInfo._DisableTint;
		}
		UISlicedSprite slicedCell3 = ItemCells[CurIndex+2].GetComponentInChildren<UISlicedSprite>();
		if (slicedCell3 != null)
		{
			slicedCell3.color = ClientItemInfo._DisableTint;
		}
	}
	
	void Refresh()
	{
		SetSelectInfo();
		SetTransForm();
	}
	
	void SetSelectInfo()
	{		
		SelectLbl.text = string.Empty;
		for (int i=0;i<ComposeLblObj.Length;++i)
		{
			ComposeLblObj[i].SetActiveRecursively(false);
		}
		
		ClientItem citem_base = null;
		if (mItemLists.Count > CurIndex+1)
		{
			// Because CurIndex+1 is at least 1 after InitPos, the null placeholder is never picked
			// here.
			citem_base = mItemLists[CurIndex+1] as ClientItem;
			Game.RuneMgr.HeritageRightItemID = citem_base._ItemID;
		}
		else
		{
			// Past the end of the list there is no selection; -1 makes HeritageBtn ignore clicks.
			Game.RuneMgr.HeritageRightItemID = -1;
		}
		
		if (citem_base != null)
		{
			SelectLbl.text = citem_base.GetItemName_bw();
			SelectLbl.color = citem_base.GetItemQualityValueColor_bw();
			
			for (int j=0;j<citem_base._RuneSlotList.Count;++j)
			{
				for (int i = 0;i<citem_base._RuneSlotList[j].glyphs_infos.Count;++i)
				{
					StructGlyphsInfo item = citem_base._RuneSlotList[j].glyphs_infos[i]; 
					if (item.is_locked != 0)
					{
						int type = item.effect;
						int val = item.value;
						int infoID = item.infoId;
						
						string szInfo = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(type), val);
						ComposeLblObj[infoID].SetActiveRecursively(true);
						UILabel lblTarget = ComposeLblObj[infoID].GetComponentInChildren<UILabel>();
						lblTarget.text = szInfo;
					}
				}
			}
		}
	}
	
	void moveTarget(Vector3 dest)
	{
		SpringPosition sp = SpringPosition.Begin(this.gameObject, dest, 5f);
		sp.ignoreTimeScale = true;
		sp.worldSpace = false;
		m_bMove = true;
	}
	
	void OnTurnPage(int dir)
	{
		if (dir == 0)
		{
			if (CurIndex >= 1)
			{
				CurIndex--;
				Vector3 pos= this.transform.localPosition;
				// The strip target keeps cell CurIndex+1 in the same place; for CurIndex 2, x is
				// -238.
				pos.x = -119*CurIndex;
				moveTarget(pos);
			}
		}
		else if (dir == 1)
		{
			// Forward steps stop once CurIndex reaches 25, so CurIndex never exceeds 26.
			if (CurIndex >= 0 && CurIndex < 25)
			{
				CurIndex++;
				Vector3 pos= this.transform.localPosition;
				pos.x = -119*CurIndex;
				moveTarget(pos);
			}
		}
		// This refresh runs at once, before the spring settles; LateUpdate refreshes a second time
		// on arrival.
		Refresh();
	}
	
	void LateUpdate()
	{
		if(m_bMove)
		{
			Vector3 pos= this.transform.localPosition;
			// Distance from the target x; under 1 unit counts as arrived.
			float del = pos.x - -119*CurIndex;
			if (Mathf.Abs(del) < 1)
			{
				m_bMove = false;
				Refresh();
			}
		}
	}
	
	void  UpdateRuneInfoDelegate()
	{		
		// The rebuild keeps CurIndex and the strip position, so the same index may now point at a
		// different item.
		InitBag();
		Refresh();
	}
}
