/// <summary>
/// One game server the client can connect to: its id, address, display name, state and whether it
/// comes from the LAN (0) or WAN (1) list.
/// </summary>
public class ConnectInfo
{
    public int m_iGameServerID = 0;
    public string m_strIP = string.Empty;
    public int m_iPort = 0;
    public string m_strConnectName = string.Empty;
    public int m_iType = 0;
    public int m_iState = 0;
}
