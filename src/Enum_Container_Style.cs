public enum Enum_Container_Style
{
	Container_Style_Bag		=0	,// 背包
	Container_Style_Bank	=1	,// 仓库
	Container_Style_Jewel	=2	,// 宝石鉴定背包
	Container_Style_Rune	=3	,// 符文背包
	Container_Style_GodPower =4,//神力背包
	/// <summary>
	/// Values 5 to 7 are unused, and MaxEquip sits one below Max.
	/// </summary>
	Container_Style_Equipment =8,//装备栏起始索引位置
	Container_Style_MinEquip = 16,//正常情况下实例背包的最小容量
	Container_Style_MaxEquip = 23,
	Container_Style_Max      = 24,//最大容量
}
