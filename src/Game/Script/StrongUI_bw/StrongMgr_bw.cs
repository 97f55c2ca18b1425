/*
 * Fills the equipment panel with one copy of _WeaponPrefab per entry in the player's equipment
 * bag, skipping items whose part type is 8, and then lays the copies out with the parent's UIGrid.
 * Each copy is placed under _ParentTrans and takes the template's local transform. It gets its
 * item through Weapon.SetItem_bw and shares the attribute transform, label and texture with its
 * WeaponAttrInfo_bw. Its clicks go to OnClickWeapon_bw on this object. _WeaponIndex is only ever
 * incremented here, so only the first copy this component creates starts with its radio button
 * selected.
 */
using UnityEngine;

public class StrongMgr_bw : MonoBehaviour {

	public Transform  _ParentTrans ;
	public Transform  _AttrTrans ;
	public GameObject _WeaponPrefab ;
	public Transform  _StuffPanel ;
	public UILabel    _AttrLabel ;
	public UITexture  _Tex ;
	public Transform  _RightTopTrans ;
	
	private UIGrid    _Grid ;

	private int _WeaponIndex;


	/// <summary>
	/// 初始化武器页面上的装备栏
	/// </summary>
	public void InitWeaponPanel_bw () {
			ClientContainerObj_bw ClientCon = Game.StockTake.GetPlayerEquipmentBag_bw () ;
			// A missing bag or item list leaves the panel untouched, and the grid is not
			// repositioned.
			if (null != ClientCon && null != ClientCon.ItemDataList)
			{
				foreach ( ClientItem Ci in ClientCon.ItemDataList )
				{
					CreateWeapon_bw ( Ci ) ;	
				}
				
				// The grid is looked up once and then cached. Every copy takes the template's
				// local position, so without Reposition they would all sit on one spot.
				if ( null == _Grid)
				{
					_Grid = _ParentTrans.GetComponent<UIGrid>();
				}
				if (null != _Grid)
				{
					_Grid.Reposition() ;
				}
			}
	}

	/// <summary>
	/// 创建武器
	/// </summary>
	/// <param name="item">
	/// A <see cref="ClientItem"/>
	/// </param>
	private void CreateWeapon_bw ( ClientItem item )
	{
		if ( null == item
			|| null == _WeaponPrefab)
		{
			return ;
		}

		int itemId = item.GetItemID_bw ();

		int partType = 0;
		// partType stays 0 when the row has no PartType field, so such items are still shown.
		ExlRow_bw rowGameEquip = ExlDataMgr.GameEquip.GetRowByIndex ( itemId ) ;
		int strLen = 0 ;
		if (rowGameEquip.GetRowField ( ExlField_GameEquip.PartType ) != null)
		{
			partType = (int)rowGameEquip.GetRowField ( ExlField_GameEquip.PartType ) ;
		}
		if ( partType != 8 ) //符文装备不放在strongUI panel里显示
		{
			Transform trans = _WeaponPrefab.transform ;
			GameObject go = Instantiate (_WeaponPrefab) as GameObject ;
			go.name = "weapon" + item.GetItemID_bw ().ToString () ;
			_WeaponIndex++;
			if (_WeaponIndex == 1)
			{
				go.GetComponentInChildren<UIRadioButton>().Startstate = true ;
			}
			if ( null != _ParentTrans )
			{
				go.transform.parent = _ParentTrans ;
				
				UIDragObject UIdo = go.GetComponent<UIDragObject>();
				UIdo.target = _ParentTrans;
			}
			// These are set after reparenting, so the template's local scale, rotation and
			// position apply relative to _ParentTrans.
			go.transform.localScale 	 	= trans.localScale ;
			go.transform.localRotation	 	= trans.localRotation ;
			go.transform.localPosition	 	= trans.localPosition ;
				
			Weapon weaponInfo = go.GetComponent<Weapon>() ;
			if ( null != weaponInfo)
			{
				weaponInfo.SetItem_bw ( item ) ;
			}
				
			if ( null != _AttrTrans
				&& null != _AttrLabel)
			{
				WeaponAttrInfo_bw weaponAttrCo 	= go.GetComponent<WeaponAttrInfo_bw>() ;
				weaponAttrCo._AttrTrans 			= _AttrTrans ;
				weaponAttrCo._AttrLabel			= _AttrLabel ;
				weaponAttrCo._Tex					= _Tex ;
			}
				
			// The CreateWeapon_bw on this same object receives the stuff panel, and that panel is
			// hidden again for every copy created.
			CreateWeapon_bw CW = base.GetComponent<CreateWeapon_bw>();
			CW._StuffPanel = _StuffPanel;

			_StuffPanel.gameObject.SetActiveRecursively ( false );
			
			UIButtonMessage buttonMessage = go.GetComponent<UIButtonMessage>();
			if ( null != buttonMessage )
			{
				buttonMessage.target = this.gameObject ;
				buttonMessage.functionName = "OnClickWeapon_bw" ;
			}
		}
	}
}
