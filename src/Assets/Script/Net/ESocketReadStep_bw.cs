/// <summary>
/// 缓冲区读取的不同阶段
/// </summary>
public class ESocketReadStep_bw
{
	/// <summary>
	/// 大小
	/// </summary>
	public const int EDATA_SIZE = 0;
	/// <summary>
	/// 消息ID
	/// </summary>
	public const int EMESSAGE_ID = 1;
	/// <summary>
	/// 数据类型
	/// </summary>
	public const int EDATA_TYPE = 2;
	/// <summary>
	/// 结束
	/// </summary>
	public const int EREAD_DATA_END = 3;
	/// <summary>
	/// 无效值
	/// </summary>
	public const int EINVALID_READ_STEP = 4;
}
