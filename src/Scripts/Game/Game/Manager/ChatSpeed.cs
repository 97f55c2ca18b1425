/// <summary>
/// 聊天发言间隔 (Game.ChatSpeedMgr)
/// </summary>
public class ChatSpeed
{
}
