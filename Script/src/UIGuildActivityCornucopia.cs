/*
 * Cornucopia panel for the guild. Each time it is enabled it requests guild activity data, and
 * Update calls RefreshUI when either the guild-activity flag or the cornucopia dirty flag changes.
 * RefreshUI lists the news lines and uses GetActivityDesc to pick a texture, an effect and a
 * description from the member count. It then fills the description with the count, the extra
 * rewards and how many more members are needed to reach the next reward tier. The use, reward and
 * help buttons send guild requests or open the help page; close only hides the panel.
 */
using sanguoprotocol;
using UnityEngine;

public class UIGuildActivityCornucopia : MonoBehaviour
{
    public GameObject m_kBtnUse;
    public GameObject m_kBtnReward;
    public GameObject m_kBtnClose;
    public GameObject m_kHelp;
    public UILabel m_kDesc;
    public UILabel m_kNews;

    public GameObject[] m_kFx;
    public UITexture m_kTexActivity;
    private string[] strTexName = { "UI/Guild/Cornucopia01_Tex", "UI/Guild/Cornucopia02_Tex", "UI/Guild/Cornucopia03_Tex" };

    private int m_nSGuildActivityFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildActivity);
    /// <summary>
    /// The two flags are tracked separately, so if both change in the same frame RefreshUI runs
    /// twice.
    /// </summary>
    private int m_nGuildCornucopiaFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildCornucopia);

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnUse).onClick += OnBtnUse;
        UIEventListener.Get(m_kBtnReward).onClick += OnBtnReward;
        UIEventListener.Get(m_kHelp).onClick += OnHelp;
    }

    void OnEnable()
    {
        Singleton<SYSGuild>.Instance().OnReqGuildActivity();
    }

    void Update()
    {
        int nCurSGuildActivityFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildActivity);
        if (nCurSGuildActivityFlag != m_nSGuildActivityFlag)
        {
            RefreshUI();
            m_nSGuildActivityFlag = nCurSGuildActivityFlag;
        }
        int nCurGuildCornucopiaFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildCornucopia);
        if (nCurGuildCornucopiaFlag != m_nGuildCornucopiaFlag)
        {
            RefreshUI();
            m_nGuildCornucopiaFlag = nCurGuildCornucopiaFlag;
        }
    }

    void RefreshUI()
    {
        SCGuildActivityInfo kInfo = Singleton<SYSGuild>.Instance().GetGuildActivity();
        if (kInfo == null)
        {
            return;
        }

        string sNews = "";
        if (kInfo.jubaopen_news != null)
        {
            for (int i = 0; i < kInfo.jubaopen_news.Count; i++)
            {
                // Each news entry is formatted on its own line, so the text ends with a newline; a
                // null list clears the label.
                sNews = sNews + string.Format(ConstString.UI_GuildActivityNews, kInfo.jubaopen_news[i]) + "\n";
            }
            m_kNews.text = sNews;
        }
        else
        {
            m_kNews.text = string.Empty;
        }

        int nMemberCount = (int)kInfo.jubaopen_member_count;
        int nNum = 0;
        string strDesc = GetActivityDesc(nMemberCount);

        // Finds the first reward row, in the table's enumeration order, that needs more members
        // than there are now. With 7 members and rows for 5, 10 and 15, nNum is 10 - 7 = 3; if no
        // row needs more, nNum stays 0.
        foreach (var item in CSVGuildJubaopenExtraReward.Instance().m_kItems)
        {
            CSVGuildJubaopenExtraReward.Item CornucopiaItem = item.Value;
            
            if (CornucopiaItem.nMemCount > nMemberCount)
            {
                nNum = CornucopiaItem.nMemCount - nMemberCount;
                break;
            }
        }

        // The format arguments are {0} the member count, {1} the extra rewards and {2} the members
        // still missing. With a negative count strDesc is empty, so the label becomes empty.
        m_kDesc.text = string.Format(strDesc, nMemberCount, kInfo.extra_rewards, nNum);
    }

    string GetActivityDesc(int nNum)
    {
        // Hides every effect first, so only the one for the current tier stays on.
        HideAllFx();
        string strDesc = string.Empty;
        // Tiers: 11 or more members uses strTexName[2] and m_kFx[1]; 1 to 10 uses strTexName[1]
        // and m_kFx[0]; 0 uses strTexName[0] with no effect. A negative count leaves the texture
        // unchanged and returns an empty string.
        if (nNum >= 11)
        {
            strDesc = ConstString.UI_GuildActivityDesc05;
            RenderUtility.LoadUITexture(m_kTexActivity, strTexName[2], RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kFx[1].SetActive(true);
        }
        else if (nNum < 11 && nNum > 0)
        {
            strDesc = ConstString.UI_GuildActivityDesc04;
            RenderUtility.LoadUITexture(m_kTexActivity, strTexName[1], RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kFx[0].SetActive(true);
        }
        else if (nNum == 0)
        {
            strDesc = ConstString.UI_GuildActivityDesc03;
            RenderUtility.LoadUITexture(m_kTexActivity, strTexName[0], RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }

        return strDesc;
    }

    void HideAllFx()
    {
        for (int i = 0; i < m_kFx.Length; i++)
        {
            m_kFx[i].SetActive(false);
        }
    }

    void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }

    void OnBtnUse(GameObject kGo)
    {
        Singleton<SYSGuild>.Instance().OnReqUseOrder();
    }

    void OnBtnReward(GameObject kGo)
    {
        Singleton<SYSGuild>.Instance().OnReqReward();
    }

    void OnHelp(GameObject kGo)
    {
        // Opens help page 43 and shifts it by -1 on z from where ShowUI placed it.
        GameObject kGoHelp = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 43);
        if (kGoHelp != null)
        {
            kGoHelp.transform.localPosition += new Vector3(0, 0, -1);
        }
    }
}
