/*
 * Keeps an equipment panel in step with one container: Enable subscribes to Game's item events
 * once and redraws everything, and Disable unsubscribes. Any event whose slot falls in this
 * container triggers a full redraw rather than a one-slot update. Each slot is redrawn by passing
 * the item to its cell, telling the owner to set or clear that equip, and showing a craft cell
 * only when the item has a blueprint. Slot moves also play the on or off sound.
 */
using UnityEngine;

/// <summary>
/// 装备栏: 按容器中的装备填充界面的装备格子, 打造格子与角色形象, 并跟随物品事件刷新
/// </summary>
public class EquipPartMgr_bw
{
    // 界面
    private IEquipDataOwner_bw _Owner_Field;

    // 容器号 (Enum_Container_Style)
    private int _ContainerID_Field;

    // 穿上与卸下装备时的音效
    private AudioClip _OnSound_Field;
    private AudioClip _OffSound_Field;

    // 是否已登记物品事件
    private bool _Enabled_Field;

    /// <summary>
    /// The owner is called on every refresh without a null check.
    /// </summary>
    public EquipPartMgr_bw(IEquipDataOwner_bw owner, int containerID)
    {
        _Owner_Field = owner;
        _ContainerID_Field = containerID;
    }

    /// <summary>
    /// 登记物品事件并刷新全部装备
    /// </summary>
    public void Enable()
    {
        // The flag keeps a second Enable from adding the handlers twice, which would redraw twice
        // per event; the refresh itself still runs on every call.
        if (!_Enabled_Field)
        {
            Singleton<Game>.Instance.CreateItemEvt += OnCreateItem_bw;
            Singleton<Game>.Instance.DeleteItemEvt += OnDeleteItem_bw;
            Singleton<Game>.Instance.SetItemSlotEvt += OnSetItemSlot_bw;
            Singleton<Game>.Instance.ChangeItemDataEvt += OnChangeItem_bw;
            // OnChangeItem_bw serves both the item data change and the item change events.
            Singleton<Game>.Instance.ChangeItemEvt += OnChangeItem_bw;
            _Enabled_Field = true;
        }
        RefreshAllEquip_bw();
    }

    /// <summary>
    /// 取消物品事件
    /// </summary>
    public void Disable()
    {
        // Game's events hold this object's handlers, so Disable is needed for them to stop firing
        // into this panel.
        if (_Enabled_Field)
        {
            Singleton<Game>.Instance.CreateItemEvt -= OnCreateItem_bw;
            Singleton<Game>.Instance.DeleteItemEvt -= OnDeleteItem_bw;
            Singleton<Game>.Instance.SetItemSlotEvt -= OnSetItemSlot_bw;
            Singleton<Game>.Instance.ChangeItemDataEvt -= OnChangeItem_bw;
            Singleton<Game>.Instance.ChangeItemEvt -= OnChangeItem_bw;
            _Enabled_Field = false;
        }
    }

    /// <summary>
    /// 穿上与卸下装备时播放的音效
    /// </summary>
    public void SetSoundEffect_bw(AudioClip on, AudioClip off)
    {
        _OnSound_Field = on;
        _OffSound_Field = off;
    }

    /// <summary>
    /// 按容器刷新全部装备格子, 打造格子与角色形象
    /// </summary>
    public void RefreshAllEquip_bw()
    {
        ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(_ContainerID_Field);
        ItemPlus_bw[] cells = _Owner_Field.GetItemCellData_bw();
        // The cell count sets how many slots are drawn; the container's capacity is used only when
        // the owner has no cell array, so the owner still gets a set or clear call for each slot.
        int count = cells != null ? cells.Length : bag.GetCapacity_bw();
        for (int i = 0; i < count; i++)
        {
            RefreshEquip_bw(i, bag.GetItemBySlotID_bw(i));
        }
    }

    // 刷新装备栏中的一个格子
    private void RefreshEquip_bw(int slot, ClientItem equip)
    {
        ItemPlus_bw[] cells = _Owner_Field.GetItemCellData_bw();
        if (cells != null && slot < cells.Length)
        {
            cells[slot].SetItem_bw(equip);
        }

        if (equip == null)
        {
            _Owner_Field.ClearEquipData_bw(slot);
        }
        else
        {
            _Owner_Field.SetEquipData_bw(equip);
        }

        EquipDeCraftCellMgr_bw[] crafts = _Owner_Field.GetCraftDatas_bw();
        // A slot with no craft cell, or a null one, is skipped.
        if (crafts != null && slot < crafts.Length && crafts[slot] != null)
        {
            ClientItem blueprint = null;
            if (equip != null)
            {
                blueprint = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(equip.GetItemID_bw());
            }
            // The craft cell is hidden for an empty slot or an item with no blueprint.
            crafts[slot].gameObject.SetActive(blueprint != null);
            if (blueprint != null)
            {
                crafts[slot].SetData_bw(blueprint, _ContainerID_Field, equip);
            }
        }
    }

    // 全局格子号在本容器中的格子号, 不在本容器时为 INVAILD_SLOT
    private int GetValidSlot_bw(int slotID)
    {
        // slotID is global; it belongs here only when StockTakeRule_bw maps it to this container,
        // and it is then turned into a slot number inside the container.
        if (slotID == ClientContainerObj_bw.INVAILD_SLOT || StockTakeRule_bw.GetContainerBySlotId_bw(slotID) != _ContainerID_Field)
        {
            return ClientContainerObj_bw.INVAILD_SLOT;
        }
        return StockTakeRule_bw.GetSlotInContainer_bw(slotID);
    }

    private void OnCreateItem_bw(ClientItem item)
    {
        // Any creation in this container redraws every slot, not just the new one.
        if (GetValidSlot_bw(item._SlotID) != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RefreshAllEquip_bw();
        }
    }

    private void OnDeleteItem_bw(ClientItem item, int slotID)
    {
        if (GetValidSlot_bw(slotID) != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RefreshAllEquip_bw();
        }
    }

    private void OnSetItemSlot_bw(ClientItem item, int srcSlotID)
    {
        // A move into this container plays the on sound even when the source is also here, as in
        // swapping two slots; only a move out plays the off sound.
        bool on = GetValidSlot_bw(item._SlotID) != ClientContainerObj_bw.INVAILD_SLOT;
        bool off = GetValidSlot_bw(srcSlotID) != ClientContainerObj_bw.INVAILD_SLOT;
        if (on || off)
        {
            RefreshAllEquip_bw();
            AudioClip clip = on ? _OnSound_Field : _OffSound_Field;
            if (clip != null)
            {
                NGUITools.PlaySound(clip);
            }
        }
    }

    private void OnChangeItem_bw(ClientItem item)
    {
        if (GetValidSlot_bw(item._SlotID) != ClientContainerObj_bw.INVAILD_SLOT)
        {
            RefreshAllEquip_bw();
        }
    }
}
