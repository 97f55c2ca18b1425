/// <summary>
/// 角色属性培养数据 (Game.AttrMgr): 最近一次培养的值 (未保存时为待保存的值) 与已保存的值
/// </summary>
public class AttManager_bw
{
    // 最近一次培养的力量, 智力, 特技
    public int attr0;
    public int attr1;
    public int attr2;

    // 已保存的力量, 智力, 特技
    public int attr0_save;
    public int attr1_save;
    public int attr2_save;

    // 没有待保存的培养结果
    public bool isSave = true;

    /// <summary>
    /// 服务器的培养结果: saved 为保存的结果, 否则为待保存的结果
    /// </summary>
    public void SetTraining_bw(socket_struct.StructRoleTraining value, bool saved)
    {
        if (value == null)
        {
            return;
        }
        attr0 = value.attr0;
        attr1 = value.attr1;
        attr2 = value.attr2;
        isSave = saved;
        if (saved)
        {
            attr0_save = value.attr0;
            attr1_save = value.attr1;
            attr2_save = value.attr2;
        }
    }
}
