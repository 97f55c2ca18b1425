/*
 * Switches the strengthening screen between four tabs: strengthening, combining, inlay and symbol.
 * OnSetUIState_bw records the state and leaves only the chosen tab's content showing. The
 * strengthening tab is driven through _WeaponCreate's Visible flag and Init, not through a tab
 * object. The public SetState methods wrap it; for the combining and symbol tabs they then look up
 * and initialise the component inside the newly activated object. Start sets the two button scales
 * and opens the strengthening tab.
 */
using UnityEngine;

public class StrongPanelMgr_bw : MonoBehaviour{
    public enum StrongUIState
    {
        StrongUI_Strong,
        StrongUI_Combining,
        StrongUI_Inlay,
        StrongUI_Symbol,
    }
    
	public GameObject _CombiningGObj ;
	public GameObject _InlayGObj ;
	public GameObject _SymbolGObj ;
	
	public CreateWeapon_bw 			_WeaponCreate ;
	public CreateWeaponInfo_bw 		_WeaponInfo ;//装备合成
	public CreateRuneWeapon_bw		_WeaponRune;
	
	public UISlicedSprite _StrongButton;
	public UISlicedSprite _CombiningButton;
	public UISlicedSprite _InlayButton;
	public UISlicedSprite _SymbolButton;
	
	/// <summary>
	/// Mirrors the current state as 0 to 3 in enum order; it is -1 until Start runs.
	/// </summary>
	int _UIFlag = -1;
    string _UnlockTexStr = "suoa";
	
	Vector3 _SmallScale;
	Vector3 _LargeScale;

	void Start()
	{		
		_SmallScale = new Vector3( 100f , 41f , 1f ) ;
		_LargeScale = new Vector3( 102f, 46f, 1f ) ;
		OnSetUIState_bw ( StrongUIState.StrongUI_Strong ) ;
	}

    public void OnSetUIState_bw(StrongUIState state)
    {
        // Each branch sets the flag, sets _WeaponCreate.Visible, and switches off every tab object
        // except the one it opens.
        if (state == StrongUIState.StrongUI_Strong)
        {
			_UIFlag = 0 ;
				
			_WeaponCreate.Visible = true ;
			_WeaponCreate.Init() ;
            _CombiningGObj.SetActiveRecursively(false);
            _InlayGObj.SetActiveRecursively(false);
			_SymbolGObj.SetActiveRecursively(false);
        }
        else if (state == StrongUIState.StrongUI_Combining)
        {
			_UIFlag = 1 ;
				
			_WeaponCreate.Visible = false ;
            // The chosen object is activated only if it is inactive, while the other tab objects
            // are switched off every time.
            if (false == _CombiningGObj.active)
            {
                _CombiningGObj.SetActiveRecursively(true);
            }            
			
            _InlayGObj.SetActiveRecursively(false);
			_SymbolGObj.SetActiveRecursively(false);
        }
        else if (state == StrongUIState.StrongUI_Inlay)
        {
			_UIFlag = 2 ;
				
			_WeaponCreate.Visible = false ;
            _CombiningGObj.SetActiveRecursively(false);
            if (false == _InlayGObj.active)
            {
                _InlayGObj.SetActiveRecursively(true);
            }

			_SymbolGObj.SetActiveRecursively(false);
        }
		else if ( state == StrongUIState.StrongUI_Symbol )
		{
			_UIFlag = 3 ;
	
			_WeaponCreate.Visible = false ;
            _CombiningGObj.SetActiveRecursively(false);
			_InlayGObj.SetActiveRecursively(false);
			
			if (false == _SymbolGObj.active)
			{
				_SymbolGObj.SetActiveRecursively(true);
			}
		}
    }

    public void SetStateStrong_bw()
    {
        OnSetUIState_bw(StrongUIState.StrongUI_Strong);
    }

    public void SetStateCombining_bw()
    {
        OnSetUIState_bw(StrongUIState.StrongUI_Combining);
		// This lookup comes after OnSetUIState_bw because GetComponentInChildren skips inactive
		// children, so the combining object must already be active.
		_WeaponInfo = _CombiningGObj.GetComponentInChildren<CreateWeaponInfo_bw>();
        _WeaponInfo.InitData_bw();
		// After InitData_bw the combining info starts with its attribute label hidden.
		_WeaponInfo._AttrLabel.gameObject.SetActiveRecursively(false);
    }

    public void SetStateInlay_bw()
    {
        OnSetUIState_bw(StrongUIState.StrongUI_Inlay);

    }
	
	public void SetStateSymbol_bw ()
	{
		OnSetUIState_bw ( StrongUIState.StrongUI_Symbol ) ;
			
		// This runs after the state change for the same reason as the combining lookup: the symbol
		// object must be active to be found.
		_WeaponRune = _SymbolGObj.GetComponentInChildren<CreateRuneWeapon_bw>();
        _WeaponRune.InitData_bw();

		RuneLayInItemInfo_bw[] runeInfos = this.gameObject.GetComponentsInChildren<RuneLayInItemInfo_bw>();
	}
	
    public void OnResortStoneBag_bw()
    {
        // Sends a bag re-sort request with the argument 2.
        GameSendMsg.BagResort_bw(2);
    }
	
}
