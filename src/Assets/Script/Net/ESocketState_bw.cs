/// <summary>
/// Socket的状态
/// </summary>
public class ESocketState_bw
{
	/// <summary>
	/// 无效值
	/// </summary>
	public const int ENOT_CONNECT = 1;
	/// <summary>
	/// 连接中
	/// </summary>
	public const int ECONNECTING = 2;
	/// <summary>
	/// 已经连接
	/// </summary>
	public const int ECONNECT_WORKING = 3;
	/// <summary>
	/// 已经断开
	/// </summary>
	public const int EDISCONNECT = 4;
}
