/// <summary>
/// Chat channel types numbered 0 to 3, with MAX at 4 after them.
/// </summary>
public enum CHAT_ChannelType 
{
	SYSTEM,
	WORLD,
	GANE,
	PERSON,
	MAX
}
