/// <summary>
/// 炼金 (神力) 数据 (Game.AngelMgr)
/// </summary>
public class AlchemyManger_bw
{
}
