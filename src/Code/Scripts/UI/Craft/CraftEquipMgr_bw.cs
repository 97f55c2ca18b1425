/*
 * Drives a crafting panel for one recipe: it shows the equipment to be made, the recipe item and
 * each material with have/need counts, and sends the craft request. The panel is fed by
 * OpenEquipCraftUIEvt. The OpenEquipCraftData payload sets the item id, bag and record id. A new
 * item id rebuilds the material rows, while the same id only refreshes them. While the panel is
 * enabled, item create, delete, slot, data and quality events all go through DoChangeItem_bw,
 * which refreshes only for items that belong to the recipe. _CraftDetail is the state every method
 * reads, and _MatInfoList mirrors the rows built under _Grid.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;
using static ItemApplication;


public class CraftEquipMgr_bw : MonoBehaviour
{
    public GameObject _MatPrefab;
    /// <summary>
    /// Sent to the server as the first argument of UseItem_bw in DoCraft_bw; taken from the
    /// payload's craftItem._ItemID.
    /// </summary>
    private long _RecordId = 0L;
    private int _BagId=0;
    /// <summary>
    /// Holds the crafting item's GetItemID_bw value and is passed to InitData_bw. DoCraft_bw resets
    /// it to 0 so the next open rebuilds the rows instead of refreshing them.
    /// </summary>
    private int _SlotId = 0;
    public ItemInfoEx_bw _ItemInfo;
    public UILabel _ItemName;
    public UILabel _ItemAttr;

    public Transform _Grid;


    public GameObject _CraftBtn;
    public UILabel _TitleLabel;
    public UILabel _BtnText;   

    public GuideGlobalMgr_bw _GuideMgr;

    /// <summary>
    /// Index 0 is the recipe item's row and index i+1 matches _MaterialList[i]. Null entries keep
    /// the places of empty material slots so RefreshMaterailList_bw can index by i+1.
    /// </summary>
    private ArrayList _MatInfoList = new ArrayList();
    private BlueprintOperate_bw.BlueprintInfo_bw _CraftDetail = new BlueprintOperate_bw.BlueprintInfo_bw();

    public AudioClip _SuccessAudioClip;


    void CloseSelf()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Refreshes and returns true only when the recipe is usable and the changed item's id is the
    /// recipe item, any material or the created equipment. The event handlers below ignore the
    /// result.
    /// </summary>
    bool DoChangeItem_bw(ClientItem item)
    {
        if (_CraftDetail.CheckUseable_bw())
        {
            int itemid = item.GetItemID_bw();
            bool found = false;
            if (_CraftDetail._ItemInfo.GetItemID_bw() != itemid)
            {
                // The scan runs over every material slot without stopping. The created equipment
                // is compared only if no material matched.
                for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; ++i)
                {
                    if (_CraftDetail._MaterialList[i] != null)
                    {
                        if (_CraftDetail._MaterialList[i].GetItemID_bw() == itemid)
                            found = true;
                    }
                }
                if (found == false)
                {
                    found = (_CraftDetail._CreatedEquip.GetItemID_bw() == itemid);
                }
            }
            else
                found = true;
        
            if (found)
            {
                this.RefreshUIData_bw();
                return true;
            }
        }
        return false;
    }


     void DeleteItemDelegate(ClientItem item, int slot)
    {
        DoChangeItem_bw(item);
    }

    void CreateItemDelegate(ClientItem item)
    {
        DoChangeItem_bw(item);
    }



    void OnSetItem_bw(ClientItem item, int src_slot)
    {
        DoChangeItem_bw(item);
    }

    void ChangeItemDataDelegate(ClientItem item)
    {
        DoChangeItem_bw(item);
    }


    void ChangeItemQualityDelegate(ClientItem item, int change_quantity)
    {
        DoChangeItem_bw(item);
    }

 
    /// <summary>
    /// Loads the recipe from _SlotId in _BagId. A zero _QualityValue sends it on to other bags.
    /// Ornament weapons try InventoryBag22 up to, but not including, InventoryBag29 and stop at the
    /// first nonzero value. Other items try the bag from ChangeBag_bw. Rows are rebuilt only when
    /// CheckUseable_bw passes.
    /// </summary>
    private bool CreateUIData_bw()
    {
        _CraftDetail.InitData_bw(_SlotId, _BagId);
        if (_CraftDetail._ItemInfo._QualityValue == 0)
        {
            if (_CraftDetail._ItemInfo.GetItemFunc_bw() == (int)EItemFuncType.enum_IFT_ORNAMENT_WEAPON)
            {
                for (int i = (int)EBagType.InventoryBag22; i < (int)EBagType.InventoryBag29; ++i)
                {
                    _CraftDetail.InitData_bw(_SlotId, i);
                    if (_CraftDetail._ItemInfo._QualityValue != 0)
                        break;
                }
            }
            else
            {
                _CraftDetail.InitData_bw(_SlotId, ChangeBag_bw());
            }
        }
        if (_CraftDetail.CheckUseable_bw())
        {
            this.RefreshCraftEquip_bw();
            this.InitCraftMaterialList_bw();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same bag fallback as CreateUIData_bw, but calls RefreshItemInfo_bw and updates
    /// existing rows in place. It therefore needs _MatInfoList already built for this recipe.
    /// </summary>
    private void RefreshUIData_bw()
    {

        _CraftDetail.RefreshItemInfo_bw(_BagId);
        if (_CraftDetail._ItemInfo._QualityValue == 0)
        {
            if (_CraftDetail._ItemInfo.GetItemFunc_bw() == (int)EItemFuncType.enum_IFT_ORNAMENT_WEAPON)
            {
                for (int i = (int)EBagType.InventoryBag22; i < (int)EBagType.InventoryBag29; ++i)
                {
                    _CraftDetail.RefreshItemInfo_bw(i);
                    if (_CraftDetail._ItemInfo._QualityValue != 0)
                        break;
                }
            }
            else
            {
                _CraftDetail.RefreshItemInfo_bw(ChangeBag_bw());
            }
        }
        if (_CraftDetail.CheckUseable_bw())
        {
            this.RefreshCraftEquip_bw();
            this.RefreshMaterailList_bw();
        }

    }

    /// <summary>
    /// Swaps InventoryBag and BackPack22; any other bag maps to InventoryBag. For example, _BagId
    /// BackPack22 gives InventoryBag.
    /// </summary>
    int ChangeBag_bw()
    {
        if (_BagId == (int)EBagType.InventoryBag)
            return (int)EBagType.BackPack22;
        if (_BagId == (int)EBagType.BackPack22)
            return (int)EBagType.InventoryBag;
        return (int)EBagType.InventoryBag;
    }
    private void RefreshMaterailList_bw()
    {
        CraftMaterialMgr_bw cmm = (CraftMaterialMgr_bw)_MatInfoList[0];
        cmm.ResetItemInfoData_bw(_CraftDetail._ItemInfo, _CraftDetail._ItemInfo._QualityValue, 1);
        for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
        {
            ClientItemSeed item = _CraftDetail._MaterialList[i];
            if (item != null)
            {
                cmm = (CraftMaterialMgr_bw)_MatInfoList[i + 1];


                // Have count comes from _MaterialNumList[i]; need count comes from the EquCount[i]
                // column of the recipe's _GDB row.
                cmm.ResetItemInfoData_bw(item,_CraftDetail._MaterialNumList[i] , (int)_CraftDetail._GDB.GetExlRowField(ExlField_EquipMake.EquCount[i]));

            }


        }
    }

    private void RefreshCraftEquip_bw()
    {
        _ItemInfo.SetItemInfo_bw(_CraftDetail._CreatedEquip);
        _ItemName.text = _CraftDetail._CreatedEquip.GetItemNameDoColored_bw();
        _ItemAttr.text = _CraftDetail._CreatedEquip.GetCreateWeaponAttr_bw();
    }

    private void InitCraftMaterialList_bw()
    {
        this.ClearList_bw();
        // order counts only filled slots, so rows are named mat_0, mat_1, … with no gaps, while
        // _MatInfoList keeps null gaps.
        int order = 1;
        // The recipe item's row shows its _QualityValue against a need of 1.
        _MatInfoList.Add(this.InitCraftMaterial_bw(0, _CraftDetail._ItemInfo, _CraftDetail._ItemInfo._QualityValue, 1));
        for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
        {
            ClientItemSeed item = _CraftDetail._MaterialList[i];
            if (item != null)
            {
                CraftMaterialMgr_bw cmm = this.InitCraftMaterial_bw(order, item, _CraftDetail._MaterialNumList[i], (int)_CraftDetail._GDB.GetExlRowField(ExlField_EquipMake.EquCount[i]));
                _MatInfoList.Add(cmm);
                ++order;
            }
            else
            {
                _MatInfoList.Add(null);
            }
       }
        // Lays out the newly added children of the grid.
        _Grid.GetComponent<UIGrid>().Reposition();
    }

    private CraftMaterialMgr_bw InitCraftMaterial_bw(int order, ClientItemSeed item, int currentCount, int maxCount)
    {
        // The row is a child of _Grid, and the grid is also given to the row as its drag target.
        GameObject obj = NGUITools.AddChild(_Grid.gameObject, _MatPrefab);
        obj.name = "mat_" + order;
        CraftMaterialMgr_bw cmm = obj.GetComponentInChildren<CraftMaterialMgr_bw>();
        cmm.OnSetItemInfoData_bw(_Grid, item, currentCount, maxCount);
        return cmm;
    }

    private void InitUIData_bw(object parms)
    {
        OpenEquipCraftData data = parms as OpenEquipCraftData;
        if (data != null)
        {
            // Compared before _SlotId is overwritten: a changed id means a new recipe.
            bool newEquip = (this._SlotId != data.craftItem.GetItemID_bw());
            this._SlotId = data.craftItem.GetItemID_bw();
            this._BagId = data.choose_equip_bag;
            _RecordId = data.craftItem._ItemID;

            if (newEquip)
                CreateUIData_bw();
            else
                RefreshUIData_bw();
        }
    }

    void OnClickCraft_bw()
    {
        // Crafting needs at least one empty InventoryBag slot. Each failed check shows a system
        // text and sends nothing.
        ClientContainerObj_bw cco = Game.StockTake.GetPlayerBag_bw((uint)EBagType.InventoryBag);
        // check empty     
        if (cco.GetEmptySlotNum_bw() == 0) // full
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_2105);
            return;
        }
        if (_CraftDetail.CheckCanMake_bw())
        {
            this.DoCraft_bw();
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_1104);
        }

    }

    private void DoCraft_bw()
    {
        ClientItem craftItem = _CraftDetail._ItemInfo as ClientItem;
        // After sending the request, the rows and recipe are cleared. _SlotId is zeroed, and
        // closing the panel triggers OnDisable, which unsubscribes every handler.
        GameSendMsg.UseItem_bw(_RecordId, craftItem._ItemID, 0);
        this.ClearList_bw();
        _CraftDetail.ClearAll_bw();
        _SlotId = 0;
        CloseSelf();
    }

    private void ClearList_bw()
    {
        NGUITools.RemoveChildImmediate(_Grid);
        _MatInfoList.Clear();
    }

    /// <summary>
    /// Removing a newly created delegate works because C# matches delegates by target and method,
    /// so these undo the subscriptions made in OnEnable.
    /// </summary>
    void OnDisable()
    {
        Singleton<Game>.Instance.ChangeItemDataEvt -= new Game.ChangeItemDataDelegate(ChangeItemDataDelegate);
        Singleton<Game>.Instance.ChangeItemQualityEvt -= new Game.ChangeItemQualityDelegate(ChangeItemQualityDelegate);
        Singleton<Game>.Instance.SetItemSlotEvt -= new Game.SetItemSlotDelegate(OnSetItem_bw);
        Singleton<Game>.Instance.CreateItemEvt -= new Game.CreateItemDelegate(CreateItemDelegate);
        Singleton<Game>.Instance.DeleteItemEvt -= new Game.DeleteItemDelegate(DeleteItemDelegate);
        Singleton<Game>.Instance.OpenEquipCraftUIEvt -= new Game.OpenEquipCraftUIDelegate(InitUIData_bw);
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.ChangeItemDataEvt += new Game.ChangeItemDataDelegate(ChangeItemDataDelegate);
        Singleton<Game>.Instance.ChangeItemQualityEvt += new Game.ChangeItemQualityDelegate(ChangeItemQualityDelegate);
        Singleton<Game>.Instance.SetItemSlotEvt += new Game.SetItemSlotDelegate(OnSetItem_bw);
        Singleton<Game>.Instance.CreateItemEvt += new Game.CreateItemDelegate(CreateItemDelegate);
        Singleton<Game>.Instance.DeleteItemEvt += new Game.DeleteItemDelegate(DeleteItemDelegate);
        Singleton<Game>.Instance.OpenEquipCraftUIEvt += new Game.OpenEquipCraftUIDelegate(InitUIData_bw);

        if (_TitleLabel != null)
        {
            // Title and button get the same text.
            _TitleLabel.text = ExlDataMgr.GetText(9206);
        }
        if (_BtnText != null)
        {
            _BtnText.text = ExlDataMgr.GetText(9206);
        }
    }


}
