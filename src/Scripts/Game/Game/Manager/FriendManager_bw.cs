/// <summary>
/// 好友系统业务类 (Game._FriendMgr)
/// </summary>
public class FriendManager_bw
{
}
