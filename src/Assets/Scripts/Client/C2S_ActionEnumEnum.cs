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


	public static readonly int C2S_PVP_KICK_ROLE_REQ = 11106;


	public static readonly int C2S_PVP_MOVE_PLACE_REQ = 11107;


	public static readonly int C2S_PVE_GET_ROOM_LIST_REQ = 11301;


	public static readonly int C2S_PVE_ENTER_ROOM_REQ = 11302;


	public static readonly int C2S_PVE_START_GAME_REQ = 11304;


	public static readonly int C2S_PVE_CREATE_ROOM_REQ = 11306;


	public static readonly int C2S_PVE_LEAVE_ROOM_REQ = 11307;


	public static readonly int C2S_PVE_OPERATE_ROOM_PLACE_REQ = 11309;


	public static readonly int C2S_PVAI_BEGIN_REQ = 11206;


	public static readonly int C2S_PVAI_UNREVENGE_REQ = 11210;


	public static readonly int C2S_TRADEUNION_INVITE_ACCEPT_REQ = 11408;
}
