/*
 * A cell that, when clicked, calls RemoveOpenedPanel_bw on the main UI, opens the StrongUIPanel_bw
 * prefab and selects the tab named "weapon" plus the equipment's item id. SetData_bw stores the
 * items and bag. OnEnable and OnDisable clear the craft item and bag but keep _Equip.
 */
using UnityEngine;

public class EquipDeCraftCellMgr_bw : MonoBehaviour
{

    private ClientItem _CraftItem;
    private int _Bag;

    private ClientItem _Equip;

    void Clear_bw()
    {
        _CraftItem = null;
        _Bag = (int)EBagType.OhterBag;
    }

    # region NGUI Event
    void OnClick()
    {
        GameObject mainui = GameObject.Find("MainUIPanel");
        UICommonCtrl mainUICtrl = mainui.GetComponent<UICommonCtrl>();
        mainUICtrl.RemoveOpenedPanel_bw(null);

        mainUICtrl.OpenNewPanelPrefab_bw("PrefabN/UI/StrongUI/StrongUIPanel_bw");

       mainUICtrl.SelectTabBtnInCurPanel("weapon" + _Equip.GetItemID_bw());

    }
    # endregion

    # region NGUI OnEvent
    void OnDisable()
    {
        Clear_bw();
    }
    # endregion

    # region set data
    public void SetData_bw(ClientItem craft, int bag, ClientItem equip)
    {
        _CraftItem = craft;
        _Bag = bag;
        _Equip = equip;
    }
    # endregion

    void OnEnable()
    {
        Clear_bw();
    }
}
