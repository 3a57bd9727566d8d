/// <summary>
/// Holds one record for a main-event blessing entry: numeric id, name and content text, a sub-event
/// type, a send index and a dirty flag, all with default values.
/// </summary>
public class MainEventBlessingData
{
    public int	    m_nPid = 0;
    public string	m_strName = string.Empty;
    public string	m_strContent = string.Empty;
	public int		m_nSubEventType = 0;
	public int		m_nSendIndex = 0;
	public bool		m_bDirtyFlag = false;
}
