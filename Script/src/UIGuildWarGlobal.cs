/*
 * Drives the score header shown during a guild or global battle: the red and blue names, a
 * score-share bar, digit-sprite scores and alive/total troop counts. Names are set once in Start.
 * Everything else is rebuilt whenever the interface's battle dirty counter changes, which Update
 * polls. One button returns to the normal view; the other asks for confirmation and then leaves
 * the battle for the guild scene or the previous scene. Open and close play the panel's two clips,
 * with the collider off while they play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 描述：公会战据点战斗UI;
/// </summary>
public class UIGuildWarGlobal : MonoBehaviour
{
    #region properties
    public GameObject m_kBtnNormal;
    public GameObject m_kBtnQuit;
    public UISprite m_kSlideBar;
    public UILabel m_kGuildNameR;
    public UILabel m_kGuildNameB;
    public UIAtlasTypography m_kGuildScoreR;
    public UIAtlasTypography m_kGuildScoreB;
    public UILabel m_kGuildTroopR;
    public UILabel m_kGuildTroopB;

    public Animation m_kPanelAnimation;
    private UIPanelSwitch m_kPanelSwitch;
    /// <summary>
    /// Names of the first two clips on m_kPanelAnimation: index 0 for entering and index 1 for
    /// closing.
    /// </summary>
    private string[] m_kEnterAni = new string[2];
    /// <summary>
    /// Last battle dirty value seen. Starting at -1 forces a refresh on the first Update, unless
    /// the counter reads -1.
    /// </summary>
    private int m_nDirty = -1;
    private EChatMsgType m_eWarType = EChatMsgType.CMT_Count;
    #endregion

    #region system
    void Awake()
    {
        m_kPanelSwitch = GetComponent<UIPanelSwitch>();
        int iCount = 0;
        foreach (AnimationState kState in m_kPanelAnimation)
        {
            m_kEnterAni[iCount++] = kState.name;
            if (iCount == m_kEnterAni.Length)
            {
                break;
            }
        }
        m_eWarType = Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle ? EChatMsgType.CMT_Group : EChatMsgType.CMT_Team;
    }

    void Start()
    {
        m_kGuildNameR.text = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameRed();
        m_kGuildNameB.text = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameBlue();

        UIEventListener.Get(m_kBtnNormal).onClick += OnBtnNormal;
        UIEventListener.Get(m_kBtnQuit).onClick += OnBtnQuit;
    }

    void Update()
    {
        if (m_nDirty !=
            Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleDirty())
        {
            m_nDirty =
                Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleDirty();
            _refreshUI();
        }
    }


    void _refreshUI()
    {
        // Red's share of the combined points. The float cast makes the division fractional, so 30
        // red and 10 blue gives 0.75.
        m_kSlideBar.fillAmount = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointRed() /
            (Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointRed()
                + (float)Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointBlue());

        List<string> kSprites = new List<string>();
        // Peels decimal digits from the lowest up, then reverses them. For 305 this yields D5, D0,
        // D3, reversed to D3, D0, D5 for display.
        for (int point = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointRed(); point != 0; point /= 10)
        {
            kSprites.Add("D" + (point % 10));
        }
        kSprites.Reverse();
        m_kGuildScoreR.Show(kSprites, 0f, true);
        // Cleared so the blue digits are not appended after the red ones.
        kSprites.Clear();

        for (int point = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointBlue(); point != 0; point /= 10)
        {
            kSprites.Add("D" + (point % 10));
        }
        kSprites.Reverse();
        m_kGuildScoreB.Show(kSprites, 0f, true);

        // The text is the prefix followed by alive/total, for example 8/20.
        m_kGuildTroopR.text = ConstString.UI_GuildWar_Troops_Count + Singleton<SYSGuildAndGlobleInterface>.Instance().GetAliveCount(EGuildType.EGT_RED).ToString() + "/" +
            Singleton<SYSGuildAndGlobleInterface>.Instance().GetTotalMemberRed();
        m_kGuildTroopB.text = ConstString.UI_GuildWar_Troops_Count + Singleton<SYSGuildAndGlobleInterface>.Instance().GetAliveCount(EGuildType.EGT_BLUE).ToString() +
        "/" + Singleton<SYSGuildAndGlobleInterface>.Instance().GetTotalMemberBlue();
    }

    void OnEnable()
    {

    }

    void OnBtnNormal(GameObject go)
    {
        Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_Normal;
    }

    void OnBtnQuit(GameObject go)
    {
        // Quit runs only when the player confirms; no cancel handler is passed.
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_GuildWar_Quit, Quit, null);
    }

    void Quit()
    {
        // Closes the battle UI and clears the view before leaving. It then enters the guild scene
        // during a guild battle, or reloads the last recorded scene otherwise.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_War_Battle);
        Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_None;
        if (Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle)
        {
            Singleton<SYSGuild>.Instance().EnterGuildScene(true);
        }
        else
        {
            Game.Instance().LoadScene(SYSInfoSystem.Instance().GetLastScene(), false, false, 0);
        }
    }

    void OnClose()
    {
        StartCoroutine(close());
    }

    IEnumerator close()
    {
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
        m_kPanelAnimation.Play(m_kEnterAni[0]);
        // The collider stays off while the enter clip plays and is restored when the clip stops;
        // close does not restore it.
        m_kPanelSwitch.SetCollider(false);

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
