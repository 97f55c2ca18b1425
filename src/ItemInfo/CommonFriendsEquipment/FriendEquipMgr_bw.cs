/*
 * Shows another player's equipment and avatar from Singleton<Game>.Instance._FriendMgr
 * (m_curFriendInfo and CurrentFriendEquip); these must be filled before OnRefreshAvatarInfo_bw is
 * called. That method activates the window, fills the name, attribute and level labels, then sets
 * the avatar's profession and rebuilds the equipment slots. Each item goes into the _ItemList slot
 * whose index equals its part type, and weapon, body or fashion items also dress the avatar.
 * OnEnable looks the avatar up by name when it is not assigned.
 */
using socket_struct;
using System.Collections.Generic;
using UnityEngine;


public class FriendEquipMgr_bw:MonoBehaviour
{
    public ItemInfoEx_bw[] _ItemList;
    public EquipDeCraftCellMgr_bw[] _CraftList;
    public RoleAvatar_bw _RoleAvatar;
    /// <summary>
    /// Overwritten with the friend's profession by SetAvatarCareer_bw whenever an avatar exists.
    /// </summary>
    public int _Career = 2;
    public string _FriendName = string.Empty;
    public UILabel _LevelLabel;
    public UILabel _NameLabel;
    public UILabel _LifeLabel;
    public UILabel _StrLabel;
    public UILabel _IntLabel;
    public UILabel _StuntLabel;
    private bool _SetRoleName;

    public FriendEquipMgr_bw()
    {
    }

    public void OnCloseUI_bw()
    {
        base.gameObject.SetActiveRecursively(false);
    }

    public void RefreshAvatarInfo_bw()
    {
        if (this._RoleAvatar != null && this._RoleAvatar.gameObject != null)
        {
            this._RoleAvatar.gameObject.SetActiveRecursively(true);
            this.SetAvatarCareer_bw();
            this.RefreshEquipList_bw();
        }
    }

    private void ClearAvatorEquip_bw(int partID)
    {
        if (this._RoleAvatar != null)
        {
            // Only the weapon and body ids reset the avatar; clearing any other slot leaves the
            // avatar's look unchanged.
            if (partID == ExlField_GameEquipSlot.WEAPON)
            {
                this._RoleAvatar.SetWeaponEquip_bw(string.Empty);
            }
            else if (partID == ExlField_GameEquipSlot.BODY)
            {
                this._RoleAvatar.SetBodyEquip_bw(string.Empty);
            }
        }
    }

    private void SetAvatarEquip_bw(ClientItem equip)
    {
        if (this._RoleAvatar != null && equip != null && equip.Const != null)
        {
            int curEquipPartID_bw = equip.Const.GetPartType_bw();
            if (curEquipPartID_bw == ExlField_GameEquipSlot.WEAPON)
            {
                this._RoleAvatar.SetWeaponEquip_bw(equip.Const.GetEquipAvatar_bw());
            }
            else if (curEquipPartID_bw == ExlField_GameEquipSlot.BODY)
            {
                this._RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
            }
            else if (curEquipPartID_bw == ExlField_GameEquipSlot.FASHION)
            {
                // Fashion also sets the body appearance, so when a list holds both body and
                // fashion items, the one processed later wins.
                this._RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw());
            }
        }
    }

    private void SetRoleAttr_bw()
    {
        // Each label is a coloured text-table caption, closed with "[-]", followed by the friend's
        // stat value.
        this._LifeLabel.text = "[B4820F]" + ExlDataMgr.GetText(9028) + ":  [-]" + Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.blood;
        this._IntLabel.text = "[B4820F]" + ExlDataMgr.GetText(5405) + ":  [-]" + Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.mentality;
        this._StrLabel.text = "[B4820F]" + ExlDataMgr.GetText(5404) + ":  [-]" + Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.power;
        this._StuntLabel.text = "[B4820F]" + ExlDataMgr.GetText(5406) + ":  [-]" + Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.trick;
    }

    private void SetAvatarCareer_bw()
    {
        if (this._RoleAvatar != null)
        {
            this._Career = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.profession;
            this._RoleAvatar.SetProfession_bw(this._Career);
        }
    }

    private void SetRoleName_bw()
    {
        this._FriendName = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.roleName;
        this._NameLabel.text = this._NameLabel.font.GetPrintText(this._FriendName, 5f, false, true);
    }

    public void OnRefreshAvatarInfo_bw()
    {
        // Activates the window before filling it. The avatar is refreshed last because
        // RefreshAvatarInfo_bw also dresses it from the equipment list.
        base.gameObject.SetActiveRecursively(true);
        this.SetRoleName_bw();
        this.SetRoleAttr_bw();
        this.RefreshExpLevel_bw();
        this.RefreshAvatarInfo_bw();
    }

    private void RefreshExpLevel_bw()
    {
        int num = Singleton<Game>.Instance._FriendMgr.m_curFriendInfo.level;
        this._LevelLabel.text = ExlDataMgr.GetText(9030) + ":" + string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), num);
    }

    private void RefreshSingleEquip_bw(int bagslot, ClientItem equip)
    {
        ItemInfoEx_bw[] _tmpItemList = this._ItemList;
        // The slot index doubles as the part type. Indexes outside _ItemList are ignored, so such
        // items neither fill a slot nor dress the avatar.
        if (bagslot >= 0 && bagslot < _tmpItemList.Length)
        {
            if (equip != null && equip.Const != null)
            {
                _tmpItemList[bagslot].SetItemInfo_bw(equip);
                this.SetAvatarEquip_bw(equip);
            }
            else
            {
                // A null item or one without Const empties the slot. The slot index is passed on
                // as the part id to clear the matching avatar piece.
                _tmpItemList[bagslot].SetItemInfo_bw(null);
                this.ClearAvatorEquip_bw(bagslot);
            }
        }
    }

    private void ClearItemList_bw()
    {
        ItemInfoEx_bw[] _tmpItemList = this._ItemList;
        foreach (ItemInfoEx_bw iteminfo in _tmpItemList)
        {
            iteminfo.SetItemInfo_bw(null);
        }
    }

    public void RefreshAllMyEquips_bw()
    {
        // Unlike RefreshEquipList_bw, this reads the local player's own bag from Game.StockTake.
        // Each slot id from 0 to the bag capacity maps straight to an _ItemList index.
        ClientContainerObj_bw crab = Game.StockTake.GetPlayerBag_bw(8);
        for (int i = 0; i < crab.GetCapacity_bw(); i++)
        {
            this.RefreshSingleEquip_bw(i, crab.GetItemBySlotID_bw(i));
        }
    }

    public void RefreshEquipList_bw()
    {
        // Clearing first means slots without an item in the new list show nothing instead of the
        // previous friend's gear. Null entries are skipped.
        this.ClearItemList_bw();
        List<ClientItem> _FriendEquip = Singleton<Game>.Instance._FriendMgr.CurrentFriendEquip;
        foreach (ClientItem equipinfo in _FriendEquip)
        {
            if (equipinfo != null)
            {
                this.RefreshSingleEquip_bw(equipinfo.Const.GetPartType_bw(), equipinfo);
            }
        }
    }

    private void OnEnable()
    {
        if (this._RoleAvatar == null)
        {
            // GameObject.Find returns only active objects. If "RoleAvatar" is inactive or missing,
            // _RoleAvatar stays null and the avatar calls in this class do nothing.
            GameObject roleavatar = GameObject.Find("RoleAvatar");
            if (roleavatar != null)
            {
                this._RoleAvatar = roleavatar.GetComponent<RoleAvatar_bw>();
            }
        }
        if (this._RoleAvatar != null && this._RoleAvatar.gameObject != null)
        {
            this._RoleAvatar.gameObject.SetActiveRecursively(true);
        }
    }

    private ItemInfoEx_bw[] GetItemList_bw()
    {
        // Built once, lazily. The children are reordered by GameObject name using List.Sort's
        // default string comparison; if two children share a name, both sorted entries map to the
        // first child found with that name.
        if (this._ItemList == null)
        {
            this._ItemList = base.gameObject.transform.GetComponentsInChildren<ItemInfoEx_bw>();
            List<string> sortList = new List<string>();
            ItemInfoEx_bw[] _tmpItemList = this._ItemList;
            foreach (ItemInfoEx_bw item in _tmpItemList)
            {
                sortList.Add(item.gameObject.name);
            }
            sortList.Sort();
            List<ItemInfoEx_bw> _tmpCraftList = new List<ItemInfoEx_bw>();
            List<string> result = sortList;
            foreach (string s in result)
            {
                ItemInfoEx_bw[] _tmpItemList2 = this._ItemList;
                foreach (ItemInfoEx_bw item in _tmpItemList2)
                {
                    if (item.gameObject.name == s)
                    {
                        _tmpCraftList.Add(item);
                        break;
                    }
                }
            }
            this._ItemList = _tmpCraftList.ToArray();
        }
        return this._ItemList;
    }
}
