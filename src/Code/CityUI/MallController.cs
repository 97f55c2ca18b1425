/*
 * Drives the mall's role preview avatar. Start uses the assigned RoleAvatar_bw or finds one on the
 * object named "RoleAvatar", activates it and refreshes it. RefreshAvatar sets the profession,
 * then applies body and weapon model names from the player's equipment bag. An equipped fashion
 * overrides both. SetWeaponEquip and SetBodyEquip let other mall buttons swap single models for
 * try-on.
 */
using UnityEngine;

public class MallController : MonoBehaviour{
	
	private EquipPartMgr_bw _EquipMgr;
	public RoleAvatar_bw Avatar;
	
	
	
	
	// Use this for initialization
	void    Start (){
        // An inspector assignment wins, and the name lookup is only a fallback. If nothing is
        // found, Avatar stays null and the refresh does nothing.
        if (Avatar == null)
        {
            GameObject tmp = GameObject.Find("RoleAvatar");
            if (tmp != null)
            {
                this.Avatar = tmp.GetComponent<RoleAvatar_bw>();
            }
        }

        if ((Avatar != null) && (Avatar.gameObject != null))
           Avatar.gameObject.SetActiveRecursively(true);
        
       ProcessEnterDelegate();
   }

	private void ProcessEnterDelegate ()
	{
		this.RefreshAvatar();
		
	}
	
	public void RefreshAvatar()             //刷新装备
	{
        if ((Avatar != null) && (Avatar.gameObject != null))
        {
            Avatar.gameObject.SetActiveRecursively(true);
            SetAvatarOccupation();

            //遍历所有时装与装备,如果其中设置了时装,那么优先读取时装的.

            int fashionId = 0;

            string bodyModel = string.Empty;
            string waponModel = string.Empty;


            // Slots that are empty keep the defaults: fashionId 0 and empty model names.
            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION) != null)
            {
                fashionId = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION).GetItemID_bw();
            }
            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY) != null)
            {
                bodyModel = ExlField_GameEquip.GetEquipName_bw(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY).GetItemID_bw());
            }

            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON) != null)
            {
                waponModel = ExlField_GameEquip.GetEquipName_bw(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON).GetItemID_bw());
            }

            // A fashion replaces both models. For example, with fashion id 5, the body becomes the
            // equip name of 5 and the weapon becomes the name of GetFashionWeapon(5), whatever the
            // BODY and WEAPON slots held.
            if (fashionId > 0)
            {
                //refresh body
                bodyModel = ExlField_GameEquip.GetEquipName_bw(fashionId);
                int fashionWeaponId = ExlField_Fashion.GetFashionWeapon(fashionId);
                // refresh weapon
                waponModel = ExlField_GameEquip.GetEquipName_bw(fashionWeaponId);
            }

            // An empty slot gives an empty string, not null, so it is still passed on. Only a null
            // name from GetEquipName_bw skips the call.
            if (bodyModel != null)
            {
                Avatar.SetBodyEquip_bw(bodyModel);
            }
            if (waponModel != null)
            {
                Avatar.SetWeaponEquip_bw(waponModel);
            }


        }
	}
	
	
	
	private void SetAvatarOccupation ()
	{
		if(Game.ClientRoleInfo!=null&&Avatar!=null)
		{
			Avatar.SetProfession_bw(Game.ClientRoleInfo.profession);
		}
	}
	
	/// <summary>
	/// Unlike RefreshAvatar, this does not check Avatar, so it relies on Start having found one.
	/// </summary>
	public void	SetWeaponEquip (string model)
	{
		Avatar.SetWeaponEquip_bw(model);
	}
	
	
	public void	SetBodyEquip (string model)
	{
		Avatar.SetBodyEquip_bw(model);
	}
	
	
	

			
	
}
