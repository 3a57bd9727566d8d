/*
 * Fills one ranking row from an SCTopItem: a badge for the top ranks or a number otherwise, the
 * player name, a shortened score and the faction name in that faction's color. The row is
 * activated only after the faction lookup succeeds, and the local player's row gets yellow text.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryRankItem : MonoBehaviour
{
    public UITexture m_kTexRank;
    public List<UILabel> m_kListLabel = new List<UILabel>();
	
	public void SetData(SCTopItem kData)
    {
        // Ranks of 3 or below use a badge named by rank, e.g. rank 2 loads UI/Ranking/Badge_12; a
        // rank of 0 or less also takes this path.
        if (kData.rank <= 3)
        {
            m_kListLabel[0].gameObject.SetActive(false);
            m_kTexRank.gameObject.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexRank, "UI/Ranking/Badge_1" + kData.rank);
        }
        else
        {
            m_kListLabel[0].gameObject.SetActive(true);
            m_kListLabel[0].text = kData.rank.ToString();
            m_kTexRank.gameObject.SetActive(false);
        }
        m_kListLabel[1].text = kData.playername;
        m_kListLabel[2].text = StringHelper.NumberShorthand(kData.score);

        CSVCupCountryFaction.Item kFacInfo = Singleton<SYSCupCountrySystem>.Instance().GetFaction(kData.param1);
        // With no faction entry the method returns before SetActive(true), so the row keeps its
        // previous visibility and colors.
        if (kFacInfo == null)
        {
            return;
        }
        string strFacName = kFacInfo.strName;
        // For faction 99, the faction of the entry's server, found by serverID, is appended
        // through UI_CupCountry_Notice66.
        if (kData.param1 == 99)
        {
            CSVCupCountryServers.Item kServerInfo = Singleton<SYSCupCountrySystem>.Instance().GetCSVCupCountryServersItemByServerID(kData.serverID);
            if (kServerInfo != null)
            {
                CSVCupCountryFaction.Item kFacTypeInfo = Singleton<SYSCupCountrySystem>.Instance().GetFaction(kServerInfo.nFaction);
                if (kFacTypeInfo != null)
                {
                    strFacName += string.Format(ConstString.UI_CupCountry_Notice66, kFacTypeInfo.strName);
                }
            }
        }
        m_kListLabel[3].text = strFacName;
        // Color channels are 0–255 values scaled to 0–1, e.g. 255 becomes 1.0.
        m_kListLabel[3].color = new Color((float)kFacInfo.nTextColor[0] / 255, (float)kFacInfo.nTextColor[1] / 255, (float)kFacInfo.nTextColor[2] / 255, (float)kFacInfo.nTextColor[3] / 255);
        gameObject.SetActive(true);
        // Stops before the last label, so with four labels the faction label keeps its faction
        // color while the others turn yellow for the local player and white otherwise.
        for (int i = 0; i < (m_kListLabel.Count-1); i++)
        {
            if (kData.playerID == PlayerData.Instance().GetPlayerID())
            {
                m_kListLabel[i].color = Color.yellow;
            }
            else
            {
                m_kListLabel[i].color = Color.white;
            }
        }
    }
}
