/*
 * Shows one row of the account tab, with a server's name, the character found on it and that
 * character's power title; clicking the row selects that server and closes the list.
 */
using UnityEngine;

public class UIServerCharDetailListItem : MonoBehaviour
{
    public UILabel m_kLabServerName;
    public UILabel m_kLabPlayerName;
    public UILabel m_kLabZhanli;
    public UIServerList m_kServerList;

    private string m_ServerID;

    public void SetData(string serverId)
    {
        m_ServerID = serverId;
        SYSServerSystem.ServerCharDetail detail = SYSServerSystem.Instance().GetServerCharDetailById(serverId);
        string serverName = SYSServerSystem.Instance().GetServerNameByID(serverId);
        string nochar = ConstString.UI_Server_Char_Detail_Nochar;
        m_kLabServerName.text = serverName;
        // A server with no character detail shows the no-character text and an empty power label.
        m_kLabPlayerName.text = detail == null ? nochar : detail.CharName;
        m_kLabZhanli.text = detail == null ? string.Empty : SYSInfoSystem.Instance().GetZhanliTitle(detail.ZhanLi);
        this.gameObject.SetActive(true);
    }

    void OnClick()
    {
        SYSServerSystem.Instance().SetSelectConnectInfo(m_ServerID);
        m_kServerList.SelectServer(m_ServerID);
    }
}
