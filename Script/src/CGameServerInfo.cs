/// <summary>
/// A game server of a server group, known by its id.
/// </summary>
public class CGameServerInfo
{
    public int m_iServerID = 0;
}
