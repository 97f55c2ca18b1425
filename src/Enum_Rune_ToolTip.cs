/// <summary>
/// Rune tooltip values 0 to 2, with Enum_RuneTT_None as the default 0.
/// </summary>
public enum Enum_Rune_ToolTip
{
	Enum_RuneTT_None		=0,
	Enum_RuneTT_Package		=1,
	Enum_RuneTT_Equip		=2
}
