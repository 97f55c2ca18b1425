/// <summary>
/// 战斗类型 (Game.CurSceneAttrInfo.BattleType 的取值)
/// </summary>
public enum ExlField_BattleType
{
    // 玩家对战
    PVP = 2,
}
