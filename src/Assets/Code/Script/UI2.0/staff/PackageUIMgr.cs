/*
 * Keeps the main bag's used/total label current. While enabled it listens to Game item and
 * bag-size events and checks whether each event touches the main bag container. When it does, it
 * reads the used and total slot counts and writes them to the child PackageCountNum_bw.
 */
using UnityEngine;

public class PackageUIMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Container type id of the main bag; PackagePageMgr_bw and PackageResortBtn_bw use it too.
    /// </summary>
    public static readonly int PackageUIEnum = (int)ContainerType.FBKCT_Bag;

    /// <summary>
    /// 刷新包裹使用容积
    /// </summary>
    /// <param name="item"></param>
    void RefreshNum_bw(ClientItem item)
    {
        int validSlot = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID); //检查这个物品是否是自己槽里的  
        if (validSlot == PackageUIEnum)                 //更新数量
        {
            RefreshNum_bw();
        }
    }

    void OnChangeSize_bw()  //容量改变的话
    {
        RefreshNum_bw();
    }

    void OnLoadItem_bw()              //包裹满载
    {
        RefreshNum_bw();
    }

    /// <summary>
    /// 物品槽位改变时刷新包裹使用容积
    /// </summary>
    /// <param name="item"></param>
    /// <param name="src_slot"></param>
    void OnSetItem_bw(ClientItem item, int src_slot)     //目标槽和源槽同时都要检查
    {
        int srcValidSlot = StockTakeRule_bw.GetContainerBySlotId_bw(src_slot); //检查这个物品是否是自己槽里的  
        int dstValidSlot = StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID);

        // A move counts if either end is in the main bag, so moving an item in or out updates the
        // label.
        if (srcValidSlot == PackageUIEnum || dstValidSlot == PackageUIEnum)                 //更新数量
        {
            RefreshNum_bw();
        }
    }

    void DeleteItemDelegate(ClientItem item, int slot)  //包裹使用容积
    {
        int validSlot = StockTakeRule_bw.GetContainerBySlotId_bw(slot);    //检查这个物品是否是自己槽里的
        if (validSlot == PackageUIEnum)  //更新
        {
            RefreshNum_bw();
        }
    }

    void CreateItemDelegate(ClientItem item)   //包裹使用容积
    {
        // Creation is filtered by the new item's slot through the overload above.
        RefreshNum_bw(item);
    }

    void RefreshNum_bw()
    {
        int total = 0;
        int used = 0;
        // Both values are out parameters, so the call must assign them; the zero initial values
        // are only placeholders.
        Game.StockTake.GetPlayerBagUsedSlotNum_bw(out used, out total);                     //获得包裹信息
        gameObject.transform.GetComponentInChildren<PackageCountNum_bw>().SetCountNum_bw(used, total);
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.SetItemSlotEvt -= OnSetItem_bw;                             //物品槽位发生改变
        Singleton<Game>.Instance.ProcessEnterEvt -= OnLoadItem_bw;						//担保proce的创建有效   ,不会包括怪物的物品信息 
        Singleton<Game>.Instance.CreateItemEvt -= CreateItemDelegate;					//物品创建完成时
        Singleton<Game>.Instance.DeleteItemEvt -= DeleteItemDelegate;					//物品删除完成时
        Singleton<Game>.Instance.ChangePackageSizeEvt -= OnChangeSize_bw;
    }

    void OnEnable()
    {
        // The label is set once on enable so it is correct before the first event arrives.
        OnLoadItem_bw();                                                                    //载入信息
        Singleton<Game>.Instance.SetItemSlotEvt += OnSetItem_bw;                                    //物品槽位发生改变
        Singleton<Game>.Instance.ProcessEnterEvt += OnLoadItem_bw;                          //进程信息初始化变换    ,不会包括怪物的物品信息 
        Singleton<Game>.Instance.CreateItemEvt += CreateItemDelegate;                       //物品创建完成时
        Singleton<Game>.Instance.DeleteItemEvt += DeleteItemDelegate;                       //物品删除完成时
        Singleton<Game>.Instance.ChangePackageSizeEvt += OnChangeSize_bw;
    }
}
