/*
 * Shows the guild technology panel. Start requests the tech list from SYSGuild. Update refills the
 * labels whenever the guild tech dirty counter changes. InitUI reads one guild tech level and
 * fills four rows from the CSV row for that level, and four next-level rows from the row for level
 * plus one. When no next row exists, a max-level text is shown instead.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuildTech : MonoBehaviour 
{
    /// <summary>
    /// Each label array is indexed 0 to 3 and must hold at least four entries.
    /// </summary>
    public UILabel[] m_kArrLabTechName;
    public UILabel[] m_kArrLabCurTechDesc;
    public UILabel[] m_kArrLabNextTechDesc;
    public GameObject m_kClose;
    public GameObject m_kHelp;
    private int m_nTechLevel;

    /// <summary>
    /// Snapshot of the dirty counter, taken at construction. The labels are first filled only after
    /// the counter changes, for example after the requested list arrives.
    /// </summary>
    private int m_nTechFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTech);
    
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(m_kClose).onClick += OnClose;
        UIEventListener.Get(m_kHelp).onClick += OnHelp;


        Singleton<SYSGuild>.Instance().OnReqTechList();//请求科技列表
    }
	
    void Update()
    {
        int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTech);
        if (m_nTechFlag != flag)
        {
            InitUI();

            // The counter is stored after InitUI, so each change triggers exactly one refill.
            m_nTechFlag = flag;
        }
    }

	//刷新txt
    void InitUI()
    {
        SCGetGuildTech techmsg = Singleton<SYSGuild>.Instance().GetTechList();
        if (techmsg == null)
        {
            // With no list or no CSV row for the level, the labels keep their previous text.
            return;
        }

        m_nTechLevel = (int)techmsg.guild_tech_level;
        CSVGuildTech.Item curItem = CSVGuildTech.Instance().GetItem(m_nTechLevel);
        if (curItem == null)
        {
            return;
        }
        // All four techs share the single guild level. Example: level 3 shows each name with " Lv
        // 3".
        m_kArrLabTechName[0].text = string.Concat(ConstString.UI_GuildTechName01, " Lv " , m_nTechLevel);
        m_kArrLabTechName[1].text = string.Concat(ConstString.UI_GuildTechName02, " Lv " , m_nTechLevel);
        m_kArrLabTechName[2].text = string.Concat(ConstString.UI_GuildTechName03, " Lv " , m_nTechLevel);
        m_kArrLabTechName[3].text = string.Concat(ConstString.UI_GuildTechName04, " Lv " , m_nTechLevel);
        m_kArrLabCurTechDesc[0].text = string.Concat(ConstString.UI_GuildTechCur, ": " , ConstString.UI_GuildTechDesc01, curItem.nResourcePercentCount, "%");
        m_kArrLabCurTechDesc[1].text = string.Concat(ConstString.UI_GuildTechCur, ": ", ConstString.UI_GuildTechDesc02, curItem.nPlunderPercentCount, "%");
        m_kArrLabCurTechDesc[2].text = string.Concat(ConstString.UI_GuildTechCur, ": ", ConstString.UI_GuildTechDesc03, curItem.nCardDecPercentCount, "%");
        // The fourth effect is a plain value with no percent sign, unlike the three above.
        m_kArrLabCurTechDesc[3].text = string.Concat(ConstString.UI_GuildTechCur, ": ", ConstString.UI_GuildTechDesc04, curItem.nJunlingValue);
        
        // The next row is looked up at level plus one. A missing row means the current level is
        // the highest.
        CSVGuildTech.Item nextItem = CSVGuildTech.Instance().GetItem(m_nTechLevel + 1);
        if (nextItem == null)
        {
            m_kArrLabNextTechDesc[0].text = ConstString.UI_GuildTechMaxLevel;
            m_kArrLabNextTechDesc[1].text= ConstString.UI_GuildTechMaxLevel;
            m_kArrLabNextTechDesc[2].text = ConstString.UI_GuildTechMaxLevel;
            m_kArrLabNextTechDesc[3].text = ConstString.UI_GuildTechMaxLevel;
            return;
        }
        else
        {
            m_kArrLabNextTechDesc[0].text = string.Concat(ConstString.UI_GuildTechNext,": ", ConstString.UI_GuildTechDesc01, nextItem.nResourcePercentCount, "%");
            m_kArrLabNextTechDesc[1].text = string.Concat(ConstString.UI_GuildTechNext, ": ", ConstString.UI_GuildTechDesc02, nextItem.nPlunderPercentCount, "%");
            m_kArrLabNextTechDesc[2].text = string.Concat(ConstString.UI_GuildTechNext, ": ", ConstString.UI_GuildTechDesc03, nextItem.nCardDecPercentCount, "%");
            m_kArrLabNextTechDesc[3].text = string.Concat(ConstString.UI_GuildTechNext, ": ", ConstString.UI_GuildTechDesc04, nextItem.nJunlingValue);
        }
    }

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Tech);
    }
    void OnHelp(GameObject kGo)
    {
        // The help panel is placed relative to this panel's position and one unit closer on z.
        GameObject kNewObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 41);
        kNewObj.transform.localPosition += this.gameObject.transform.localPosition + new Vector3(0, 0, -1);
    }
}
