/*
 * One click handler shared by several buttons, told apart by _BtnName. "quxiao" marks the
 * attributes as saved and hides the three attribute image buttons. "peiyangBt" clears the pending
 * result, and "baocun" sends a save request, removes its parent panel and shows a tip.
 */
using UnityEngine;

public class AttributeBtnMgr_bw : MonoBehaviour 
{
	public UIImageButton _SaveBtn;
	
	public UIImageButton _CancelBtn;
	
	public UIImageButton _StrengthTex;
	public UIImageButton _IntelligenceTex;
	public UIImageButton _StuntTex;
	
	public UILabel _StrengthVal;
	public UILabel _IntelligenceVal;
	public UILabel _StuntVal;
	
	public string _BtnName;
	
	public GameObject _TipPanent;
	
	public GameObject _AttributeUI;
	/// <summary>
	/// Counts "peiyangBt" clears. Update resets it to 0 while _AttributeUI is inactive, so the
	/// clear runs at most once until the UI has been inactive again.
	/// </summary>
	int i;
	
	private void Update()
	{
		if(_BtnName == "peiyangBt" && _AttributeUI.active == false)
		{
			i = 0;
		}
	}
	private void SetTextTipInfo_bw()
	{
		TextTip.Add("PrefabN/UI/TextTip", _TipPanent.gameObject,
					ExlDataMgr.GetText(GCGameText_bw.GC_Text_8103),
					Color.green, new Vector3(0,20,0));
	}

	private void OnClick()
	{	
		if(_BtnName == "quxiao")
		{	
			Game.AttrMgr.isSave = true;
			_StrengthTex.gameObject.SetActiveRecursively(false);
			_IntelligenceTex.gameObject.SetActiveRecursively(false);
			_StuntTex.gameObject.SetActiveRecursively(false);
		}
		
		if(_BtnName == "peiyangBt" && i == 0 && _AttributeUI != null)
		{
			// While Game.AttrMgr.isSave is false, the click is ignored and the counter stays
			// unchanged.
			if(Game.AttrMgr.isSave == false)
			{
				return;
				
			}
			_StrengthTex.gameObject.SetActiveRecursively(false);
			_IntelligenceTex.gameObject.SetActiveRecursively(false);
			_StuntTex.gameObject.SetActiveRecursively(false);
			_SaveBtn.gameObject.SetActiveRecursively(false);
			_CancelBtn.gameObject.SetActiveRecursively(false);
			_StrengthVal.text = string.Empty;
			_IntelligenceVal.text = string.Empty;
			_StuntVal.text = string.Empty;
			
			i++;
		}
		
		if(_BtnName == "baocun" )
		{
			if(_TipPanent != null)
			{
				_StrengthTex.gameObject.SetActiveRecursively(false);
				_IntelligenceTex.gameObject.SetActiveRecursively(false);
				_StuntTex.gameObject.SetActiveRecursively(false);
				GameSendMsg.SendRequestSpriteSave_Attribute();
				// Destroys the parent immediately rather than at the end of the frame, then adds
				// the tip under _TipPanent.
				UnityEngine.GameObject.DestroyImmediate(gameObject.transform.parent.gameObject);
				SetTextTipInfo_bw();
			}
		}
	}
}
