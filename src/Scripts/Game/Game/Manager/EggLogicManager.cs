/// <summary>
/// 砸金蛋数据 (Game.EggMgr)
/// </summary>
public class EggLogicManager
{
}
