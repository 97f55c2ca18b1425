/// <summary>
/// 消息对象
/// </summary>
public class Message_bw
{
	private int _MessageId;
	/// <summary>
	/// Stored as object, so code that reads it must cast it to the type that matches MessageId.
	/// </summary>
	private object _MessageBody;

	public Message_bw(int msgId, object msgBody)
	{
		// Goes through the setters without checks, so any id and a null body are accepted.
		this.MessageId = msgId;
		this.MessageBody = msgBody;
	}

	/// <summary>
	/// 消息Id
	/// </summary>
	public int MessageId
	{
		get
		{
			return this._MessageId;
		}
		set
		{
			this._MessageId = value;
		}
	}

	/// <summary>
	/// 消息Body
	/// </summary>
	public object MessageBody
	{
		get
		{
			return this._MessageBody;
		}
		set
		{
			this._MessageBody = value;
		}
	}
}
