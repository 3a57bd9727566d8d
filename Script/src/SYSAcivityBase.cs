/// <summary>
/// Holds one activity's table settings and server state, with virtual hooks that each activity type
/// overrides. Init(item) copies the id, type and power limit from the table row and then calls
/// InitEx. SetInfo copies the server times and open flag and then calls SetInfoEx. IsOpen combines
/// a power check with that flag.
/// </summary>
public class SYSAcivityBase
{
	public int					m_iAcivityID;
	private bool				m_bOpen;
	public int					m_iAcivityType;
	private int					m_iZhanliLimit;
	
	public bool					m_bNeccessary;
	public long					m_nNextOpenTime;
	public long					m_nNextCloseTime;
	
	public SYSAcivityBase()
	{
		
	}
	
	public bool Init()
	{
		return true;
	}
	
	public bool Init(CSVActivity.Item rItem)
	{
		m_iZhanliLimit = rItem.nZhanLiLimited;
		m_iAcivityID = rItem.id;
		m_iAcivityType = rItem.nType;
		
		return InitEx(rItem);
	}
	
	public virtual bool IsFinished()
	{
		return false;
	}
	
	public virtual bool IsJoined()
	{
		return true;
	}
	
	public virtual bool InitEx(CSVActivity.Item rItem)
	{
		return true;
	}
	
	public virtual void Update()
	{
		
	}
	
	public void SetOpen(bool bOpen)
	{
		m_bOpen = bOpen;
	}
	
	public virtual bool IsOpen()
	{
		// A reserved value below the limit closes the activity whatever m_bOpen says, e.g. 4800
		// against a limit of 5000.
		int iMainZhanli = PlayerData.Instance().GetReservedInt32Value(0);
		if (iMainZhanli < m_iZhanliLimit)
		{
			return false;
		}
		
		return m_bOpen;
	}
	
	public int GetZhanliLimit()
	{
		return m_iZhanliLimit;
	}

	
	public bool SetInfo(sanguoprotocol.ActivityInfoData rItem)
	{
		m_bNeccessary = rItem.bNeccessary;
		m_nNextOpenTime = rItem.inextopentime;
		m_nNextCloseTime = rItem.inextclosetime;
		// Open exactly when the server sends a nonzero next close time.
		m_bOpen = (m_nNextCloseTime == 0 ? false : true);
	
		return SetInfoEx(rItem);
	}

	public virtual bool SetInfoEx(sanguoprotocol.ActivityInfoData rItem)
	{
		return true;
	}
	
	public virtual void OnAcivityEvent(sanguoprotocol.GameEvent kGameEvent)
	{
		
	}
	
	public virtual bool JoinIn()
	{
		return true;
	}
}
