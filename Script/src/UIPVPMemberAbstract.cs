/*
 * Draws one team member's card on the battle map: name, avatar, remaining challenges, three
 * defence flags and a protection countdown. Fill looks up the member and that round's challenge
 * record in SYSTeamBattleSystem and caches the numbers in read-only properties. SetPosition puts
 * the card in one of three slots on the left (side 0) or right (side 1) and mirrors the head and
 * flags to match. Update runs every frame from m_nAttackTime: while that time lies ahead it shows
 * the remaining time and grays the avatar, otherwise it clears the label and restores colour.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIPVPMemberAbstract : MonoBehaviour
{
    public UILabel m_kName;
    public UILabel m_kAttack;
    private UIPlayerAvatarIcon m_kHeadIcon;
    public UITexture[] m_kTexFlag;
    public GameObject[] m_kTextCross;
    public GameObject m_kObjHead;
    public List<GameObject> m_kObjFlag = new List<GameObject>();
    public UILabel m_kLabProtectTime;
    /// <summary>
    /// Recomputed in every Update and then applied to the head icon.
    /// </summary>
    private bool bGray = false;

    public int m_nTeamID { get; private set; }
    public int m_nPlayerid { get; private set; }
    public int m_nAvatar { get; private set; }
    public int m_nLevel { get; private set; }
    public int m_nZhanli { get; private set; }
    public int m_nRound { get; private set; }
    public int m_nAttack { get; private set; }
    public int m_nDefence { get; private set; }
    public int m_nLose { get; private set; }
    /// <summary>
    /// Server time from which the member can be attacked again; 0 means no protection is running.
    /// </summary>
    public uint m_nAttackTime { get; private set; }


    void Awake()
    {
        m_nAttackTime = 0;
    }

    void Start()
    {
        
    }

    void Update()
    {
        if ( m_nAttackTime != 0 )
        {
            // The sum is done in long, so a time already passed gives a negative value instead of
            // wrapping around as an unsigned number.
            long time = m_nAttackTime - (long)Singleton<UT_TimeSystem>.Instance().GetServerTime();
            // Only a positive remainder under 356 days of seconds counts; anything else is treated
            // as expired and zeroed, so later frames take the else branch.
            if (time > 0 && time < 356 * UT_TimeSystem.SECOND_OF_DAY )
            {
                if (m_kLabProtectTime != null)
                {
                    m_kLabProtectTime.text = UT_TimeSystem.GetFormatTime(m_nAttackTime - Singleton<UT_TimeSystem>.Instance().GetServerTime());
                }
                bGray = true;
            }
            else
            {
                m_nAttackTime = 0;
                if (m_kLabProtectTime != null)
                {
                    m_kLabProtectTime.text = string.Empty;
                }
                bGray = false;
            }
        }
        else
        {
            if (m_kLabProtectTime != null)
            {
                m_kLabProtectTime.text = string.Empty;
            }
            bGray = false;
        }
        if (m_kHeadIcon != null)
        {
            // Gray state is applied every frame, whether or not it changed.
            Singleton<UIManager>.Instance().SetGray(m_kHeadIcon.gameObject, bGray);
        }
    }

    public void SetPosition(int nSide, int nIndex)
    {
        this.gameObject.transform.localPosition = GetObjPosition(nSide, nIndex);

        // With fewer than three flag objects the card is moved but this method returns before
        // activating it.
        if (m_kObjFlag.Count < 3)
            return;
        switch (nSide)
        {
            case 0:
                // Head and flag offsets mirror in x, e.g. flag 0 sits at x -45 on the left side
                // and x 50 on the right.
                if (m_kObjHead != null)
                {
                    m_kObjHead.transform.localPosition = new Vector3(20, 0, 0);
                    m_kObjFlag[0].transform.localPosition = new Vector3(-45, 60, -1);
                    m_kObjFlag[1].transform.localPosition = new Vector3(-65, 17, -1);
                    m_kObjFlag[2].transform.localPosition = new Vector3(-45, -20, -1);
                }
                break;
            case 1:
                if (m_kObjHead != null)
                {
                    m_kObjHead.transform.localPosition = new Vector3(-20, 0, 0);
                    m_kObjFlag[0].transform.localPosition = new Vector3(50, 60, -1);
                    m_kObjFlag[1].transform.localPosition = new Vector3(65, 17, -1);
                    m_kObjFlag[2].transform.localPosition = new Vector3(50, -20, -1);
                }
                break;
        }
        // A side other than 0 or 1 still activates the card, at the origin GetObjPosition returns
        // for it.
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot table per side: index 1 is the middle slot near the centre (x -175 or 200), indices 0
    /// and 2 are the top and bottom slots at x -360 or 360; any other side or index gives
    /// Vector3.zero.
    /// </summary>
    Vector3 GetObjPosition(int nSide, int nIndex)
    {
        Vector3 tmp = Vector3.zero;
        switch (nSide)
        {
            case 0:
                if (nIndex == 0)
                {
                    tmp = new Vector3(-360, 100, 0);
                }
                else if (nIndex == 1)
                {
                    tmp = new Vector3(-175, 0, 0);
                }
                else if (nIndex == 2)
                {
                    tmp = new Vector3(-360, -125, 0);
                }

                break;
            case 1:
                if (nIndex == 0)
                {
                    tmp = new Vector3(360, 100, 0);
                }
                else if (nIndex == 1)
                {
                    tmp = new Vector3(200, 0, 0);
                }
                else if (nIndex == 2)
                {
                    tmp = new Vector3(360, -125, 0);
                }
                break;
        }
        return tmp;
    }

    public void Fill(int round, int playerid)
    {
        SYSTeamBattleSystem.Member member = Singleton<SYSTeamBattleSystem>.Instance().GetMemberInfo(playerid);
        // An unknown player leaves every field and widget as it was.
        if (member == null)
        {
            return;
        }

        m_nRound = round;
        m_nPlayerid = playerid;
        m_nTeamID = member.teamid;
        m_nLevel = SYSInfoSystem.Instance().GetZhanliLevel(member.zhanli);
        m_nZhanli = member.zhanli;
        m_nAvatar = member.avatar;

        if (m_kName != null)
        {
            // The local player's own name is coloured yellow, everyone else's white.
            if (member.playerid == (int)PlayerData.Instance().GetPlayerID())
            {
                m_kName.color = Color.yellow;
            }
            else
            {
                m_kName.color = Color.white;
            }
            m_kName.text = member.name;
        }
        ShowPlayerAvatarIcon(member);

        SYSTeamBattleSystem.Challenge challenge = Singleton<SYSTeamBattleSystem>.Instance().GetChallenge(round, playerid);
        // Without a challenge record the counters, protection time and flags keep their previous
        // values.
        if (challenge == null)
        {
            return;
        }

        m_nAttack = challenge.attack;
        m_nDefence = challenge.defence;
        m_nLose = challenge.lose;
        m_nAttackTime = challenge.nextCanAttackTime;
        if (m_kAttack != null)
        {
            // Shows 3 minus attacks used, e.g. one attack made shows 2 left.
            this.m_kAttack.text = ConstString.LeftChallenge + (3 - m_nAttack).ToString();
        }
        // Three passes over the three flags: the first m_nLose are crossed and grey, the rest up
        // to m_nDefence are plain WarFlag_2, the remainder WarFlag_1; e.g. lose 1 and defence 2
        // gives crossed, plain, then WarFlag_1. m_nLose must not exceed 3, since the first loop
        // indexes the arrays directly.
        if (m_kTexFlag != null && m_kTextCross != null && m_kTextCross.Length == 3 && m_kTexFlag.Length == 3)
        {

            int i = 0;
            for (; i < m_nLose; ++i)
            {
                m_kTextCross[i].SetActive(true);
                RenderUtility.LoadUITexture(m_kTexFlag[i], "UI/CupTeam/WarFlag_2_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED , "Common/Bg/Transparent");
                m_kTexFlag[i].color = Color.grey;
            }
            for (; i < m_nDefence; ++i)
            {
                m_kTextCross[i].SetActive(false);
                RenderUtility.LoadUITexture(m_kTexFlag[i], "UI/CupTeam/WarFlag_2_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexFlag[i].color = Color.white;
            }
            for (; i < 3; ++i)
            {
                m_kTextCross[i].SetActive(false);
                RenderUtility.LoadUITexture(m_kTexFlag[i], "UI/CupTeam/WarFlag_1_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexFlag[i].color = Color.white;
            }
        }
    }

    void ShowPlayerAvatarIcon(SYSTeamBattleSystem.Member member)
    {
        // The avatar is created once under m_kObjHead, raised 15 and scaled 0.9; later calls only
        // swap its data.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kObjHead);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0, 15, 0);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        m_kHeadIcon.SetData(member.avatarInfo);
    }

}
