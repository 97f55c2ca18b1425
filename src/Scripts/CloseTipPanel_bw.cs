/*
 * On click, closes the attribute result view. It hides the three attribute image buttons and the
 * save and cancel buttons, shows the cultivate button, empties the three value labels and destroys
 * the Attribute_Tip object.
 */
using UnityEngine;

public class CloseTipPanel_bw : MonoBehaviour 
{
	
	public UILabel Strength_value;
	public UILabel Intelligence_value;
	public UILabel Stunt_value;
	
	public GameObject btn_save;
	public GameObject btn_cancel;
	public GameObject btn_peiyang;
	
	public GameObject Attribute_Tip;
	
	public UIImageButton text2d_Strength;
	public UIImageButton text2d_Intelligence;
	public UIImageButton text2d_Stunt;
	
	private void OnClick()
	{
			text2d_Strength.gameObject.SetActiveRecursively(false);
			text2d_Intelligence.gameObject.SetActiveRecursively(false);
			text2d_Stunt.gameObject.SetActiveRecursively(false);
			btn_save.gameObject.SetActiveRecursively(false);
			btn_cancel.gameObject.SetActiveRecursively(false);
			btn_peiyang.gameObject.SetActiveRecursively(true);
			Strength_value.text = string.Empty;
			Intelligence_value.text = string.Empty;
			Stunt_value.text = string.Empty;
			Destroy(Attribute_Tip);	
	}
}
