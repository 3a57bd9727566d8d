/// <summary>
/// Holds a ChatMsg protocol body as extra data, set only by the second constructor.
/// </summary>
public class ChatMessage
{
	//额外消息体
	public sanguoprotocol.ChatMsg m_extraInfo;

	public ChatMessage()
	{
		
	}
	public ChatMessage(sanguoprotocol.ChatMsg m_extraInfo)
	{
		this.m_extraInfo = m_extraInfo;
	}
}
