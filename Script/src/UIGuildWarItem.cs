/*
 * Shows the guild war entry item. Start hides both buttons, requests the war state and fills the
 * title and join-condition labels. Update waits for the guild war state dirty counter to change.
 * It then turns the server stage into an EGuildWarState and calls SetState, which shows or hides
 * the join and enter buttons, sets their text and the state label, and starts or stops a repeating
 * button effect.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

//军团战场
public class UIGuildWarItem : MonoBehaviour
{
    public UILabel m_kLabTitle;
    public UILabel m_kLabState;
    public UILabel m_kLabCondition;

    public GameObject m_kBtnEnterBattle;
    public GameObject m_kBtnJoin;
    public UILabel m_kLabJoin;
    public GameObject m_kFxBtn;

    private Vector3[] m_kVecPos = new Vector3[2] { new Vector3(97, 42, 0), new Vector3(252, 42, 0) };

    /// <summary>
    /// Snapshot of the war state counter, taken at construction. The buttons stay hidden until the
    /// counter changes.
    /// </summary>
    private int m_nGuildWarStateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildWarState);

    void Update()
    {
        int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildWarState);
        if (m_nGuildWarStateFlag != flag)
        {
            EGuildWarState eState;
            SCNotifyGuildWarStage guildwarstate = Singleton<SYSGuildBattleSystem>.Instance().GetGuildWarStage();
            int nround = 0;
            // Missing stage data, or in_guild_war equal to 0, is shown as peace with round 0.
            if (guildwarstate == null || guildwarstate.season_info == null)
            {
                eState = EGuildWarState.ES_Peace;
            }
            else
            {
                if (guildwarstate.season_info.in_guild_war == 0)
                {
                    eState = EGuildWarState.ES_Peace;
                }
                else
                {
                    // stage_idx is cast directly to the enum, so server stage numbers must line up
                    // with EGuildWarState values.
                    eState = (EGuildWarState)guildwarstate.season_info.stage_idx;
                    nround = (int)guildwarstate.season_info.round_idx;
                }
                
            }

            SetState(eState, nround);
            

            m_nGuildWarStateFlag = flag;
        }
    }

    void ShowFx()
    {
        // Toggling the effect off and on restarts it from the beginning.
        m_kFxBtn.SetActive(false);
        m_kFxBtn.SetActive(true);
    }

    void Start()
    {
        UIEventListener.Get(m_kBtnJoin).onClick += OnJoin;
        UIEventListener.Get(m_kBtnEnterBattle).onClick += this.OnEnterBattle;

        m_kBtnEnterBattle.SetActive(false);
        m_kBtnJoin.SetActive(false);
        Singleton<SYSGuildBattleSystem>.Instance().OnReqGuildWarState();
        string szText = string.Empty;
        // The date text is built from the server's time, not the device clock.
        Singleton<SYSGuildBattleSystem>.Instance().GetTextInfo(EGWTextType.EGWTT_Title, UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime()), 0, out szText);




        m_kLabTitle.text = string.Format(ConstString.UI_GuildWar_Title, szText);


        // The condition label reads row 0 of the guild war table.
        CSVGuildWar.Item item = CSVGuildWar.Instance().GetItem(0);
        if (item == null)
        {
            return;
        }

        m_kLabCondition.text = string.Format(ConstString.UI_GuildWar_JoinContidition, item.nMinlevel, item.nMincount);
    }
    void SetState(EGuildWarState eState, int nRound)
    {
        string szState = "";
        switch (eState)
        {
            case EGuildWarState.ES_Bid:
                {
                    m_kLabJoin.text = ConstString.UI_GuildWar_ConfirmBtn;
                    szState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State04);
                    // While bidding, the join button appears only if the guild meets the
                    // CheckCondition thresholds. Without base info, the buttons are left as they
                    // were.
                    SCGuildBaseInfo baseinfo = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();

                    if (baseinfo != null && baseinfo.guild_info != null)
                    {
                        m_kBtnJoin.SetActive(CheckCondition((int)baseinfo.guild_info.level, (int)baseinfo.guild_info.mem_count));
                        m_kBtnEnterBattle.SetActive(false);
                        CancelInvoke("ShowFx");
                    }
                }
                break;
            case EGuildWarState.ES_Deploy:
                {
                    m_kLabJoin.text = ConstString.UI_GuildWar_ConfirmBtn01;
                    szState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State01);
                    m_kBtnJoin.SetActive(true);
                    m_kBtnEnterBattle.SetActive(true);
                    // The effect replays every 4 seconds, starting 2 seconds after the state is
                    // set.
                    InvokeRepeating("ShowFx", 2, 4);
                }
                break;
            case EGuildWarState.ES_Battle:
                {
                    m_kLabJoin.text = ConstString.UI_GuildWar_ConfirmBtn01;
                    szState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State02);
                    m_kBtnJoin.SetActive(true);
                    m_kBtnEnterBattle.SetActive(true);
                    InvokeRepeating("ShowFx", 2, 4);
                }
                break;
            case EGuildWarState.ES_Idle:
                {
                    m_kLabJoin.text = ConstString.UI_GuildWar_ConfirmBtn;
                    
                    // In the idle stage, the buttons and effect stay on only once a round has been
                    // played, when nRound is above 0.
                    if (nRound > 0)
                    {
                        m_kBtnJoin.SetActive(true);
                        m_kBtnEnterBattle.SetActive(true);
                        InvokeRepeating("ShowFx", 2, 4);
                    }
                    else
                    {
                        m_kBtnJoin.SetActive(false);
                        m_kBtnEnterBattle.SetActive(false);
                        CancelInvoke("ShowFx");
                    }

                    szState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State03);
                }
                break;
            // Peace also hides the effect object itself, not only the repeating call.
            case EGuildWarState.ES_Peace:
                {
                    m_kBtnJoin.SetActive(false);
                    m_kBtnEnterBattle.SetActive(false);
                    m_kFxBtn.SetActive(false);
                    CancelInvoke("ShowFx");

                    szState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_Notice01);
                }
                break;
        }

        m_kLabState.text = szState;
    }

    void SetBtnPosition()
    {
        List<GameObject> kBtnList = new List<GameObject>();
        kBtnList.Add(m_kBtnJoin);
        kBtnList.Add(m_kBtnEnterBattle);

        for (int i = 0; i < kBtnList.Count; i++)
        {
            if (kBtnList[i].activeSelf == true)
            {

            }
        }
    }

    //Join
    void OnJoin(GameObject kGo)
    {
        // Each sub-panel opens one unit closer on z than where UIManager places it. A null result
        // is ignored.
        GameObject kNewObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_War_Join, 0, 0);
        if (kNewObj == null)
        {
            return;
        }
        kNewObj.transform.localPosition += new Vector3(0, 0, -1);        
    }

    //EnterBattle
    void OnEnterBattle(GameObject kGo)
    {
        GameObject kNewObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_War_Compition, 0, 0);
        if (kNewObj == null)
        {
            return;
        }

        kNewObj.transform.localPosition += new Vector3(0, 0, -1);
        
    }

    //condition check
    bool CheckCondition(int nLevel, int nNum)
    {
        // Thresholds come from row 1 of the guild war table, and a missing row fails the check.
        // Example: minimum level 4 and minimum 15 members. A level 5 guild with 10 members fails
        // on member count.
        CSVGuildWar.Item item = CSVGuildWar.Instance().GetItem(1);
        if (item == null)
        {
            return false;
        }

        int nMinLevel = item.nMinlevel;
        int nMinNum = item.nMincount;

        if (nLevel < nMinLevel || nNum < nMinNum)
        {
            return false;
        }

        return true;
    }
}
