/// <summary>
/// A gateway of a server group; the one with the lowest state is used.
/// </summary>
public class CCMMServerInfo
{
    public string m_strIP = string.Empty;
    public int m_iPort = 0;
    public int m_iState = 0;
}
