/*
 * Drives the right role avatar in the pet screen, looked up as "RoleAvatarR" when not assigned.
 * Awake activates the avatar and dresses it from the player's weapon, body and fashion slots. Its
 * behaviour matches the left-side controller, but it acts on a separate avatar object.
 */
using UnityEngine;
using socket_struct;


public class PetRightController : MonoBehaviour 
{
    private EquipPartMgr_bw _EquipMgr;

    // the avatar that this script controls
    public RoleAvatar_bw Avatar;

    void Awake() {
        if (Avatar == null)
        {
            GameObject go = GameObject.Find("RoleAvatarR") as GameObject;
            if (go != null)
            {
                Avatar = go.GetComponent<RoleAvatar_bw>();
            }
        }
        // The avatar is activated recursively before dressing, so its child objects are active
        // when the equipment models are set.
        if (Avatar != null && Avatar.gameObject != null)
        {
            Avatar.gameObject.SetActiveRecursively(true);
        }
        ProcessEnterDelegate();

    }

    void ProcessEnterDelegate()
    {
        RefreshAvatar();
    }

    public void RefreshAvatar()
    {
        // Slots without an item, without Const data, or with an empty avatar string are skipped,
        // so those parts keep their current models.
        foreach (byte part in new byte[] { ExlField_GameEquipSlot.WEAPON, ExlField_GameEquipSlot.BODY, ExlField_GameEquipSlot.FASHION })
        {
            ClientItem clientEquip = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(part);
            if (clientEquip != null && clientEquip.Const != null)
            {
                string strEquipPart = part.ToString();

                if (clientEquip.Const.GetEquipAvatar_bw() != string.Empty)
                {
                    // The slot byte is compared as text; a value of "0" selects the weapon setter
                    // and anything else the common setter.
                    if (strEquipPart == "0")
                    {
                        Avatar.SetWeaponEquip_bw(clientEquip.Const.GetEquipAvatar_bw());
                    }
                    else
                    {
                        Avatar.SetCommonAvatar(clientEquip.Const.GetEquipAvatar_bw());
                    }
                }
            }
        }
    }

    private void SetAvatarOccupation()
    {
        // The profession is applied only when both the role info and the avatar exist.
        if (Game.ClientRoleInfo != null && Avatar != null)
        {
            Avatar.SetProfession_bw(Game.ClientRoleInfo.profession);
        }
    }

    public void SetWeaponEquip(string model)
    {
        Avatar.SetWeaponEquip_bw(model);
    }

    public void SetBodyEquip(string model)
    {
        Avatar.SetCommonAvatar(model);
    }
}
