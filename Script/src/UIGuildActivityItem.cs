/*
 * Cornucopia view used as an activity item. It requests guild activity data when enabled and
 * redraws when either the guild-activity flag or the cornucopia dirty flag changes. RefreshUI
 * writes the news lines and a description chosen by the cornucopia member count, and the same
 * count picks the texture and the lit effect. The use and reward buttons send guild requests, and
 * close hides the object. Unlike UIGuildActivityCornucopia, it has no help button and passes only
 * the member count and extra rewards to the description.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuildActivityItem : MonoBehaviour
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
    /// Both flags are read at construction, so only later changes trigger a redraw.
    /// </summary>
    private int m_nGuildCornucopiaFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildCornucopia);

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnUse).onClick += OnBtnUse;
        UIEventListener.Get(m_kBtnReward).onClick += OnBtnReward;

    }

    void OnEnable()
    {
        // Data is requested on every enable, so reopening the item fetches fresh data.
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
                sNews = sNews + string.Format(ConstString.UI_GuildActivityNews, kInfo.jubaopen_news[i]) + "\n";
            }
            m_kNews.text = sNews;
        }
        else
        {
            m_kNews.text = string.Empty;
        }

        int nNum = (int)kInfo.jubaopen_member_count;
        string strDesc = GetActivityDesc(nNum);
        // The description gets {0} the member count and {1} the extra rewards; it is empty when
        // the count is negative.
        m_kDesc.text = string.Format(strDesc, nNum, kInfo.extra_rewards );
    }

    string GetActivityDesc(int nNum)
    {
        HideAllFx();
        string strDesc = string.Empty;
        // 11 or more members uses strTexName[2] and m_kFx[1]; 1 to 10 uses strTexName[1] and
        // m_kFx[0]; 0 uses strTexName[0] and no effect.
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
        // m_kFx needs at least two entries, because GetActivityDesc turns on index 1.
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
}
