/*
 * Shows one page of the player's main bag in the child item slots. Page i covers slots i*16
 * through i*16+15, and each slot maps to page position slot % 16. While enabled it follows Game
 * item events and patches only the affected slot, with no full redraw afterwards. A full redraw
 * happens on enable and on ProcessEnterEvt. It also pops up a timed box listing item names when
 * ItemCountEvt fires.
 */
using System;
using UnityEngine;

public class PackagePageMgr_bw : MonoBehaviour
{
    public UIPageSliderMgr_bw _PageMgr;
    public GameObject _AutoMsgBoxParent;
    public int _PageIndex = 0;
    /// <summary>
    /// Despite its name this is the page size in slots, used both for the page bounds and for the
    /// position modulo.
    /// </summary>
    public static readonly int _MaxPageNum = 16;
    ItemPlus_bw[] _ItemPlusGO=null;

    public int GetEndSlot_bw()
    {
        // The end slot is inclusive: page 0 ends at 15 and page 1 at 31.
        return (_PageIndex + 1) * _MaxPageNum - 1;
    }

    ItemPlus_bw[] GetItemPlusGO_bw()  //Item type
    {
        if (_ItemPlusGO == null)
            _ItemPlusGO = gameObject.transform.GetComponentsInChildren<ItemPlus_bw>();
        return _ItemPlusGO;
    }

    /// <summary>
    /// 得到真实的背包物品的双键值
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    int GetValidPackageSlot_bw(int slot)
    {
        int bagType = StockTakeRule_bw.GetContainerBySlotId_bw(slot);     //把物品槽 切割出来得到包裹信息
        //使用的是背包的目录
        if (bagType == PackageUIMgr_bw.PackageUIEnum)
        {
            int ItemSlot = StockTakeRule_bw.GetSlotInContainer_bw(slot);		//得到对应包裹里的槽位信息
            if (ItemSlot >= GetStartSlot_bw() && ItemSlot <= GetEndSlot_bw())   //是否是这一页的背包物品
            {
                return ItemSlot;
            }
        }

        return ClientContainerObj_bw.INVAILD_SLOT;
    }

    public int GetStartSlot_bw()
    {
        return _PageIndex * _MaxPageNum;
    }

    void OnChangeSize_bw()   //容量改变的话
    {
        // Only the slot at the new last index is cleared, and only when it is on this page; the
        // redraw is left to the page slider.
        int nEnd = Game.ClientRoleInfo.main_bag_size - 1;
        if (nEnd >= GetStartSlot_bw() && nEnd <= GetEndSlot_bw())
        {
            ItemPlus_bw[] GemItems = GetItemPlusGO_bw();
            GemItems[nEnd % _MaxPageNum].SetItem_bw(null);     //在原本的页物品上清除物品
            if (_PageMgr != null)
            {
                _PageMgr.SimulatorOnClickTurnPage(_PageIndex);    //刷新这页
            }
        }
    }

    void OnLoadItem_bw()              //包裹满载
    {
        RefreshItem_bw();
    }

    void OnSetItem_bw(ClientItem item, int src_slot)     //目标槽和设置和源槽同时都要检查
    {
        //移动到空槽里会导致物品原本所在的槽里相关图片的删除
        ItemPlus_bw[] ItemList = GetItemPlusGO_bw();
        int validSrc = GetValidPackageSlot_bw(src_slot);
        if (validSrc != ClientContainerObj_bw.INVAILD_SLOT)
        {
            ItemPlus_bw ItemInfoList = ItemList[validSrc % _MaxPageNum];
            // A source slot still holding the moved item is emptied; if it now holds a different
            // item, as after a swap, it is left alone.
            if (ItemInfoList.GetItem_bw()._ItemID == item._ItemID)  //如果src_slot存放的物品和item是同一个物品，则表示是离开此满，否则就是物品没有离开要物理删除，可以通过物品的相关信息的id判断
            {
                ItemInfoList.SetItem_bw(null);
            }
        }

		//物品移动到目标槽里时
		int validTarget=GetValidPackageSlot_bw(item._SlotID);
		if(validTarget!= ClientContainerObj_bw.INVAILD_SLOT)    //在这两个包裹时
       {
            ItemPlus_bw ItemInfoList = ItemList[validTarget % _MaxPageNum];
            ItemInfoList.SetItem_bw(item);
        }
    }

    void OnChangeItemQuantity_bw(ClientItem item, int change_quantity)   //物品类数据里分类处理
    {
        int validSlot = GetValidPackageSlot_bw(item._SlotID);     //检查这个物品是否是自己槽里的  并且判断起止是不是在本页
        if (validSlot != ClientContainerObj_bw.INVAILD_SLOT)    //更新数量
        {
            ItemInfoEx_bw[] ItemList = GetItemPlusGO_bw();
            // Only the count label is refreshed; the icon is left as it is.
            ItemList[validSlot % _MaxPageNum].SetItemCountNum_bw();
        }
    }

    void RefreshItem_bw()   //刷新所有物品
    {
        ItemPlus_bw[] ItemList = GetItemPlusGO_bw();
        // Clearing first locks every slot, so positions past the bag capacity stay locked.
        foreach (ItemInfoData_bw ItemInfo in ItemList)
        {
            ItemInfo.Clear_bw();
        }

        ClientContainerObj_bw PlayerBag = Game.StockTake.GetPlayerBag_bw();
        int start_slot = GetStartSlot_bw();
        int end_slot = GetEndSlot_bw();
        // Bounded by both the page end and the bag capacity: capacity 20 on page 1 fills slots
        // 16..19 into positions 0..3.
        for (int i = start_slot, iEnd = Math.Min(end_slot, PlayerBag.GetCapacity_bw() - 1); i <= iEnd; i++)
        {
            ItemList[i % _MaxPageNum].SetItem_bw(PlayerBag.GetItemBySlotID_bw(i));  //刷新整页
        }
    }

    void DeleteItemDelegate(ClientItem item, int slot)
    {
        int validSlot = GetValidPackageSlot_bw(slot);
        if (validSlot != ClientContainerObj_bw.INVAILD_SLOT)   //相关则删除
        {
            ItemPlus_bw[] ItemList = GetItemPlusGO_bw();
            ItemList[validSlot % _MaxPageNum].SetItem_bw(null);
        }
    }

    void CreateItemDelegate(ClientItem item)
    {
        int validSlot = GetValidPackageSlot_bw(item._SlotID);   //检查这个物品是否是自己槽里的并且是不是在本页
        if (validSlot != ClientContainerObj_bw.INVAILD_SLOT)     //相关则添加
        {
            ItemPlus_bw[] ItemList = GetItemPlusGO_bw();
            ItemList[validSlot % _MaxPageNum].SetItem_bw(item);
        }
    }

    string _ItemNameStr;
    void OnCreateBox_bw()
    {
        _ItemNameStr = string.Empty;    //清除字符，否则会把之前的也显示出来

        foreach (socket_struct.StructItemCount Item in Singleton<Game>.Instance.itemCounts)
        {
            ExlRow_bw Data = ExlDataMgr.Item.GetRowByIndex(Item.item_id);
            string ItemName = Data.GetRowField(ExlField_Item.ItemName).ToString();
            // The length is checked before appending, so the list stops growing once it passes 35
            // characters, though the last name added can push it past that.
            if (_ItemNameStr.Length <= 35)
            {
                // Each name gets a leading comma, and TrimStart removes the first one when the box
                // is shown.
                _ItemNameStr = _ItemNameStr + "," + ItemName;
            }
        }

        AutoMessageBox InfoBox = new AutoMessageBox();
        // The first text is formatted with the collected name list; the second text and both
        // parent objects are passed to the box as they are.
        InfoBox.Show(string.Format(ExlDataMgr.GetText(9141), _ItemNameStr.TrimStart(',')),ExlDataMgr.GetText(9142),_AutoMsgBoxParent,this.gameObject);
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ItemCountEvt -= OnCreateBox_bw;             //统计物品数据
		Singleton<Game>.Instance.ProcessEnterEvt -= OnLoadItem_bw;              //进入程序预备函数   ,不会包括怪物的物品信息 
		Singleton<Game>.Instance.CreateItemEvt -= CreateItemDelegate;			//物品创建完成时
        Singleton<Game>.Instance.DeleteItemEvt -= DeleteItemDelegate;			//物品删除完成时
        Singleton<Game>.Instance.ChangePackageSizeEvt -= OnChangeSize_bw;
        Singleton<Game>.Instance.ChangeItemQualityEvt -= OnChangeItemQuantity_bw;     //数量变化
		Singleton<Game>.Instance.SetItemSlotEvt -= OnSetItem_bw;                                    //物品槽位发生改变
    }	
    
    void OnEnable()
	{
        // The page is filled before the handlers are added, so it shows the current bag contents
        // as soon as it is enabled.
        OnLoadItem_bw();
		Singleton<Game>.Instance.ItemCountEvt += OnCreateBox_bw;             //统计物品数据
        Singleton<Game>.Instance.ProcessEnterEvt += OnLoadItem_bw;              //进入程序预备函数   ,不会包括怪物的物品信息 
        Singleton<Game>.Instance.CreateItemEvt += CreateItemDelegate;				//物品创建完成时
        Singleton<Game>.Instance.DeleteItemEvt += DeleteItemDelegate;				//物品删除完成时
        Singleton<Game>.Instance.ChangePackageSizeEvt += OnChangeSize_bw;
        Singleton<Game>.Instance.ChangeItemQualityEvt += OnChangeItemQuantity_bw;     //数量变化
        Singleton<Game>.Instance.SetItemSlotEvt += OnSetItem_bw;                                    //物品槽位发生改变
	}
}
