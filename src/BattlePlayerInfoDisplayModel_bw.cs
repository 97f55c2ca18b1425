/// <summary>
/// Values start at zero, so DisplayModel is the default when unset.
/// </summary>
public enum BattlePlayerInfoDisplayModel_bw
{
  	DisplayModel,	// 显示模式
	TimeModel	// 倒计时模式
}
