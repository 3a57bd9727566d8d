/*
 * Shows the battle report panel: the same red and blue score header as the battle view, plus a
 * scrolling log of battle feed events. Update polls two separate counters on
 * SYSGuildAndGlobleInterface. The feed counter rebuilds the whole log text, and the battle counter
 * refreshes the header. _GetWarInfoText turns one feed entry into a coloured, timestamped line,
 * choosing the format by event type and by whether a guild or a global battle is running. Closing
 * goes through m_kGuildWar.ShowInfoView rather than hiding the panel directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGuildWarInfo : MonoBehaviour
{
    #region properties
    public GameObject m_kBtnClose;
    public Animation m_kPanelAnimation;
    private UIPanelSwitch m_kPanelSwitch;
    public UIGuildWar m_kGuildWar;
    public UISprite m_kSlideBar;
    public UILabel m_kGuildNameR;
    public UILabel m_kGuildNameB;
    public UIAtlasTypography m_kGuildScoreR;
    public UIAtlasTypography m_kGuildScoreB;
    public UILabel m_kGuildTroopR;
    public UILabel m_kGuildTroopB;

    public UILabel m_kContent;

    /// <summary>
    /// Names of the first two clips on m_kPanelAnimation: index 0 for entering and index 1 for
    /// closing. With fewer clips, the spare entries stay null.
    /// </summary>
    private string[] m_kEnterAni = new string[2];
    /// <summary>
    /// The feed and battle counters are tracked separately, so a new feed entry does not redraw the
    /// header and a score change does not rebuild the log.
    /// </summary>
    private int m_nFeedDirty = -1;
    private int m_nBattleDirty = -1;
    #endregion

    #region system

    void Awake()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnBtnClose;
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
        // Labels start blank until the first dirty check fills them.
        m_kContent.text = string.Empty;
        m_kGuildNameR.text = string.Empty;
        m_kGuildNameB.text = string.Empty;
        m_kGuildTroopR.text = string.Empty;
        m_kGuildTroopB.text = string.Empty;
    }

    void Update()
    {
        if (m_nFeedDirty !=
            Singleton<SYSGuildAndGlobleInterface>.Instance().GetFeedDirty())
        {
            m_nFeedDirty =
                Singleton<SYSGuildAndGlobleInterface>.Instance().GetFeedDirty();
            // The log is rebuilt from every entry each time rather than appended to. A null feed
            // or a null list clears it.
            T_SCBattleFeed kEvent = Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleFeed();
            string sContent = string.Empty;
            if (kEvent != null && kEvent.feeds != null)
            {
                foreach (T_BattleFeed kData in kEvent.feeds)
                {
                    sContent += _GetWarInfoText(kData);
                }
            }
            m_kContent.text = sContent;
        }

        if (m_nBattleDirty !=
            Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleDirty())
        {
            m_nBattleDirty =
                Singleton<SYSGuildAndGlobleInterface>.Instance().GetBattleDirty();

            // Red's share of the combined points as a fraction, so 30 red and 10 blue gives 0.75.
            m_kSlideBar.fillAmount = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointRed() /
            (Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointRed()
                + (float)Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointBlue());
            m_kGuildNameR.text = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameRed();
            m_kGuildNameB.text = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameBlue();

            List<string> kSprites = new List<string>();
            // Digits are collected lowest first and then reversed: 305 becomes D3, D0, D5.
            for (int point = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointRed(); point != 0; point /= 10)
            {
                kSprites.Add("D" + (point % 10));
            }
            kSprites.Reverse();
            m_kGuildScoreR.Show(kSprites, 0f, true);
            // Cleared so the blue digits do not follow the red ones.
            kSprites.Clear();

            for (int point = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPointBlue(); point != 0; point /= 10)
            {
                kSprites.Add("D" + (point % 10));
            }
            kSprites.Reverse();
            m_kGuildScoreB.Show(kSprites, 0f, true);

            // Shows the prefix followed by alive/total for each side, for example 8/20.
            m_kGuildTroopR.text = ConstString.UI_GuildWar_Troops_Count + Singleton<SYSGuildAndGlobleInterface>.Instance().GetAliveCount(EGuildType.EGT_RED).ToString() + "/" +
                Singleton<SYSGuildAndGlobleInterface>.Instance().GetTotalMemberRed();
            m_kGuildTroopB.text = ConstString.UI_GuildWar_Troops_Count + Singleton<SYSGuildAndGlobleInterface>.Instance().GetAliveCount(EGuildType.EGT_BLUE).ToString() +
            "/" + Singleton<SYSGuildAndGlobleInterface>.Instance().GetTotalMemberBlue();

        }
    }

    void OnBtnClose(GameObject go)
    {
        // Hiding is handed to the owning UIGuildWar instead of being done here.
        m_kGuildWar.ShowInfoView(false);
    }

    void OnClose()
    {
        StartCoroutine(close());
    }

    void OnRefreshFeed(GameObject go)
    {
        Singleton<SYSGuildAndGlobleInterface>.Instance().RefreshFeed();
    }

    IEnumerator close()
    {
        // Plays the closing clip with the collider off; this coroutine leaves the collider
        // disabled.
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
        // The collider stays off until the enter clip finishes, so input waits for the animation.
        m_kPanelSwitch.SetCollider(false);

        while (m_kPanelAnimation.isPlaying)
        {
            yield return null;
        }

        m_kPanelSwitch.SetCollider(true);
    }

    /// <summary>
    /// Builds one log line. A null entry, or an op_type matching none of the branches below, yields
    /// an empty string with no timestamp.
    /// </summary>
    string _GetWarInfoText(T_BattleFeed date)
    {
        string sText = string.Empty;
        if (date == null)
        {
            return string.Empty;
        }

        string sGuildNameRed = string.Empty;
        string sGuildNameBlue = string.Empty;
        // NGUI colour tags, each closed by [-]. By default side 1 is coloured red and side 2 blue.
        string sNameRed = "[ff0000]";
        string sNameBlue = "[7a96ff]";

        // When the entry's first guild is not the red guild, the colours swap, so each name keeps
        // its team colour in whichever slot it sits.
        if (Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed() == date.guild_id_1)
        {
            sGuildNameRed = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameRed();
            sGuildNameBlue = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameBlue();
        }
        else
        {
            sGuildNameRed = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameBlue();
            sGuildNameBlue = Singleton<SYSGuildAndGlobleInterface>.Instance().GetNameRed();

            sNameRed = "[7a96ff]";
            sNameBlue = "[ff0000]";
        }

        // For enAttackFlag, the New format is chosen when extra_data_1 is above 0, separately for
        // guild and global battles. The arguments are name_1, name_2, extra_data and extra_data_1,
        // in that order.
        if (date.op_type == (uint)ENUM_Performance_OpType.enAttackFlag)
        {
            string sFormat = string.Empty;
            if (Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle)
            {
                if (date.extra_data_1 > 0u)
                {
                    sFormat = ConstString.UI_GuildWar_Info_New_1;
                }
                else
                {
                    sFormat = ConstString.UI_GuildWar_Info_1;
                }
            }
            else
            {
                if (date.extra_data_1 > 0u)
                {
                    sFormat = ConstString.UI_GlobalWar_Info_New_1;
                }
                else
                {
                    sFormat = ConstString.UI_GlobalWar_Info_1;
                }
            }

            sText = string.Format(sFormat, new object[] { sNameRed + date.name_1 + "[-]", sNameBlue + date.name_2 + "[-]", date.extra_data, date.extra_data_1 });
        }
        else if (date.op_type == (uint)ENUM_Performance_OpType.enAttackYuanJun)
        {
            // For enAttackYuanJun the format is chosen the same way. Here name_2 fills both the
            // second and the third argument, and extra_data_1 fills the fourth.
            string sFormat = string.Empty;
            if (Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle)
            {
                if (date.extra_data_1 > 0u)
                {
                    sFormat = ConstString.UI_GuildWar_Info_New_2;
                }
                else
                {
                    sFormat = ConstString.UI_GuildWar_Info_2;
                }
            }
            else
            {
                if (date.extra_data_1 > 0u)
                {
                    sFormat = ConstString.UI_GlobalWar_Info_New_2;
                }
                else
                {
                    sFormat = ConstString.UI_GlobalWar_Info_2;
                }
            }

            sText = string.Format(sFormat, new object[] { sNameRed + date.name_1 + "[-]", sNameBlue + date.name_2 + "[-]", sNameBlue + date.name_2 + "[-]", date.extra_data_1 });
        }
        else if (date.op_type == (uint)ENUM_Performance_OpType.enBuildingDefend)
        {
            // extra_data is passed to GetCityName, and the name it returns is shown in side 2's
            // colour.
            string sCity = Singleton<SYSGuildAndGlobleInterface>.Instance().GetCityName(date.extra_data);
            string str_2 = date.name_2;
            // In a global battle, an empty name_2 is replaced by the red or blue guild label,
            // chosen by whether guild_id_2 is the red guild.
            if (!Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle && (date.name_2 == string.Empty))
            {
                if (date.guild_id_2 == Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed())
                {
                    str_2 = ConstString.UI_GuildWar_RedGuild;
                }
                else
                {
                    str_2 = ConstString.UI_GuildWar_BlueGuild;
                }
            }

            sText = string.Format(ConstString.UI_GuildWar_Info_3, sNameRed + date.name_1 + "[-]", sNameBlue + str_2 + "[-]", sNameBlue + sCity + "[-]");

        }
        else if (date.op_type == (uint)ENUM_Performance_OpType.enBuildingGiveup)
        {
            // Same substitution for an empty name_2 as in the defend case, using guild_id_2.
            string str_2 = date.name_2;
            if (!Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle && (date.name_2 == string.Empty))
            {
                if (date.guild_id_2 == Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed())
                {
                    str_2 = ConstString.UI_GuildWar_RedGuild;
                }
                else
                {
                    str_2 = ConstString.UI_GuildWar_BlueGuild;
                }
            }

            string sCity = Singleton<SYSGuildAndGlobleInterface>.Instance().GetCityName(date.extra_data);
            sText = string.Format(ConstString.UI_GuildWar_Info_4, sNameBlue + str_2 + "[-]", sNameBlue + sCity + "[-]");
        }
        else if (date.op_type == (uint)ENUM_Performance_OpType.enBuildingKill)
        {
            string sCity = Singleton<SYSGuildAndGlobleInterface>.Instance().GetCityName(date.extra_data);
            // Both the name and the city take side 1's colour.
            sText = string.Format(ConstString.UI_GuildWar_Info_5, sNameRed + date.name_1 + "[-]", sNameRed + sCity + "[-]");
        }
        else if (date.op_type == (uint)ENUM_Performance_OpType.enBuildingVicDes)
        {
            string str_1 = date.name_1;
            // In a global battle, an empty name_1 is replaced by the red or blue guild label,
            // chosen by guild_id_1.
            if (!Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle && (date.name_1 == string.Empty))
            {
                if (date.guild_id_1 == Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed())
                {
                    str_1 = ConstString.UI_GuildWar_RedGuild;
                }
                else
                {
                    str_1 = ConstString.UI_GuildWar_BlueGuild;
                }
            }

            string sCity = Singleton<SYSGuildAndGlobleInterface>.Instance().GetCityName(date.extra_data);
            sText = string.Format(ConstString.UI_GuildWar_Info_6, sNameRed + str_1 + "[-]", sNameRed + sCity + "[-]");
        }

        // Only recognised events receive a time prefix and a trailing newline, so each entry sits
        // on its own line.
        if (sText != string.Empty)
        {
            DateTime kDateTime = UT_TimeSystem.CTimeToDate(date.time);
            // Hours, minutes and seconds are padded to two digits, so 9:05:03 becomes 【09:05:03】.
            string sTime = string.Format("【{0:D2}:{1:D2}:{2:D2}】", kDateTime.Hour, kDateTime.Minute, kDateTime.Second);
            sText = sTime + sText + '\n';
        }

        return sText;
    }

    #endregion
}
