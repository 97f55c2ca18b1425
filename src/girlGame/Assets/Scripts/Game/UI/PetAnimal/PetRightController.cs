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
        foreach (byte part in socket_struct._equip_partition_mgr_.GetActivePartitions(Game.ClientRoleInfo.profession))
        {
            ClientEquip clientEquip = Game.MyInfoMgr.GetEquipMgr().GetEquipByPartId(part);
            if (clientEquip != null && clientEquip.IsClientVisible())
            {
                string strEquipPart = part.ToString();

                if (clientEquip.GetPartModel() != string.Empty)
                {
                    if (strEquipPart == "6")
                    {
                        Avatar.SetWeaponEquip_bw(clientEquip.GetPartModel());
                    }
                    else
                    {
                        Avatar.SetCommonAvatar(clientEquip.GetPartModel());
                    }
                }
            }
        }
    }

    private void SetAvatarOccupation()
    {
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
