/// <summary>
/// 角色属性培养数据 (Game.AttrMgr)
/// </summary>
public class AttManager_bw
{
}
