/*
 * Shows the detail panel for one contested building in a guild or global war. It displays the
 * owner, the defender count, the point value, a red-versus-blue conquest bar with a countdown, and
 * a scrolling list of fighting pairs and idle players. All data comes from the
 * SYSGuildAndGlobleInterface singleton, always for building -1. Update rebuilds the text and the
 * list only when the interface's battle dirty counter changes, but it recomputes the conquest bar
 * every frame. OnOpen refreshes before the enter clip plays, and OnEnable uses the current city ID
 * to pick which of the m_kNames objects is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  描述：公会战据点战斗队伍详情;
/// </summary>
public class UIGuildWarDetail : MonoBehaviour
{
    #region properties
    public GameObject m_kBtnQuit;
    public UISprite m_kSlideBar;
    public UILabel m_kGuildNameR;
    public UILabel m_kGuildNameB;
    public UILabel m_kLeftTime;
    public UILabel m_kDefenceTroopCount;
    public UILabel m_kBelong;
    public UILabel m_kPoint;
    public GameObject[] m_kNames;
    public UT_UIDragPanel m_kDragPanel;
    public Animation m_kPanelAnimation;

    private UIPanelSwitch m_kPanelSwitch;
    /// <summary>
    /// Holds the names of the first two clips on m_kPanelAnimation. Index 0 plays on open and index
    /// 1 on close; if there are fewer clips, the spare entries stay null.
    /// </summary>
    private string[] m_kEnterAni = new string[2];
    /// <summary>
    /// Last battle dirty value seen. Starting at -1 makes the first Update refresh, unless the
    /// counter itself reads -1.
    /// </summary>
    private int m_iDirty = -1;
    /// <summary>
    /// Indexed by city ID 1 to 12. Each value is a 1-based position in m_kNames, so OnEnable
    /// subtracts 1: city 3 maps to 4 and shows m_kNames[3].
    /// </summary>
    private int[] m_nName = new int[13];

    #endregion

    private void InitNameMap()
    {
        m_nName[1] = 1;
        m_nName[2] = 2;
        m_nName[3] = 4;
        m_nName[4] = 3;
        m_nName[5] = 3;
        m_nName[6] = 5;
        m_nName[7] = 5;
        m_nName[8] = 3;
        m_nName[9] = 3;
        m_nName[10] = 4;
        m_nName[11] = 2;
        m_nName[12] = 1;
    }

    #region system

    void Awake()
    {
        InitNameMap();
        m_kPanelSwitch = GetComponent<UIPanelSwitch>();
        int iCount = 0;
        // Iteration follows the Animation component's own clip order, and the break stops at two
        // so the array is never overrun.
        foreach (AnimationState kState in m_kPanelAnimation)
        {
            m_kEnterAni[iCount++] = kState.name;
            if (iCount == m_kEnterAni.Length)
            {
                break;
            }
        }
    }

    void Start()
    {
        m_kGuildNameR.text = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameRed();
        m_kGuildNameB.text = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameBlue();

        UIEventListener.Get(m_kBtnQuit).onClick += OnQuit;
    }

    void Update()
    {
        if (m_iDirty !=
            Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleDirty())
        {
            m_iDirty =
                Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleDirty();
            _refreshUI();
        }

        // Runs every frame, unlike the dirty-gated refresh, because conquest progress moves with
        // time.
        T_SYSBuildingData kData = Singleton<SYSGuildAndGlobleInterface>.Instance()
            .GetBuildingData(-1);
        if (kData != null && kData.m_iState == 2)
        {
            // Remaining share minus elapsed progress. With 0.6 left, a conquest that began 10 s
            // ago and a speed of 0.02 per second, this gives 0.6 - 0.2 = 0.4.
            float fPercent = kData.m_fConquereLeftPercent -
                (Time.time - kData.m_fConquereTime) * kData.m_fConquerePercentSpeed;
            // Seconds left come from the unclamped share, so 0.4 / 0.02 = 20. A negative share
            // gives a negative time, which is clamped to 0 further down.
            int iTime = (int)(fPercent / kData.m_fConquerePercentSpeed);
            if (fPercent < 0f)
            {
                fPercent = 0f;
            }
            // The bar is drawn from red's side, so when red is not the owner the share is flipped
            // and 0.4 becomes 0.6.
            if (kData.m_iOwnerID != kData.m_iIDRed)
            {
                fPercent = 1f - fPercent;
            }
            m_kSlideBar.fillAmount = fPercent;
            // A speed of zero means there is no running countdown, so the time label is hidden.
            if (kData.m_fConquerePercentSpeed != 0f)
            {
                if (iTime < 0)
                {
                    iTime = 0;
                }

                m_kLeftTime.text = string.Format(ConstString.UI_ConquereTime, iTime);
                m_kLeftTime.gameObject.SetActive(true);
            }
            else
            {
                m_kLeftTime.gameObject.SetActive(false);
            }
        }
        else
        {
            if (kData != null)
            {
                // Outside state 2 the bar is full for a red owner and empty otherwise.
                m_kSlideBar.fillAmount = kData.m_iOwnerID != kData.m_iIDRed ? 0f : 1f;
            }
            m_kLeftTime.gameObject.SetActive(false);
        }
    }

    void _refreshUI()
    {
        T_SYSBuildingData kData =
            Singleton<SYSGuildAndGlobleInterface>.Instance().GetBuildingData(-1);
        if (kData == null)
        {
            return;
        }

        // Only a blue owner shows the blue player count. Any other owner, including one that
        // matches neither side, shows the red count.
        if (kData.m_iOwnerID == kData.m_iIDBlue)
        {
            m_kDefenceTroopCount.text =
                ConstString.UI_GuildWar_DefenceCount + kData.m_iGuildPlayerCountBlue.ToString();
        }
        else
        {
            m_kDefenceTroopCount.text =
                ConstString.UI_GuildWar_DefenceCount + kData.m_iGuildPlayerCountRed.ToString();
        }

        int iScore = 0;
        if (Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle)
        {
            CSVGuildWarBuildings.Item kItem = CSVGuildWarBuildings.Instance().GetItem((int) kData.m_iID);
            if (kItem != null)
            {
                iScore = kItem.nScore;
            }
        }
        else
        {
            CSVGlobalWarBuildings.Item kItem = CSVGlobalWarBuildings.Instance().GetItem((int) kData.m_iID);
            if (kItem != null)
            {
                iScore = kItem.nScore;
            }
        }

        // A score of 0, which is also the result when no table row exists, leaves the previous
        // point text in place.
        if (iScore != 0)
        {
            m_kPoint.text = ConstString.UI_GuildWar_BuildingPoint + iScore;
        }

        if (kData.m_iOwnerID == kData.m_iIDRed)
        {
            m_kBelong.text = ConstString.UI_GuildWar_BelongTo + m_kGuildNameR.text;
        }
        else
        {
            m_kBelong.text = ConstString.UI_GuildWar_BelongTo + m_kGuildNameB.text;
        }

        if (kData.all_players != null)
        {
            List<object> kList = new List<object>();
            // Players are keyed by ID. A repeated ID is logged and skipped, so the first node
            // wins.
            Dictionary<uint, T_BuildingPlayerNode> kDic = new Dictionary<uint, T_BuildingPlayerNode>();
            foreach (T_BuildingPlayerNode node in kData.all_players)
            {
                if (kDic.ContainsKey(node.player_id))
                {
                    Debug.LogError("The Same Key BuildingPlayerNode " + node.player_id);
                    continue;
                }
                kDic.Add(node.player_id, node);
            }
            if (kData.battle_pairs != null)
            {
                // Each pair puts player A in the red slot and player B in the blue slot, whatever
                // their guilds. Both are removed from the dictionary so they are not listed again
                // as idle, and an ID that is not found leaves its slot empty.
                foreach (T_BuildingBattlePairNode node in kData.battle_pairs)
                {
                    T_BuildingPlayerNode kPlayerNodeRed = null;
                    T_BuildingPlayerNode kPlayerNodeBlue = null;
                    UIGuildWarriorPair.UIData kPairData = new UIGuildWarriorPair.UIData();
                    if (kDic.TryGetValue(node.player_id_A, out kPlayerNodeRed))
                    {
                        kPairData.red = kPlayerNodeRed;
                        kDic.Remove(node.player_id_A);
                    }
                    if (kDic.TryGetValue(node.player_id_B, out kPlayerNodeBlue))
                    {
                        kPairData.blue = kPlayerNodeBlue;
                        kDic.Remove(node.player_id_B);
                    }
                    kPairData.winner_id = node.winner_id;
                    kPairData.battle = node.battle_id;
                    kList.Add(kPairData);
                }
            }
            // Players left outside any pair get a row of their own after all the pairs. They go on
            // the red side if their guild is red and on the blue side otherwise.
            foreach (T_BuildingPlayerNode node in kDic.Values)
            {
                UIGuildWarriorPair.UIData kPairData = new UIGuildWarriorPair.UIData();
                if (node.guild_id == kData.m_iIDRed)
                {
                    kPairData.red = node;
                }
                else
                {
                    kPairData.blue = node;
                }
                kList.Add(kPairData);
            }

            m_kDragPanel.SetData(kList, false);
        }
        else
        {
            m_kDragPanel.SetData(null, false);
        }
    }

    void OnEnable()
    {
        foreach (GameObject kGo in m_kNames) {
            kGo.SetActive(false);
        }

        // Hides every name object, then shows the one mapped from the current city ID through
        // m_nName.
        m_kNames[(m_nName[Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID] - 1)].SetActive(true);
    }

    void OnQuit(GameObject go)
    {
        // Switches the interface back to the normal view; this handler does not close the panel
        // itself.
        Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_Normal;
    }

    void OnClose()
    {
        StartCoroutine(close());
    }

    IEnumerator close()
    {
        // Plays the second clip and disables the collider; nothing in this coroutine turns the
        // collider back on.
        m_kPanelAnimation.Play(m_kEnterAni[1]);
        m_kPanelSwitch.SetCollider(false);

        while (m_kPanelAnimation.isPlaying)
        {
        	yield return null;
        }
    }

    void OnOpen()
    {
        StartCoroutine(enter());
    }

    IEnumerator enter()
    {
        // Fills the panel before the enter clip plays, so it does not animate in with stale data.
        _refreshUI();

        m_kPanelAnimation.Play(m_kEnterAni[0]);
        m_kPanelSwitch.SetCollider(false);

        // The collider stays off, blocking input, until the clip finishes; it is then re-enabled.
        while (m_kPanelAnimation.isPlaying)
        {
            yield return null;
        }

        m_kPanelSwitch.SetCollider(true);
    }

    // called by animation
    void DisableColldier()
    {
        m_kPanelSwitch.SetCollider(false);
    }

    // called by animation
    void EnableColldier()
    {
        m_kPanelSwitch.SetCollider(true);
    }
    #endregion
}
