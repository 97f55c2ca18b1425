/*
 * Restore button for the mall preview. On click it rebuilds the body and weapon models from the
 * player's current fashion, body and weapon slots, using the same fashion-first rule as
 * RefreshAvatar. It then applies them to the MallController under MallCon, replacing any tried-on
 * model. The profession is not reset here.
 */
using UnityEngine;

public class MallHuanyuan : MonoBehaviour {
	public GameObject MallCon;
	
	private void OnClick()
	{
		if(MallCon!=null)
		{
			// This search includes MallCon itself and returns the first match. The code below
			// assumes one exists.
			MallController mall = MallCon.GetComponentInChildren<MallController>();
			
			//时装优先于身上的装备
			int fashionId = 0;
			string bodyModel = string.Empty;
			string weaponModel = string.Empty;
			
			var fashionItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
			if(fashionItem!=null)
			{
				fashionId = fashionItem.GetItemID_bw();
			}
			
			var bodyItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
			if(bodyItem!=null)
			{
				bodyModel = ExlField_GameEquip.GetEquipName_bw(bodyItem.GetItemID_bw());
			}
			
			var weaponItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
			if(weaponItem!=null)
			{
				weaponModel = ExlField_GameEquip.GetEquipName_bw(weaponItem.GetItemID_bw());
			}
			
			// When a fashion id is set, both names are replaced, even if the body and weapon slots
			// are filled.
			if(fashionId > 0)
			{
				bodyModel = ExlField_GameEquip.GetEquipName_bw(fashionId);
				weaponModel = ExlField_GameEquip.GetEquipName_bw(ExlField_Fashion.GetFashionWeapon(fashionId));
			}
			
			if(bodyModel!=null)
			{
				mall.SetBodyEquip(bodyModel);
			}
			if(weaponModel!=null)
			{
				mall.SetWeaponEquip(weaponModel);
			}
		}
		
	}
	
}
