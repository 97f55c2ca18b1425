/*
 * Displays one item's icon, quality-coloured name and level, and refreshes the level while enabled
 * by listening to the game's item-change event. SetItem_bw stores the item both here and on the
 * radio button, so selection handlers and GetItem_bw read the same object.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
    public UITexture _Tex;
    public int _TexDepth;
    public UILabel _Name;
    public UILabel _Level;
	
	public object _UserData ;
	
	public UIRadioButton _RadioBtn ;
	
	void OnEnable()
	{
		// Subscribing in OnEnable and unsubscribing in OnDisable stops disabled or destroyed slots
		// from receiving item changes.
		Singleton<Game>.Instance.ChangeItemDataEvt += OnItemDataChangeItemData_bw;
	}
	
	void OnDisable()
	{
		Singleton<Game>.Instance.ChangeItemDataEvt -= OnItemDataChangeItemData_bw;
	}

	public void SetItem_bw ( ClientItem item)
	{
		if ( null != _Tex )
		{
			_Tex.depth = _TexDepth ;
		}

		if (item != null)
		{

	        // An item without Mutable data leaves the icon and labels as they were, but it is
	        // still stored below.
	        if (item.Mutable != null)
	        {
				_Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw ( item.GetItemIconStr_bw (), _Tex, false ) ;
				_Name.color = item.GetItemQualityValueColor_bw () ;
				
		        _Name.text = item.GetItemName_bw ()  ;
		        _Level.text = item.Mutable.GetLvStrInt_bw () ;
			}
		}
        else
        {
			// A null item shows the clear icon and empty labels.
			_Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(ItemImageInfoData_bw._ClearStr, _Tex, false);
            _Name.text = string.Empty;
            _Level.text = string.Empty;
        }
		
		if ( null != _RadioBtn )
		{
			_RadioBtn.user_data = item ;
		}
		
		_UserData = item ;
		
	}

	public void OnItemDataChangeItemData_bw(ClientItem i)
	{
		// The event argument is ignored; every enabled slot re-reads the level of its own stored
		// item.
		ClientItem item = (ClientItem)_UserData ;
		_Level.text = item.Mutable.GetLvStrInt_bw () ;
	}

	public ClientItem GetItem_bw ()
	{
		return this._UserData as ClientItem ;
	}
}
