/*
 * Try-on button. It reads the item id from the entry's mallM_id label. If the item's UseRole_1
 * equals 2 to the power of the profession, it shows that item's GameEquip Avatars model as the
 * body on the entry's MallController. Otherwise it shows a system text.
 */
using UnityEngine;

public class MallShiChuan : MonoBehaviour {
	public MallTex Commodity;
	private int zhiye;
	
	// Use this for initialization
	void Start () {
		zhiye = Game.ClientRoleInfo.profession;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnClick()
	{
		MallTex mm = Commodity.GetComponent<MallTex>();
		int itemid = int.Parse(mm.mallM_id.text);
		ExlRow_bw itemTableRow = ExlDataMgr.Item.GetRowByIndex(itemid);
		int roleClass =(int)itemTableRow.GetRowField(ExlField_Item.UseRole_1);
		
		if(Commodity!=null)
		{
			
			// Only the body model changes; the weapon shown is left as it was.
			if(Mathf.Pow(2, zhiye)==roleClass)
			{
				ExlRow_bw gameEquipRow = ExlDataMgr.GameEquip.GetRowByIndex(itemid);
				string equModel = gameEquipRow.GetRowField(ExlField_GameEquip.Avatars).ToString();
				MallController mc = Commodity.mallUI.GetComponentInChildren<MallController>();
				mc.SetBodyEquip(equModel);
			}
			else
			{
				Game.ShowSystemText(GCGameText_bw.GC_Text_9125);
				
			}
		}
	}
}
