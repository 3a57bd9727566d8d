/*
 * Fills one reservation row from a guild flag's server, guild name, ready time and creator, or
 * hides the row when given null so the pool can leave unused rows off.
 */
using UnityEngine;
using sanguoprotocol;
public class UICupCountryNoticeItem : MonoBehaviour {

    public UILabel m_kLabServer;
    public UILabel m_kLabGuildName;
    public UILabel m_kLabTime;
    public UILabel m_kLabName;

    public void SetData(CCGuildFlag data)
    {
        if (data == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        m_kLabServer.text = Singleton<SYSCupCountrySystem>.Instance().GetServerName(data.serverId);
        m_kLabGuildName.text = data.guildName;
        m_kLabTime.text = data.readyTime;
        m_kLabName.text = data.creatorName;

        this.gameObject.SetActive(true);
    }
}
