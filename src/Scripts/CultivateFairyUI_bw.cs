/*
 * Drives the attribute-training panel, showing current values, cost and limit labels from the
 * Attribute table, progress sliders, and the comparison after a training roll. Awake chooses the
 * old values. Start fills the limit labels through PersonDesc_bw and then parses them for the
 * sliders, so PersonDesc_bw must run before any limit is read. While enabled, the panel listens to
 * UpdateAttrDataEvt: a training result shows signed differences with Save and Cancel, and a save
 * response adopts the stored values and returns to the cultivate button.
 */
using System;
using UnityEngine;

public class CultivateFairyUI_bw : MonoBehaviour 
{
	public UILabel _FairyDesc;
	public UILabel _FairyDesc1;
	public UILabel _FairyDesc2;

	public UILabel _OrginalAttr_Strength;
	public UILabel _OrginalAttr_Intelligence;
	public UILabel _OrginalAttr_Stunt;

	public UILabel _NewAttr_Strength;
	public UILabel _NewAttr_Intelligence;
	public UILabel _NewAttr_Stunt;
	
	public UILabel _Primary_lbl_value;
	public UILabel _intermediate_lbl_value;
	public UILabel _Senior_lbl_value;
	public UILabel _Super_lbl_value;

	public UIImageButton _Text2d_Strength;
	public UIImageButton _Text2d_Intelligence;
	public UIImageButton _Text2d_Stunt;

	public GameObject _TooltipPerfer;
	public Transform _PrefabSetParent;

	public Transform _Tip_PanelZi;

	public UISlider _Exp_Strength;
	public UISlider _Exp_Intelligence;
	public UISlider _Exp_Stunt;
	
	public GameObject _CultivateBtn;
	public GameObject _SaveBtn;
	public GameObject _CancelBtn;
	
	public GameObject _Option1Btn;
	/// <summary>
	/// Difference between the rolled value and the old value, set only for a training result.
	/// </summary>
	private int _New_Strength;
	private int _New_Intelligence;
	private int _New_Stunt;
	
	/// <summary>
	/// Baseline values that rolled results are compared against; set in Awake and replaced on each
	/// save response.
	/// </summary>
	private int _Old_Strength;
	private int _Old_Intelligence;
	private int _Old_Stunt;
	
	private int viplevel;
	
	/// <summary>
	/// VIP-gated objects that Start shows or hides by index.
	/// </summary>
	public GameObject[] objzs;
	
	/// <summary>
	/// Red marks a rolled value below the old one; green marks one that is equal or higher.
	/// </summary>
	private static Color REDCOLOR = new Color(1, 0, 0, 1);
	private static Color GREENCOLOR = new Color(0.43f, 1f, 0.125f, 1);
 

	/// <summary>
	/// Reached by message from CancelBtnMgr_bw. It restores the cultivate button and clears the
	/// shown differences without touching the old values.
	/// </summary>
	public void OnChangeToCultimate_bw()
	{
		_SaveBtn.gameObject.SetActiveRecursively(false);
		_CultivateBtn.gameObject.SetActiveRecursively(true);
		_CancelBtn.gameObject.SetActiveRecursively(false);
		_NewAttr_Strength.text = string.Empty;
		_NewAttr_Intelligence.text = string.Empty;
		_NewAttr_Stunt.text = string.Empty;
	}	
	
	
	/// <summary>
	/// Save responses take their values from Game.AttrMgr and ignore TrainingValue. Training
	/// results leave the old values alone so the roll can be compared with them.
	/// </summary>
	private void OnAttributeDataUpdate_bw(socket_struct.StructRoleTraining TrainingValue, bool isSaveResp)
	{
		if (isSaveResp)
		{
			string str1 = Game.AttrMgr.attr0.ToString();
			string str2 = Game.AttrMgr.attr1.ToString();
			string str3 = Game.AttrMgr.attr2.ToString();

			_OrginalAttr_Strength.text = str1;
			_OrginalAttr_Intelligence.text = str2;
			_OrginalAttr_Stunt.text = str3;
			
			// Parsing the strings just produced keeps the old values equal to what the labels
			// show.
			_Old_Strength = int.Parse(str1);
			_Old_Intelligence = int.Parse(str2);
			_Old_Stunt = int.Parse(str3);
			
			Refresh_bw(str1,str2,str3,isSaveResp);
			
		}
		else
		{
			string str1Temp = TrainingValue.attr0.ToString();
			string str2Temp = TrainingValue.attr1.ToString();
			string str3Temp = TrainingValue.attr2.ToString();
			Refresh_bw(str1Temp,str2Temp,str3Temp,isSaveResp);
		}
	}
	
	/// <summary>
	/// For each cost type, the last row whose level range holds the role level sets that type's
	/// cost label. Type 1 also fills all three limit labels from Rise_Max, so one limit applies to
	/// every attribute.
	/// </summary>
	private void PersonDesc_bw()
	{
		int roleLevel = Game.ClientRoleInfo.role_level;
		int num = ExlDataMgr.Attribute.GetRowCount();
		for( int i=0; i<num; i++ )
		{
			ExlRow_bw attrow = ExlDataMgr.Attribute.GetRowByNum( i );
			int costType = (int)attrow.GetRowField( ExlField_Attribute.Cost_Type );
			int maxule_value = (int)attrow.GetRowField( ExlField_Attribute.Rise_Max );
			int minLevel = (int)attrow.GetRowField( ExlField_Attribute.Level_Min );
			int maxLevel = (int)attrow.GetRowField( ExlField_Attribute.Level_Max );
			int cost = (int)attrow.GetRowField( ExlField_Attribute.Cost );
			if(costType == 1 && minLevel <= roleLevel && roleLevel <= maxLevel) 
			{ 
				_FairyDesc.text = maxule_value.ToString(); 
				_FairyDesc1.text = maxule_value.ToString(); 
				_FairyDesc2.text = maxule_value.ToString(); 
				_Primary_lbl_value.text = cost.ToString(); 
			}
			if(costType == 2 && minLevel <= roleLevel && roleLevel <= maxLevel) 
			{
				_intermediate_lbl_value.text = cost.ToString(); 
			}
			if(costType == 3 && minLevel <= roleLevel && roleLevel <= maxLevel) 
			{
				_Senior_lbl_value.text = cost.ToString();
			}
			if(costType == 4 && minLevel <= roleLevel && roleLevel <= maxLevel) 
			{
				_Super_lbl_value.text = cost.ToString();
			}
		}
	}

	private void CreatTipPrefer_bw()
	{
		// The save request goes out before the display is cleared and the tip is shown; any save
		// response is handled in OnAttributeDataUpdate_bw.
		GameSendMsg.SendRequestSpriteSave_Attribute();
		
		_Text2d_Strength.gameObject.SetActiveRecursively(false);
		_Text2d_Intelligence.gameObject.SetActiveRecursively(false);
		_Text2d_Stunt.gameObject.SetActiveRecursively(false);
		
		SetTextTip();
	}
	
	private void OnDisable()
	{
		Singleton<Game>.Instance.UpdateAttrDataEvt -= OnAttributeDataUpdate_bw;
	}
	
	private void OnEnable()
	{
		Singleton<Game>.Instance.UpdateAttrDataEvt += OnAttributeDataUpdate_bw;
		
		// With no option chosen yet, option 1's button is sent OnChooseButton and OnClick as if
		// pressed. An AttributeOpt_bw on that button would then pass its OptionID to
		// BtnCultivateMgr_bw.
		if(!_CultivateBtn.GetComponent<BtnCultivateMgr_bw>().BeSelected_bw)
		{
			_Option1Btn.SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
			_Option1Btn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void Refresh_bw(string newat_strength, string newat_intelligence, string newat_stunt,bool isSaveResp)
	{
		if (isSaveResp)
		{
			_NewAttr_Strength.text = string.Empty;
			_NewAttr_Intelligence.text = string.Empty;
			_NewAttr_Stunt.text = string.Empty;
			
			int strVal = Game.AttrMgr.attr0;
			int intVal = Game.AttrMgr.attr1;
			int stuVal = Game.AttrMgr.attr2;
			
			// Limits are parsed back from the label text that PersonDesc_bw wrote in Start; a
			// value of 30 with a limit of 120 sets the slider to 0.25.
			int StrLimit = int.Parse(_FairyDesc.text);
			int IntLimit = int.Parse(_FairyDesc1.text);
			int stuLimit = int.Parse(_FairyDesc2.text);
			
			_Exp_Strength.sliderValue = ((float)strVal / StrLimit);
			_Exp_Intelligence.sliderValue = ((float)intVal / IntLimit);
			_Exp_Stunt.sliderValue = ((float)stuVal / stuLimit);
		}
		else
		{
			// A drop makes the text red and sets the image button's enable flag to true. No drop
			// makes it green with the flag false.
			if (_Old_Strength > int.Parse(newat_strength))
			{
				_NewAttr_Strength.color = REDCOLOR;
				
				_Text2d_Strength.gameObject.SetActiveRecursively(true);
				_Text2d_Strength.gameObject.GetComponentInChildren<UIImageButton>().enable = true;
				
			}
			else
			{
				_NewAttr_Strength.color = GREENCOLOR;
				
				_Text2d_Strength.gameObject.SetActiveRecursively(true);
				_Text2d_Strength.gameObject.GetComponentInChildren<UIImageButton>().enable = false;
			}
			
			if (_Old_Intelligence > int.Parse(newat_intelligence))
			{
				_NewAttr_Intelligence.color = REDCOLOR;
				
				_Text2d_Intelligence.gameObject.SetActiveRecursively(true);
				_Text2d_Intelligence.gameObject.GetComponentInChildren<UIImageButton>().enable = true;
			}
			else
			{
				_NewAttr_Intelligence.color = GREENCOLOR;
				
				_Text2d_Intelligence.gameObject.SetActiveRecursively(true);
				_Text2d_Intelligence.gameObject.GetComponentInChildren<UIImageButton>().enable = false;
			}
			
			if (_Old_Stunt > int.Parse(newat_stunt))
			{
				_NewAttr_Stunt.color = REDCOLOR;
				
				_Text2d_Stunt.gameObject.SetActiveRecursively(true);
				_Text2d_Stunt.gameObject.GetComponentInChildren<UIImageButton>().enable = true;
			}
			else
			{
				_NewAttr_Stunt.color = GREENCOLOR;
				
				_Text2d_Stunt.gameObject.SetActiveRecursively(true);
				_Text2d_Stunt.gameObject.GetComponentInChildren<UIImageButton>().enable = false;
			}
			
			// Signed change from the old value: old 50 with rolled 47 gives -3, rolled 55 gives
			// +5, and an unchanged value shows +0.
			_New_Strength = (int.Parse(newat_strength) - _Old_Strength);
			_New_Intelligence = (int.Parse(newat_intelligence) - _Old_Intelligence);
			_New_Stunt = (int.Parse(newat_stunt) - _Old_Stunt);
			
			if(_New_Strength >= 0)
			{
				_NewAttr_Strength.text = string.Format("+{0}",_New_Strength.ToString() );
			}
			else
			{
				_NewAttr_Strength.text = _New_Strength.ToString();
			}
			if(_New_Intelligence >= 0)
			{
				_NewAttr_Intelligence.text = string.Format("+{0}",_New_Intelligence.ToString() );
			}
			else
			{
				_NewAttr_Intelligence.text = _New_Intelligence.ToString();
			}
			if(_New_Stunt >= 0)
			{
				_NewAttr_Stunt.text = string.Format("+{0}",_New_Stunt.ToString() );
			}
			else
			{
				_NewAttr_Stunt.text = _New_Stunt.ToString();
			}
			
			
		}
		
		// Save responses leave only the cultivate button visible. Training results show Save and
		// Cancel and hide the cultivate button.
		_SaveBtn.gameObject.SetActiveRecursively(!isSaveResp);
		_CultivateBtn.gameObject.SetActiveRecursively(isSaveResp);
		_CancelBtn.gameObject.SetActiveRecursively(!isSaveResp);
	}
	
	private void Start()
	{
		PersonDesc_bw();

		int strLimit = int.Parse(_FairyDesc.text);
		int intLimit = int.Parse(_FairyDesc1.text);
		int stuLimit = int.Parse(_FairyDesc2.text);

		int strVal = Game.AttrMgr.attr0_save;
		int intVal = Game.AttrMgr.attr1_save;
		int stuVal = Game.AttrMgr.attr2_save;
		// When all three saved values are zero, the sliders use the old values that Awake took
		// instead.
		if(strVal == 0 && intVal == 0 && stuVal == 0)
		{
			_Exp_Strength.sliderValue = ((float)_Old_Strength / strLimit);
			_Exp_Intelligence.sliderValue = ((float)_Old_Intelligence / intLimit);
			_Exp_Stunt.sliderValue = ((float)_Old_Stunt / stuLimit);
		}
		else
		{
			_Exp_Strength.sliderValue = ((float)strVal / strLimit);
			_Exp_Intelligence.sliderValue = ((float)intVal / intLimit);
			_Exp_Stunt.sliderValue = ((float)stuVal / stuLimit);
		}
		
		viplevel = Game.VipMgr.Vip.Level;
		// The VIP row used is the one indexed one above the current VIP level.
		ExlRow_bw exlr=ExlDataMgr.Vip.GetRowByIndex(viplevel+1);
		
		// Function_7 set with Function_8 clear shows objzs[0] to objzs[3] and hides the rest.
		// Function_8 set shows all of them, and any other case hides all.
		if((int)exlr.GetRowField(ExlField_Vip.Function_7)==1&&(int)exlr.GetRowField(ExlField_Vip.Function_8)==0)
		{
			for(int i=0;i<objzs.Length;i++)
			{
				if(i<=3)
				{
					objzs[i].SetActive(true);
				}
				else
				{
					objzs[i].SetActive(false);
				}
			}
		}
		else if((int)exlr.GetRowField(ExlField_Vip.Function_8)==1)
		{
			for(int i=0;i<objzs.Length;i++)
			{
				objzs[i].SetActive(true);
			}
		}
		else
		{
			for(int i=0;i<objzs.Length;i++)
			{
				objzs[i].SetActive(false);
			}
		}
		
	}

	private void Awake()
	{
		int strVal0 = Game.AttrMgr.attr0_save;
		int intVal0 = Game.AttrMgr.attr1_save;
		int stuVal0 = Game.AttrMgr.attr2_save;
		// Zero saved values fall back to the role's training_value. Otherwise the saved values
		// become the baseline, and either set fills the original labels.
		if(strVal0 == 0 && intVal0 == 0 && stuVal0 == 0)
		{
			_Old_Strength = Game.ClientRoleInfo.training_value.attr0;
			_Old_Intelligence = Game.ClientRoleInfo.training_value.attr1;
			_Old_Stunt = Game.ClientRoleInfo.training_value.attr2;

			_OrginalAttr_Strength.text = _Old_Strength.ToString();
			_OrginalAttr_Intelligence.text = _Old_Intelligence.ToString();
			_OrginalAttr_Stunt.text = _Old_Stunt.ToString();
		}
		else
		{
			_Old_Strength = strVal0;
			_Old_Intelligence = intVal0;
			_Old_Stunt = stuVal0;
			
			_OrginalAttr_Strength.text = strVal0.ToString();
			_OrginalAttr_Intelligence.text = intVal0.ToString();
			_OrginalAttr_Stunt.text = stuVal0.ToString();
		}
		
	}
	private void SetTextTip()
	{
		// Adds a green text tip 20 units above the tip panel, using game text GC_Text_8103.
		TextTip.Add("PrefabN/UI/TextTip", _Tip_PanelZi.gameObject, 
					ExlDataMgr.GetText(GCGameText_bw.GC_Text_8103), 
					Color.green, new Vector3(0,20,0));
	}
}
