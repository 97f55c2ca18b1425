/*
 * Keeps the player's containers on the client and maps global slot numbers to a container and a
 * local slot through StockTakeRule_bw. The equipment bar is one fixed container built with the
 * object, while every other container is created lazily in GetPlayerBag_bw, which also resyncs the
 * main bag and gem bag capacity from Game.ClientRoleInfo on each lookup. PlaceItem_bw and
 * RemoveItem_bw keep an item's _SlotID and the container contents in step. The search, count and
 * arrange checks all scan a container slot by slot from 0 to its capacity.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 玩家的全部容器 (背包, 装备栏等)
/// </summary>
public class ClientStockTake_bw
{
    // 装备栏: 全局格子 Container_Style_Equipment 到 Container_Style_MaxEquip
    private ClientContainerObj_bw _EquipmentBag_Field = new ClientContainerObj_bw(
        (int)Enum_Container_Style.Container_Style_MaxEquip - (int)Enum_Container_Style.Container_Style_Equipment + 1);

    // 其他容器 (背包, 宝石背包等): 容器号 -> 容器
    private Dictionary<int, ClientContainerObj_bw> _BagList_Field = new Dictionary<int, ClientContainerObj_bw>();

    /// <summary>
    /// 容器号 (Enum_Container_Style) 对应的容器; 背包与宝石背包按角色的背包大小建立
    /// </summary>
    public ClientContainerObj_bw GetPlayerBag_bw(int containerID = 0)
    {
        // The equipment bar never goes through the dictionary, so its size is fixed at
        // construction and is never resized here.
        if (containerID == (int)Enum_Container_Style.Container_Style_Equipment)
        {
            return _EquipmentBag_Field;
        }

        ClientContainerObj_bw bag;
        if (!_BagList_Field.TryGetValue(containerID, out bag))
        {
            // Containers other than the bag and gem bag start at capacity 0; PlaceItem_bw grows
            // them as items are placed.
            int capacity = 0;
            if (containerID == (int)Enum_Container_Style.Container_Style_Bag)
            {
                capacity = Game.ClientRoleInfo.main_bag_size;
            }
            else if (containerID == (int)Enum_Container_Style.Container_Style_Jewel)
            {
                capacity = Game.ClientRoleInfo.gem_bag_size;
            }
            bag = new ClientContainerObj_bw(capacity);
            _BagList_Field[containerID] = bag;
        }
        else if (containerID == (int)Enum_Container_Style.Container_Style_Bag)
        {
            // An existing bag's capacity is reset from the role info on each call, so a changed
            // bag size is picked up on the next lookup.
            bag.SetCapacity_bw(Game.ClientRoleInfo.main_bag_size);
        }
        else if (containerID == (int)Enum_Container_Style.Container_Style_Jewel)
        {
            bag.SetCapacity_bw(Game.ClientRoleInfo.gem_bag_size);
        }
        return bag;
    }

    /// <summary>
    /// 容器号对应的容器 (无符号容器号)
    /// </summary>
    public ClientContainerObj_bw GetPlayerBag_bw(uint containerID)
    {
        // Delegates to the int overload, so the same lazy creation and capacity sync apply.
        return GetPlayerBag_bw((int)containerID);
    }

    /// <summary>
    /// 宝石背包
    /// </summary>
    public ClientContainerObj_bw GetPlayerJewelBag_bw()
    {
        return GetPlayerBag_bw((int)Enum_Container_Style.Container_Style_Jewel);
    }

    /// <summary>
    /// 符文背包
    /// </summary>
    public ClientContainerObj_bw GetPlayerRuneBag_bw()
    {
        return GetPlayerBag_bw((int)Enum_Container_Style.Container_Style_Rune);
    }

    /// <summary>
    /// 容器的空格子数
    /// </summary>
    public int GetContainerFreeSlotNum_bw(int containerID)
    {
        // The lookup can create the container, so asking about a new ID also adds an empty
        // container for it.
        return GetPlayerBag_bw(containerID).GetEmptySlotNum_bw();
    }

    /// <summary>
    /// 容器是否需要整理: 有物品排在空格子之后, 或同一种可叠加物品 (非装备) 分在两格
    /// </summary>
    public bool CheckPlayerBagNeedArrange_bw(int containerID)
    {
        ClientContainerObj_bw bag = GetPlayerBag_bw(containerID);
        // empty records that a gap has been seen; any later occupied slot means items are not
        // packed to the front. Example: slots [A, null, B] returns true at slot 2.
        bool empty = false;
        List<int> stackIDs = new List<int>();
        for (int i = 0; i < bag.GetCapacity_bw(); i++)
        {
            ClientItem item = bag.GetItemBySlotID_bw(i);
            if (item == null)
            {
                empty = true;
                continue;
            }
            if (empty)
            {
                return true;
            }
            // Only items with a null Mutable take part in the duplicate check. Example: the same
            // item ID in slots 0 and 3, with slots 1 and 2 filled, returns true at slot 3.
            if (item.Mutable == null)
            {
                if (stackIDs.Contains(item.GetItemID_bw()))
                {
                    return true;
                }
                stackIDs.Add(item.GetItemID_bw());
            }
        }
        // Reached only when no item follows a gap and each checked item ID appears once; an empty
        // container gives false.
        return false;
    }

    /// <summary>
    /// 容器中 Item 表某列 (field) 等于 value 的全部物品 (ClientItem)
    /// </summary>
    public ArrayList GetItemFromSpecialBag_bw(int containerID, int field, int value)
    {
        // Returns an empty list, not null, when nothing matches; results are in slot order.
        ArrayList list = new ArrayList();
        ClientContainerObj_bw bag = GetPlayerBag_bw(containerID);
        for (int i = 0; i < bag.GetCapacity_bw(); i++)
        {
            ClientItem item = bag.GetItemBySlotID_bw(i);
            if (item != null && System.Convert.ToInt32(item.GetExlRowField(field)) == value)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// 物品放入全局格子 slotID (服务器设置物品格子): 从原来的格子移走, 返回原来的格子号
    /// </summary>
    public int PlaceItem_bw(ClientItem item, int slotID)
    {
        // The old slot is read before RemoveItem_bw because that call uses item._SlotID to find
        // which slot to clear.
        int srcSlotID = item._SlotID;
        RemoveItem_bw(item);
        // _SlotID is set before the INVAILD_SLOT check, so passing INVAILD_SLOT takes the item out
        // of its container and leaves it in none.
        item._SlotID = slotID;
        if (slotID != ClientContainerObj_bw.INVAILD_SLOT)
        {
            int containerID = StockTakeRule_bw.GetContainerBySlotId_bw(slotID);
            int slot = StockTakeRule_bw.GetSlotInContainer_bw(slotID);
            ClientContainerObj_bw bag = GetPlayerBag_bw(containerID);
            // 服务器不告知格子数的容器 (符文, 神力背包): 扩大到放入的格子
            if (containerID != (int)Enum_Container_Style.Container_Style_Bag
                && containerID != (int)Enum_Container_Style.Container_Style_Jewel
                && slot >= bag.GetCapacity_bw())
            {
                // Example: an item arriving at local slot 7 in a container of capacity 3 grows it
                // to 8. The bag and gem bag are excluded because GetPlayerBag_bw sets their size
                // from role info.
                bag.SetCapacity_bw(slot + 1);
            }
            bag.SetItemBySlotID_bw(slot, item);
        }
        return srcSlotID;
    }

    /// <summary>
    /// 物品从它所在的格子移走 (格子中仍是这个物品时)
    /// </summary>
    public void RemoveItem_bw(ClientItem item)
    {
        if (item._SlotID == ClientContainerObj_bw.INVAILD_SLOT)
        {
            return;
        }
        ClientContainerObj_bw bag = GetPlayerBag_bw(StockTakeRule_bw.GetContainerBySlotId_bw(item._SlotID));
        int slot = StockTakeRule_bw.GetSlotInContainer_bw(item._SlotID);
        // The identity check leaves the slot alone if another item is already there, so removing
        // an item with an old slot number cannot clear the item now in that slot.
        if (bag.GetItemBySlotID_bw(slot) == item)
        {
            bag.SetItemBySlotID_bw(slot, null);
        }
    }

    /// <summary>
    /// 背包中物品 id 为 itemID 的全部物品 (ClientItem)
    /// </summary>
    public ArrayList LocateItemData_bw(int itemID)
    {
        // Searches only the main bag; other containers need the two-argument overload.
        return LocateItemData_bw((int)Enum_Container_Style.Container_Style_Bag, itemID);
    }

    /// <summary>
    /// 容器中物品 id 为 itemID 的全部物品 (ClientItem), 按格子顺序
    /// </summary>
    public ArrayList LocateItemData_bw(int containerID, int itemID)
    {
        ArrayList list = new ArrayList();
        ClientContainerObj_bw bag = GetPlayerBag_bw(containerID);
        for (int i = 0; i < bag.GetCapacity_bw(); i++)
        {
            ClientItem item = bag.GetItemBySlotID_bw(i);
            if (item != null && item.GetItemID_bw() == itemID)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// 装备栏 (格子号为 ExlField_GameEquipSlot 的部位)
    /// </summary>
    public ClientContainerObj_bw GetPlayerEquipmentBag_bw()
    {
        return _EquipmentBag_Field;
    }

    /// <summary>
    /// 背包中物品 id 为 itemID 的物品总数
    /// </summary>
    public int GetMaterialItemNum_bw(int itemID)
    {
        int num = 0;
        // Adds up _QualityValue over each matching bag item rather than counting entries; an
        // itemID not in the bag gives 0.
        foreach (ClientItem item in LocateItemData_bw(itemID))
        {
            num += item._QualityValue;
        }
        return num;
    }

    /// <summary>
    /// 背包已用格子数与总格子数
    /// </summary>
    public void GetPlayerBagUsedSlotNum_bw(out int used, out int total)
    {
        ClientContainerObj_bw bag = GetPlayerBag_bw((int)Enum_Container_Style.Container_Style_Bag);
        // The capacity comes from a lookup that has just synced it to main_bag_size.
        total = bag.GetCapacity_bw();
        used = 0;
        for (int i = 0; i < total; i++)
        {
            if (bag.GetItemBySlotID_bw(i) != null)
            {
                used++;
            }
        }
    }
}
