/*
 * Guild activity panel. Start asks the guild system for activity data and hooks up the close and
 * join buttons. Update redraws the panel whenever the guild-activity dirty flag differs from the
 * last value it saw. InitUI finds an open yellow-battle activity, shows the cornucopia member
 * count and hands the yellow-battle data and its member count to the first activity item. The join
 * button only opens the cornucopia panel.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuildActivity : MonoBehaviour
{
    public GameObject m_kBtnClose;
    public GameObject[] m_kActivityItem;
    public GameObject m_kBtnJoin;
    public UILabel m_kLabJoinNum;
    enum EGuildActivityType
    {
        EGAT_Yellow = 0,
        EGAT_JBP = 1,
        EGAT_GW = 2,
    }

    private float[] fInitPos ={ 0f, -180f, -360f };
    public GameObject m_kGrid;
    public GameObject m_kPanelCornucopia;

    /// <summary>
    /// The flag is read when the component is created, so Update redraws only after the data
    /// changes later, not for a value that was already there when the panel opened.
    /// </summary>
    private int m_nSGuildActivityFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildActivity);

    void Start()
    {
        Singleton<SYSGuild>.Instance().OnReqGuildActivity();
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnJoin).onClick += JoinActivity;
    }

    void Update()
    {
        int nCurSGuildActivityFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildActivity);
        if (nCurSGuildActivityFlag != m_nSGuildActivityFlag)
        {
            InitUI();
            m_nSGuildActivityFlag = nCurSGuildActivityFlag;
        }
    }

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Activity);
    }
    
    void InitUI()
    {
        SYSActivityYellowBattle kYellowBattle = null;
        // Stops at the first yellow-battle activity that is open; if none is open, kYellowBattle
        // stays null and is still passed to the item.
        foreach (var item in CSVActivity.Instance().m_kItems)
        {
            CSVActivity.Item activity = item.Value;
            SYSAcivityBase kBase = Singleton<SYSActivitySystem>.Instance().GetAcivity(activity.id);
            if (kBase == null)
            {
                continue;
            }

            if (activity.nType == (int)EActivityType.EAT_YellowBattle)
            {
                 if (kBase.IsOpen())
                 {
                     kYellowBattle = Singleton<SYSActivitySystem>.Instance().GetAcivity(activity.id) as SYSActivityYellowBattle;
                     break;
                 }
            }
        }

        SCGuildActivityInfo kInfo = Singleton<SYSGuild>.Instance().GetGuildActivity();
        // With no activity info yet, the labels keep their previous text until the flag changes
        // again.
        if (kInfo == null)
        {
            return;
        }

        m_kLabJoinNum.text = ConstString.UI_GuildJoinNum + ": " + kInfo.jubaopen_member_count;

        m_kActivityItem[(int)EGuildActivityType.EGAT_Yellow].GetComponent<UIGuildYellowBattleItem>().SetData(kYellowBattle, (int)kInfo.huangjin_member_count);
    }

    void JoinActivity(GameObject kGo)
    {
        m_kPanelCornucopia.SetActive(true);
    }
}
