/// <summary>
/// Jewel tooltip values 0 to 2, with Enum_JewelTT_None as the default 0.
/// </summary>
public enum Enum_Jewel_ToolTip
{
	Enum_JewelTT_None		=0,
	Enum_JewelTT_FormMat	=1,
	Enum_JewelTT_FormJewel	=2
}
