/// <summary>
/// Two plain data holders made only of public integer fields, one of them unsigned, with no
/// methods, constructors or checks of their own.
/// </summary>
public class JiuyanData
{
	public int m_nActivity;

	public int m_eSubType;

	public int m_nJiuyanLeftCount;

	public int m_nRedPacketLeftCount;

	public uint m_nJiuyanValueSum;

	public int m_nCountDown;

	public int m_nRedPacketPicked;

	public int m_nRedPacketStateAfterClick;
}

public class RedPacketData
{
	public int m_nRedPacketGetCount;

	public int m_nRedPacketLeftCount;

	public int m_nRedPacketLimitCount;

	public int m_nRedPacketMostGetCount;
}
