/// <summary>
/// Values 0 to 2, with Enum_XiLian_None as the default 0.
/// </summary>
public enum Enum_XiLian_Type
{ 
	Enum_XiLian_None		=0,
	Enum_XiLian_Bag			=1,
	Enum_XiLian_Equip		=2,
}
