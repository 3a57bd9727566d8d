/*
 * Shows which servers in the player's server group belong to each of factions 1 to 4 for the
 * current season. Awake builds one space-separated server name string per faction and shows
 * faction 1. The left and right buttons cycle through factions 1 to 4, wrapping around at either
 * end. Each step reloads the faction icon and server label and springs the panel back to its
 * origin.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 阵营详情-服务器列表
/// </summary>
public class UICupCountryFactionDetail : MonoBehaviour
{
    public UIPanel m_kPanelFactionDetail;
    public GameObject m_kBtnClose;
    public GameObject m_kBtnLeft;
    public GameObject m_kBtnRight;
    public UILabel m_kLabelServer;
    public UITexture m_kTexFaction;
    public SpringPanel m_kSpring;

    /// <summary>
    /// Indexed by faction number, so only slots 1 to 4 are filled. Slots start as null, and string
    /// concatenation treats null as empty.
    /// </summary>
    private string[] m_strServerlist = new string[5];

    private int iCurCountry = 1;

    private const string strFactionPath = "UI/WorldWar/faction/faction";

    private void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnBtnClose;
        UIEventListener.Get(m_kBtnLeft).onClick += OnBtnLeft;
        UIEventListener.Get(m_kBtnRight).onClick += OnBtnRight;
    }

    private void Update()
    {

    }

    public void Awake()
    {
        m_kLabelServer.text = string.Empty;
        iCurCountry = 1;
        // 根据当前服务器，读取出阵营列表
        Dictionary<int, CSVCupCountryServers.Item> kDict = Singleton<SYSCupCountrySystem>.Instance().GetCurSeasonServersDict();

        int iServerID = SYSServerSystem.Instance().GetRealServerID();
        // If the current server is not in this season's table, every faction shows an empty server
        // label.
        if (!kDict.ContainsKey(iServerID))
        {
            return;
        }

        // Only servers that share this group id are listed.
        int iGroupID = kDict[iServerID].nCupCountryGroupID;

        foreach (var temp in kDict.Values)
        {
            if (temp.nCupCountryGroupID == iGroupID)
            {
                switch (temp.nFaction)
                {
                    // Factions outside 1 to 4 are not listed.
                    case 1: m_strServerlist[1] += temp.nServerName + " "; break;
                    case 2: m_strServerlist[2] += temp.nServerName + " "; break;
                    case 3: m_strServerlist[3] += temp.nServerName + " "; break;
                    case 4: m_strServerlist[4] += temp.nServerName + " "; break;
                }
            }
        }

        m_kTexFaction.mainTexture = ResourceMgr.LoadTexture(strFactionPath + iCurCountry);
        m_kLabelServer.text = m_strServerlist[iCurCountry];
    }

    private void OnBtnClose(GameObject go)
    {
        m_kPanelFactionDetail.gameObject.SetActive(false);
    }

    private void OnBtnLeft(GameObject go)
    {
        // Wraps from the first faction to the fourth, so the buttons cycle through all four.
        if (iCurCountry == 1)
        {
            iCurCountry = 4;
        }
        else
        {
            iCurCountry--;
        }
        m_kTexFaction.mainTexture = ResourceMgr.LoadTexture(strFactionPath + iCurCountry);
        m_kLabelServer.text = m_strServerlist[iCurCountry];

        // Springs the scroll position back to the origin, so each faction's list starts at the
        // top.
        m_kSpring.target = new Vector3(0, 0, 0);
        m_kSpring.enabled = true;
    }

    private void OnBtnRight(GameObject go)
    {
        if (iCurCountry == 4)
        {
            iCurCountry = 1;
        }
        else
        {
            iCurCountry++;
        }
        m_kTexFaction.mainTexture = ResourceMgr.LoadTexture(strFactionPath + iCurCountry);
        m_kLabelServer.text = m_strServerlist[iCurCountry];

        m_kSpring.target = new Vector3(0, 0, 0);
        m_kSpring.enabled = true;
    }
}
