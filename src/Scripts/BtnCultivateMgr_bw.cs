/*
 * Stores the training option chosen by AttributeOpt_bw buttons and, on click, sends a training
 * request for it. Start reads this role level's cost for each of the four cost types from the
 * Attribute table. Only option 1 checks the player's gold against its cost before sending.
 */
using UnityEngine;
using System;
public class BtnCultivateMgr_bw : MonoBehaviour 
{
	
	private int _CostDiamond;	
	private int _CostCrystal2;
	private int _CostCrystal3;
	private int _CostCrystal4;
	public int _ShowDiamond;
	private int roleLevel;

	/// <summary>
	/// -1 means nothing is chosen, and BeSelected_bw stays false until an option arrives.
	/// </summary>
	private int _Option = -1;
	public bool BeSelected_bw
	{
		get
		{
			return _Option != -1;
		}
	}
	public void OnChangeOption_bw(int option)
	{
		_Option = option;
	}
	
	private void OnClick()
	{
		if(_Option == 1)
		{
			if(Game.ClientRoleInfo.gold < _CostDiamond)
			{
				Game.ShowSystemText(GCGameText_bw.GC_Text_1102);
				// Too little gold shows a message and sends no request.
				return;
			}
		}
		if(_Option == 2)
		{
			_ShowDiamond = _CostCrystal2;
		}
		if(_Option == 3)
		{
			_ShowDiamond = _CostCrystal3;
		}
		if(_Option == 4)
		{
			_ShowDiamond = _CostCrystal4;
		}
		GameSendMsg.SendRequestSpriteTraining_Attribute(_Option);
	}
	
	private void RoleInfo_bw()
	{
		roleLevel = Game.ClientRoleInfo.role_level;
		int num = ExlDataMgr.Attribute.GetRowCount();
		// For each cost type, the last row whose level range contains the role level wins; at
		// level 25, a type-2 row covering 20..30 sets _CostCrystal2.
		for( int i=0; i<num; i++ )
		{
			ExlRow_bw attrow = ExlDataMgr.Attribute.GetRowByNum( i );
			int costType = (int)attrow.GetRowField( ExlField_Attribute.Cost_Type );
			int minLv = (int)attrow.GetRowField( ExlField_Attribute.Level_Min );
			int maxLv = (int)attrow.GetRowField( ExlField_Attribute.Level_Max );
			int cost = (int)attrow.GetRowField( ExlField_Attribute.Cost );
			if(costType == 1 && minLv <= roleLevel && roleLevel <= maxLv)
			{
				_CostDiamond = cost;
			}
			if(costType == 2 && minLv <= roleLevel && roleLevel <= maxLv)
			{
				_CostCrystal2 = cost;
			}
			if(costType == 3 && minLv <= roleLevel && roleLevel <= maxLv)
			{
				_CostCrystal3 = cost;
			}
			if(costType == 4 && minLv <= roleLevel && roleLevel <= maxLv)
			{
				_CostCrystal4 = cost;
			}
		}
	}
	
	private void Start()
	{
		RoleInfo_bw();
	}

}
