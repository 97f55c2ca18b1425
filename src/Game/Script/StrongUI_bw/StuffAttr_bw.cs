/*
 * Shows a material's name and description in a tip when clicked. InitItem_bw must run first: it
 * builds a ClientItem for the id and caches the item's coloured name and description. OnClick then
 * asks _TipsMgr to create the tip, fills the labels and resizes the tip to fit the text.
 */
using UnityEngine;
using System ;

public class StuffAttr_bw : MonoBehaviour {
	public GameObject _Btn;
	public UILabel _Name=null;
    public CreateTipsInfoMgr_bw _TipsMgr=null;

    private string _NameStr;
    private string _AttrStr;
	
	private UILabel _Attr;
	
	private int _ItemId;
	
	private void OnClick()
	{
		CreateAttr_bw(_ItemId);
		GetAttr_bw();
	}
	
    private void CreateAttr_bw(int _ItemId)
    {
		if(_TipsMgr!=null)
		{
			_TipsMgr.CreateTips_bw(base.gameObject,String.Empty,_ItemId);
		}
    }
    
    public void InitItem_bw(int MatId)
    {    
        _ItemId = MatId;
        
        int Country = 0;
        int RaceLimit = 0;
        
        ExlRow_bw rowItem = ExlDataMgr.Item.GetRowByIndex(_ItemId);
        // An id that is not in the item table returns early and keeps the strings cached by any
        // earlier call.
        if (rowItem == null)
        {
            return;
        }
        
        ClientItem clientItem = new ClientItem();
        clientItem.InitData_bw(_ItemId);
        
        if (clientItem == null)
        {
            return;
        }
        _NameStr = clientItem.GetItemNameDoColored_bw();
        
        _AttrStr = clientItem.GetItemDescStr_bw();
		
    }
	
	private void GetAttr_bw ()
	{
		// When no name label is assigned, both labels are taken from a CloseStuffTips_bw found
		// among this object's children.
		if ( null == _Name )
		{
			CloseStuffTips_bw st = 	gameObject.GetComponentInChildren<CloseStuffTips_bw>() ;
			
			_Name = st._NameLbl ;
			_Attr = st._AttrLbl ;
		}
		
        if(_Name != null)
        {
        	_Name.text = _NameStr;
			_Attr.text = _AttrStr;
        }
		
		// The height counts the wrapped lines of both labels at 21 units each, plus 10. For
		// example, one name line and two description lines give 21 * 3 + 10 = 73.
		int nameRow = this._Name.font.GetPrintText( this._Name.text, 10f, true, true).Split(new char[] {'\n'}).Length;
		nameRow += this._Attr.font.GetPrintText( this._Attr.text, 10f, true, true).Split(new char[] {'\n'}).Length;
		float height = 21 * nameRow + 10 ;
		
		_TipsMgr.ResetSize_bw ( height ) ;
	}
}
