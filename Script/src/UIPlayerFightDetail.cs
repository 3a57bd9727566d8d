/*
 * Popup with details of a player in a guild city battle. Fill sets the name, the power text, a
 * title for the player's power level and the avatar. It then shows the player's warrior portraits
 * from the guild interface's cached PlayerInfo. If that player is not cached yet, m_bLoading makes
 * Update poll each frame until the entry appears. The kick button's visibility is decided on
 * enable. Kicking asks for confirmation, sends the kick plus a refresh request for the city, and
 * closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIPlayerFightDetail : MonoBehaviour {

    public UILabel m_kName;
    public UILabel m_kLevel;
    public UILabel m_kZhanli;
    public UITexture m_kHead;
    UIPlayerAvatarIcon m_kHeadIcon = null;
    public GameObject m_kClose;
    public GameObject[] m_kWarriors;

    public GameObject m_kKick;

    /// <summary>
    /// Set by Fill. OnEnable and OnKick compare it with the local player's id.
    /// </summary>
    public int m_nPlayerID { get; private set; }

    bool m_bLoading = false;

    List<UIPortraitById> m_kPortraits = new List<UIPortraitById>();

    void Start()
    {
        UIEventListener.Get(m_kClose).onClick += OnCloseClick;
        UIEventListener.Get(m_kKick).onClick += OnKick;
    }

    void OnEnable()
    {
        // The kick button shows only when GetTitleID is nonzero, the EVT_None stage flag is 1, the
        // city id is neither 1 nor 12, and the shown player is not the local one. Every other case
        // hides it. Because this runs on enable, a Fill made after activation is checked against
        // the previous m_nPlayerID.
        if (Singleton<SYSGuildAndGlobleInterface>.Instance().GetTitleID() != 0 && Singleton<SYSGuildAndGlobleInterface>.Instance().GetStageFlag(EBattleSytem.EVT_None) == 1)
        {
            if (Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID != 1 && Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID != 12)
            {
                if (PlayerData.Instance().GetPlayerID() != m_nPlayerID)
                {
                    m_kKick.SetActive(true);
                }
                else
                {
                    m_kKick.SetActive(false);
                }
            }
            else
            {
                m_kKick.SetActive(false);
            }
        }
        else
        {
            m_kKick.SetActive(false);
        }
    }

	void Update ()
    {
		if (m_bLoading)
        {
            // Polls the cache while Fill found no entry. Loading stops as soon as the player is
            // found.
            PlayerInfo player = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPlayer(m_nPlayerID);
            if (player != null)
            {
                RefreshHeads(player.csvids);
                m_bLoading = false;
            }
        }
    }

    void OnCloseClick(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void KickPlayer()
    {
        // Sends the kick for this player in the current city, then requests that city's war act
        // data again, then closes the popup.
        Singleton<SYSGuildAndGlobleInterface>.Instance().ReqBattleWarActKick((uint)m_nPlayerID, (uint)Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID);

        Singleton<SYSGuildAndGlobleInterface>.Instance().ReqGuildWarAct(Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID);

        gameObject.SetActive(false);
    }

    void OnKick(GameObject go)
    {
        // Repeats the OnEnable rule, so the local player is never asked about kicking themselves.
        if (PlayerData.Instance().GetPlayerID() == m_nPlayerID)
        {
            return;
        }

        Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_GuildWar_MoveToHome, m_kName.text), KickPlayer);
    }

	void RefreshHeads(List<int> csvids)
    {
        if (csvids != null)
        {
            // Portraits are created once, one for each m_kWarriors slot, and reused on later
            // calls.
            if (m_kPortraits.Count == 0)
            {
                //create protraits
                for (int i = 0; i < m_kWarriors.Length; ++i)
                {
                    var port = UICardFactory.GetUIPortraitById();
                    m_kPortraits.Add(port);
                    UIManager.AddChild(m_kWarriors[i], port.gameObject);
                }
            }

            //set default
            foreach (var p in m_kPortraits)
            {
                p.gameObject.SetActive(false);
            }

            //set heros
            for (int i = 0; i < m_kWarriors.Length && i < csvids.Count; ++i)
            {
                m_kPortraits[i].SetId(csvids[i]);
                m_kPortraits[i].gameObject.SetActive(true);
            }
        }
	}

    public void Fill(int pid, string name, int zhanli, int avatar,SelfAvatar avatarInfo = null)
    {
        m_nPlayerID = pid;
        m_kName.text = name;
        m_kZhanli.text = ConstString.UI_CharInfContent3 + zhanli.ToString();
        string title = string.Empty;
        // Power is mapped to a level through SYSInfoSystem and the level to a CSV row. If no row
        // exists, the title is empty and the label shows only its prefix.
        CSVZhanliLevel.Item item = CSVZhanliLevel.Instance().GetItem(SYSInfoSystem.Instance().GetZhanliLevel(zhanli));
        if (item != null)
        {
            title = item.strTitle;
        }

        m_kLevel.text = ConstString.UI_Arena_Adv_BattalLevel_Title + title;

        ShowPlayerAvatarIcon(avatar, avatarInfo);

        PlayerInfo player = Singleton<SYSGuildAndGlobleInterface>.Instance().GetPlayer(pid);
        if (player != null)
        {
            RefreshHeads(player.csvids);
            m_bLoading = false;
        }
        else
        {
            m_bLoading = true;
        }
    }

    void ShowPlayerAvatarIcon(int nAvatar, SelfAvatar avatarInfo)
    {
        if (m_kHeadIcon == null)
        {
            // The avatar icon is created once under the head texture's parent at a fixed offset,
            // then reused across Fill calls.
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kHead.gameObject.transform.parent.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(9.0f, -3.0f, -1.0f);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        SelfAvatar avatar_info = new SelfAvatar();
        // A SelfAvatar that ValidSelfAvatar rejects is replaced by a default avatar built from
        // nAvatar.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(avatarInfo))
        {
            avatar_info = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(nAvatar, 1);
        }
        else
        {
            avatar_info = avatarInfo;
        }

        m_kHeadIcon.SetData(avatar_info);
    }
}
