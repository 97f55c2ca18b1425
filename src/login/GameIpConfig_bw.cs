/// <summary>
/// 服务器地址：取登录服务器地址的服务器（客户端设置），登录服务器，逻辑服务器
/// </summary>
public class GameIpConfig_bw
{
    public static string IpGetServerIp
    {
        get { return Singleton<GameClientConfig_bw>.Instance.GetValue("IpGetServerIp"); }
    }

    public static ushort PortGetServerIp
    {
        // Cast to ushort, so an integer above 65535 keeps only its low 16 bits.
        get { return (ushort)Singleton<GamePlayerConfig_bw>.Instance.GetInteger("PortGetServerIp"); }
    }

    /// <summary>
    /// Plain settable fields, empty and zero until something assigns them.
    /// </summary>
    public static string LoginServerIp = string.Empty;

    public static ushort LoginServerPort = 0;

    public static string LogicServerIP = string.Empty;

    public static ushort LogicServerPort = 0;
}
