using System.Collections.Generic;

/// <summary>
/// One server group of the server list: its game servers and the gateway servers that reach them.
/// </summary>
public class ServerGroupInfo
{
    public int m_iGroupID = 0;
    public List<CGameServerInfo> m_kGameServerInfo = new List<CGameServerInfo>();
    public List<CCMMServerInfo> m_kCMMServerInfo = new List<CCMMServerInfo>();
}
