/*
 * Detail panel for one member: name, combat power, level title, avatar, warrior portraits and one
 * action button. Fill reads all of it from SYSTeamBattleSystem and shows a button only when the
 * shown round is the current one: Config on the player's own entry when formation editing is
 * allowed, otherwise Fight when the relation value is 2 and fighting is allowed. Update re-runs
 * Fill whenever the Member data version changes. The Fight click checks the protection time before
 * sending a challenge, and Config opens the formation scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPVPMemberInfo : MonoBehaviour
{
    public UILabel m_kName;
    public UILabel m_kLevel;
    public UILabel m_kZhanli;
    public UITexture m_kHead;
    private UIPlayerAvatarIcon m_kHeadIcon;
    public GameObject m_kFight;
    public GameObject m_kDisable;
    public GameObject m_kEnabel;
    public GameObject m_kConfig;
    public GameObject[] m_kWarriors;

    UIPVPMemberAbstract m_MemberAbstrat;
    private int m_nVersion = -1;
    private List<UIPortraitById> m_kPortraits = new List<UIPortraitById>();

    public int m_nRound{get;private set;}
    public int m_nTeamID {get;private set;}
    public int m_nPlayerID { get; private set; }

    void Awake()
    {
        // Taken at wake so Update redraws only on later version changes.
        m_nVersion = GetDataVersion();
    }

    void Start()
    {
        UIEventListener.Get(m_kFight).onClick += OnFightClick;
        UIEventListener.Get(m_kConfig).onClick += OnConfigClick;
    }

    void Update()
    {
        if (m_nVersion != GetDataVersion())
        {
            m_nVersion = GetDataVersion();
            Refresh();
        }
    }

    void Refresh()
    {
        // Note the argument order here is player id first, then round.
        Fill(m_nPlayerID, m_nRound);
    }

    void OnFightClick(GameObject go)
    {
        SYSTeamBattleSystem.Challenge challenge = Singleton<SYSTeamBattleSystem>.Instance().GetChallenge(m_nRound, m_nPlayerID);
        if (challenge == null)
        {
            return;
        }
        uint nextAttackTime = challenge.nextCanAttackTime;
        // Only a server time strictly past the protection end sends a challenge; e.g. end 1000 and
        // now 1000 gives 0 and shows the protection notice.
        if ((long)Singleton<UT_TimeSystem>.Instance().GetServerTime() - nextAttackTime > 0)
        {
            // The request carries only the target player id.
            sanguoprotocol.GameEvent kGameEvent = new sanguoprotocol.GameEvent();
            kGameEvent.eventtype = (int)GAME_EVENT_ST.GAME_EVENT_CUP_TEAM_CHALL;
            kGameEvent.intparam = new List<int>();
            kGameEvent.intparam.Add(m_nPlayerID);
            Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_CUP_TEAM_CHALL);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_WorldCup_ProtectTime01);
        }
    }

    void OnConfigClick(GameObject go)
    {
        Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_CupTeam, 0, true, false, true, 0);
    }

    int GetDataVersion()
    {
        return Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.Member);
    }

    public void Fill(int pid, int round)
    {
        m_nPlayerID = pid;
        m_nRound = round;

        SYSTeamBattleSystem.Challenge challenge = Singleton<SYSTeamBattleSystem>.Instance().GetChallenge(round, pid);
        m_nTeamID = Singleton<SYSTeamBattleSystem>.Instance().GetTeamByPID(pid);
        SYSTeamBattleSystem.Member member = Singleton<SYSTeamBattleSystem>.Instance().GetMemberInfo(m_nPlayerID);
        // No null check here, so pid must be a member SYSTeamBattleSystem knows.
        this.m_kName.text = member.name;
        this.m_kZhanli.text = ConstString.UI_CharInfContent3 + member.zhanli.ToString();
        string levelTitle = string.Empty;
        // A combat power level without a CSVZhanliLevel row leaves the title empty.
        CSVZhanliLevel.Item item = CSVZhanliLevel.Instance().GetItem(SYSInfoSystem.Instance().GetZhanliLevel(member.zhanli));
        if (item != null)
        {
            levelTitle = item.strTitle;
        }
        this.m_kLevel.text = ConstString.UI_Arena_Adv_BattalLevel_Title + levelTitle;
        // Both buttons start hidden; only the current-round checks below reveal one.
        m_kFight.SetActive(false);
        m_kConfig.SetActive(false);
        ShowPlayerAvatarIcon(member);

        List<int> warriors = Singleton<SYSTeamBattleSystem>.Instance().GetMemberWarriors(member.playerid);
        if (warriors != null)
        {
            // One portrait per warrior slot is made on the first call; later fills hide all and
            // show the first min(slots, warriors), e.g. 5 slots and 3 warriors shows portraits 0
            // to 2.
            if (m_kPortraits.Count == 0)
            {
                for (int i = 0; i < this.m_kWarriors.Length; ++i)
                {
                    UIPortraitById kUIPortraitById = UICardFactory.GetUIPortraitById();
                    m_kPortraits.Add(kUIPortraitById);
                    UIManager.AddChild(this.m_kWarriors[i], kUIPortraitById.gameObject);
                }
            }
            foreach (UIPortraitById portait in m_kPortraits)
            {
                portait.gameObject.SetActive(false);
            }
            for (int i = 0; i < this.m_kWarriors.Length && i < warriors.Count; ++i)
            {
                m_kPortraits[i].SetId(warriors[i]);
                m_kPortraits[i].gameObject.SetActive(true);
            }
        }

        // Rounds other than the current one are view-only, so no button is shown.
        if (m_nRound != Singleton<SYSTeamBattleSystem>.Instance().GetRound())
        {
            return;
        }

        int playerid = (int)PlayerData.Instance().GetPlayerID();
        int relation = Singleton<SYSTeamBattleSystem>.Instance().GetTeamAndMemberRelation(m_nTeamID, playerid);
        // The player's own entry takes priority, so it never gets a Fight button.
        if (playerid == m_nPlayerID && Singleton<SYSTeamBattleSystem>.Instance().CanBuzhen())
        {
            m_kConfig.SetActive(true);
        }
        else if (relation == 2 && Singleton<SYSTeamBattleSystem>.Instance().CanFight())
        {
            this.m_kFight.SetActive(true);
            // After fighting this member, the collider is turned off so clicks no longer reach
            // OnFightClick, and the disabled look is shown.
            if (!Singleton<SYSTeamBattleSystem>.Instance().HaveFight(m_nRound, m_nPlayerID))
            {
                this.m_kFight.GetComponent<Collider>().enabled = true;
                this.m_kEnabel.SetActive(true);
                this.m_kDisable.SetActive(false);
            }
            else
            {
                this.m_kFight.GetComponent<Collider>().enabled = false;
                this.m_kEnabel.SetActive(false);
                this.m_kDisable.SetActive(true);
            }
        }
    }

    void ShowPlayerAvatarIcon(SYSTeamBattleSystem.Member member)
    {
        if (m_kHeadIcon == null)
        {
            // The avatar is attached to the parent of m_kHead rather than to the texture itself.
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kHead.gameObject.transform.parent.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(8.5f, -10, -1);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        m_kHeadIcon.SetData(member.avatarInfo);
    }
}
