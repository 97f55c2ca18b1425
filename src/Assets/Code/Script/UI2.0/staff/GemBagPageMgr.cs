/*
 * Shows one page of the gem bag in a fixed set of child slots. Page n covers container slots
 * n*_PageSize through (n+1)*_PageSize-1, and a slot's position on the page is its container slot
 * modulo _PageSize. The child slots are sorted by name so that positions line up with slots. While
 * enabled it follows Game item events, patches the affected slot if it is on this page, and then
 * redraws the whole page from the jewel bag. A bag size change clears the slot at the new last
 * index and can ask the page slider to reopen this page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GemBagPageMgr_bw : MonoBehaviour
{
    public UIPageSliderMgr_bw _PageMgr;
    /// <summary>
    /// Filled and sorted by GetGemItemList_bw on first use unless already assigned; the event
    /// handlers index it directly.
    /// </summary>
    public GemItemPlus_bw[] _GemItemList = null;
    public int _PageNum = 0;
    /// <summary>
    /// Slots per page; the modulo mapping expects at least this many child slots.
    /// </summary>
    public int _PageSize = 16;

    protected void OnChangeGemItem_bw(ClientItem item)  //物品原始信息发生变化的处理接口
    {
        RefreshGemItem_bw();
    }

    protected void RefreshGemItem_bw() //刷新整页物品
    {
        // Every slot is cleared, which locks it, so slots beyond the bag's capacity stay locked
        // after the refill.
        GemItemPlus_bw[] GemItems = GetGemItemList_bw();
        foreach (ItemInfoEx_bw GemInfo in GemItems)
        {
            GemInfo.Clear_bw();
        }

        ClientContainerObj_bw JewelBag = Game.StockTake.GetPlayerJewelBag_bw(); //获得宝石盒
        
        int start_slot = GetStartSlotId_bw();  //得到此包裹页的起始物品槽
        int end_slot = GetEndSlotId_bw();      //得到此包裹页的结束物品槽
        // The loop stops at the page end or the bag's last slot, whichever is lower; e.g. page 1
        // with size 16 and capacity 20 fills slots 16..19 into positions 0..3 and leaves 4..15
        // locked.
        for (int i = start_slot, iEnd = Math.Min(end_slot, JewelBag.GetCapacity_bw() - 1); i <= iEnd; i++)
        {
            GemItems[i % _PageSize].SetItem_bw(JewelBag.GetItemBySlotID_bw(i));  //设置槽里的物品
        }
    }

    void OnChangeGemItemQuantityChange_bw(ClientItem item, int change_quantity)  //物品数量变化
    {
        int validSlot = GetValidSlot_bw(item._SlotID);     //检查这个物品是否是自己槽里的  并且判断起止是不是在本页
        if (validSlot != ClientContainerObj_bw.INVAILD_SLOT)    //更新数量
        {
            ItemInfoEx_bw[] GemItems = _GemItemList;
            // The full redraw that follows also refreshes counts, so this update is repeated
            // there.
            GemItems[validSlot % _PageSize].SetItemCountNum_bw();
        }

        RefreshGemItem_bw();
    }


    void OnDeleteGemItem_bw(ClientItem item, int slot)  //移除物品
    {
        int validSlot = GetValidSlot_bw(slot);          //检查这个物品是否是自己槽里的并且是不是在本页
        if (validSlot != ClientContainerObj_bw.INVAILD_SLOT)   //相关则删除
        {
            GemItemPlus_bw[] GemItems = _GemItemList;
            GemItems[validSlot % _PageSize].SetItem_bw(null);
        }
        RefreshGemItem_bw();
    }

    void OnCreateGemItem_bw(ClientItem item)  //添加物品
    {
        int validSlot = GetValidSlot_bw(item._SlotID);   //检查这个物品是否是自己槽里的并且是不是在本页
        if (validSlot != ClientContainerObj_bw.INVAILD_SLOT) //相关则添加
        {
            GemItemPlus_bw[] GemItems = _GemItemList;
            GemItems[validSlot % _PageSize].SetItem_bw(item);
        }
        RefreshGemItem_bw();
    }

    void OnSetGemItem_bw(ClientItem item, int src_slot)   //目标槽和源槽同时都要检查
    {
        GemItemPlus_bw[] GemItems = _GemItemList;
        //移动到空槽里会导致物品原本所在的槽里相关图片的删除
        int validSrc = GetValidSlot_bw(src_slot);
        if (validSrc != ClientContainerObj_bw.INVAILD_SLOT)
        {
            GemItemPlus_bw GemInfo = GemItems[validSrc % _PageSize];
            // The source slot is emptied only if it still shows the moved item; if a different
            // item now sits there, as after a swap, it is kept.
            if (GemInfo.GetItem_bw()._ItemID == item._ItemID)            //如果是移走后目标物品还存在说明不是移走的离开当前物品
            {
                GemInfo.SetItem_bw(null);
            }
        }

        //移道有物品的槽里触发物品的id的移动到某槽中的
        int validTarget = GetValidSlot_bw(item._SlotID);
        if (validTarget != ClientContainerObj_bw.INVAILD_SLOT)        //物品移动到目标槽里时
        {
            GemItemPlus_bw GemInfo = GemItems[validTarget % _PageSize];
            GemInfo.SetItem_bw(item);
        }
        RefreshGemItem_bw();
    }

    void OnLoadGemItem_bw()  //载入物品，无参数
    {
        RefreshGemItem_bw();
    }

    /// <summary>
    /// 得到真实的页包裹物品索引
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    int GetValidSlot_bw(int slot)
    {
        // Only slot ids that belong to the jewel bag are mapped; ids from any other container
        // return INVAILD_SLOT.
        int bagType = StockTakeRule_bw.GetContainerBySlotId_bw(slot);
        if (bagType == (int)ContainerType.FBKCT_JewelBag) //搞清楚是哪一个包裹的
        {
            int ItemSlot = StockTakeRule_bw.GetSlotInContainer_bw(slot);     //得到对应包裹里的槽数
            // Returns the slot within the jewel bag, not the page position, and callers take it
            // modulo _PageSize; e.g. slot 21 on page 1 of size 16 is returned as 21 and used as
            // position 5.
            if (ItemSlot >= GetStartSlotId_bw() && ItemSlot <= GetEndSlotId_bw())   //是否是这一页的背包物品  在这一页的起始物品槽号数内
            {
                return ItemSlot;
            }
        }
        return ClientContainerObj_bw.INVAILD_SLOT;
    }

	void ChangeJewelPackageSizeDelegate(){
        // Index of the last slot under the new size; it is handled here only when it falls on this
        // page.
        int nEnd = Game.ClientRoleInfo.gem_bag_size - 1;
        if (nEnd >= GetStartSlotId_bw() && nEnd <= GetEndSlotId_bw())
        {
            _GemItemList[nEnd % _PageSize].SetItem_bw(null);     //宝石包裹容积在改变时在原本的页物品上清除物品
            if (_PageMgr != null)
            {
                _PageMgr.SimulatorOnClickTurnPage(_PageNum);    //刷新这页的物品
            }
        }
        RefreshGemItem_bw();
    }

    protected GemItemPlus_bw[] GetGemItemList_bw()  
    {
        if (_GemItemList == null)
        {
            // The components are re-sorted by object name. Names compare as strings, so numeric
            // suffixes need equal width to order correctly (for example "10" sorts before "2").
            _GemItemList = gameObject.transform.GetComponentsInChildren<GemItemPlus_bw>();
            List<GemItemPlus_bw> SortList = new List<GemItemPlus_bw>(); //得到列表
            foreach (GemItemPlus_bw Items in _GemItemList)
            {
                SortList.Add(Items);
            }

            SortList.Sort(SortByName_bw);

            _GemItemList = SortList.ToArray();//得到的新排序的列表
        }

        return _GemItemList;
    }


    public static int SortByName_bw(GemItemPlus_bw a, GemItemPlus_bw b)
    {
        return string.Compare(a.transform.name, b.transform.name);
    }

    public int GetEndSlotId_bw()   //这一页包裹的结束物品资源编号
    {
        // The end slot is inclusive: page 0 of size 16 ends at 15 and page 2 ends at 47.
        return (_PageNum + 1) * _PageSize - 1;
    }

    public int GetStartSlotId_bw()  //这一页包裹的起始物品资源编号
    {
        return _PageNum * _PageSize;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ChangeItemQualityEvt -= OnChangeGemItemQuantityChange_bw;          //物品数量发生改变
        Singleton<Game>.Instance.SetItemSlotEvt -= OnSetGemItem_bw;                                   //物品槽位发生改变
        Singleton<Game>.Instance.ProcessEnterEvt -= OnLoadGemItem_bw;          //进程初始化发生改变时更改，启动游戏  ,不会包括怪物的物品信息 
        Singleton<Game>.Instance.CreateItemEvt -= OnCreateGemItem_bw;         //物品创建完成时
        Singleton<Game>.Instance.DeleteItemEvt -= OnDeleteGemItem_bw;         //物品删除完成时
        Singleton<Game>.Instance.ChangeJewelPackageSizeEvt -= ChangeJewelPackageSizeDelegate;
        Singleton<Game>.Instance.ChangeItemEvt -= OnChangeGemItem_bw;
    }

    void OnEnable()
    {
        // The slot list is built before loading so that the refresh and the handlers can use it.
        GetGemItemList_bw();

        // The page is drawn as soon as it is enabled, before any event arrives, and drawn again in
        // Start.
        OnLoadGemItem_bw();
        Singleton<Game>.Instance.ChangeItemQualityEvt += OnChangeGemItemQuantityChange_bw;          //物品数量发生改变
        Singleton<Game>.Instance.SetItemSlotEvt += OnSetGemItem_bw;                                    //物品槽位发生改变
        Singleton<Game>.Instance.ProcessEnterEvt += OnLoadGemItem_bw;          //进程初始化发生改变时更改，启动游戏  ,不会包括怪物的物品信息 
        Singleton<Game>.Instance.CreateItemEvt += OnCreateGemItem_bw;         //物品创建完成时
        Singleton<Game>.Instance.DeleteItemEvt += OnDeleteGemItem_bw;         //物品删除完成时
        Singleton<Game>.Instance.ChangeJewelPackageSizeEvt += ChangeJewelPackageSizeDelegate;
        Singleton<Game>.Instance.ChangeItemEvt += OnChangeGemItem_bw;
    }

    void Start()
    {
        OnLoadGemItem_bw();
    }
}
