/// <summary>
/// 消息体解析: 把消息体流解析成对应的消息结构
/// </summary>
public delegate object ParseMessageHanlder(System.IO.MemoryStream msgBody);
