/// <summary>
/// Equipment positions 0 to 3, with Enum_EquipPos_None as the default 0.
/// </summary>
public enum Enum_Equipment_Pos 
{
	Enum_EquipPos_None				=0,
	Enum_Equipment_Equip			=1	,//装备和wing都必须小于2
	Enum_EquipPos_TOP				=2,//铠甲，//神器
	Enum_Equipment_BOTTOM			=3,//裤子,
}
