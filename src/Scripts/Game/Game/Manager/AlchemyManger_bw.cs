/// <summary>
/// 炼金 (神力) 数据 (Game.AngelMgr)
/// </summary>
public class AlchemyManger_bw
{
    // 当前选中的神力组
    private int _AlchemyGroup_Field;

    /// <summary>
    /// 当前选中的神力组
    /// </summary>
    public int GetAlchemyGroup()
    {
        return _AlchemyGroup_Field;
    }
}
