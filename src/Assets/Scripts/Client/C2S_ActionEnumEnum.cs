/// <summary>
/// 客户端请求的消息Id, 与它的回复(S2C_ActionEnumEnum)同号
/// </summary>
public class C2S_ActionEnumEnum
{
	public static readonly int C2S_GET_LOGIN_SERVER_REQ = 10103;


	public static readonly int C2S_AUTH_REQ = 10104;


	public static readonly int C2S_ROLE_LOGOUT_REQ = 10109;


	public static readonly int C2S_GAIN_SERVER_TIME_REQ = 10111;


	public static readonly int C2S_COPY_AFK_OFFLINE_RESULT_REQ = 10608;


	public static readonly int C2S_ONLINE_AFK_END_REQ = 11504;


	public static readonly int C2S_GODLAMP_BLESS_REQ = 11802;
}
