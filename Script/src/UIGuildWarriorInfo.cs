/*
 * Fills one warrior card: avatar icon, name, rank title, server name, fighting-power tier sprites,
 * tiredness tint and a fighting effect. SetData stores the values the detail button later passes
 * to m_kDetailPanel, then updates each widget. The avatar icon is created on first use and reused.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol; 

public class UIGuildWarriorInfo : MonoBehaviour
{
	public UITexture m_kHead;
	public UILabel m_kName;
	public UILabel m_kOfficalRank;
    public UILabel m_kServerName;

	public UISprite m_kNum;
	public UISprite m_kLevel;
	public GameObject m_kBtnDetail;
    public UITexture m_kTexTired;
	public GameObject m_kGOFX;

	public UIPlayerFightDetail m_kDetailPanel;

	int m_iID;
    int m_iTired;
	string m_strName;
    int zhanli;
    int avatar;
    sanguoprotocol.SelfAvatar m_kAvatarInfo;

    UIPlayerAvatarIcon m_kHeadIcon;

    /// <summary>
    /// Three tiredness tints, built from 0–255 components divided by 255.
    /// </summary>
    private Color[] tiredColor = new Color[] { new Color(250 / 255.0f, 202 / 255.0f, 60 / 255.0f), 
                                                       new Color(235 / 255.0f, 118 / 255.0f, 16 / 255.0f), 
                                                       new Color(223 / 255.0f, 52 / 255.0f, 2 / 255.0f) };

    void Start()
    {
        UIEventListener.Get(m_kBtnDetail).onClick += new UIEventListener.VoidDelegate(OnBtnDetail);
    }

    void OnBtnDetail(GameObject go)
    {
        m_kDetailPanel.Fill(m_iID,m_strName, zhanli, avatar, m_kAvatarInfo);
        m_kDetailPanel.gameObject.SetActive(true);
    }

    public void SetData(bool bRed, uint id, uint serverid, uint avatar, string name, uint rank, uint zhanli, uint tired, sanguoprotocol.SelfAvatar avatarInfo = null)
    {
        m_strName = name;
        this.avatar = (int)avatar;
        this.zhanli = (int)zhanli;
        m_kAvatarInfo = avatarInfo;
        // The server name shows only for a nonzero server ID and is coloured by side.
        if(serverid != 0)   
        {
            m_kServerName.text = SYSServerSystem.Instance().GetServerNameByID((int)serverid);
            m_kServerName.color = bRed ? CustomColor.Red : CustomColor.Blue;
        }
        m_kServerName.gameObject.SetActive(serverid != 0);
        
        m_iID = (int)id;
        m_iTired = (int)tired;
        m_kName.text = name;
		
		// Outside guild battle the guild post name is replaced: rank 1 becomes the captain text
		// and any other rank an empty title. Ranks 1 and 2 then get their own colour tags.
		string strGuildRank = Singleton<SYSGuild>.Instance().GetPostName((int)rank);
		if(!Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle) {
			if(rank == 1) {
				strGuildRank = ConstString.UI_TeamBattle_Captain;
			} else {
			    strGuildRank = string.Empty;	
			}
		}

        if (rank == 1)
        {
            strGuildRank = "[FFD633]" + strGuildRank + "[-]";
        }
        else if (rank == 2)
        {
            strGuildRank = "[FF3333]" + strGuildRank + "[-]";
        }
        
		m_kOfficalRank.text = strGuildRank;

        int zhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel((int)zhanli);
        // Level 0 from GetZhanliLevel is shown as level 1, so the sprite lookups always get a
        // level of at least 1.
        if (zhanliLevel == 0)
        {
            zhanliLevel = 1;
        }
        m_kLevel.spriteName = SYSInfoSystem.Instance().GetTileSprText(zhanliLevel);
        m_kNum.spriteName = SYSInfoSystem.Instance().GetTileLevelSprText(zhanliLevel);
        ShowPlayerAvatarIcon();

        // The tired icon hides at 0; 1–3 use the first tint, 4–6 the second, 7 and above the
        // third, e.g. tired 5 gives tiredColor[1].
        m_kTexTired.gameObject.SetActive(tired != 0);
        if (tired < 4)
        {
            m_kTexTired.color = tiredColor[0];
        }
        else if (tired < 7)
        {
            m_kTexTired.color = tiredColor[1];
        }
        else
        {
            m_kTexTired.color = tiredColor[2];
        }

		// The effect is on only while the warrior's battle state is STATE_FIGHTING; a warrior with
		// no battle data hides it.
		if(null != m_kGOFX) {
			T_BattleWarriorData kData = Singleton<SYSGuildBattleSystem>.Instance().GetWarriorData((int)id);
			if(kData != null && kData.m_iState == (int)player_state.STATE_FIGHTING) {
				if(!m_kGOFX.activeSelf) {
				    m_kGOFX.SetActive(true);
				}
			} else {
				m_kGOFX.SetActive(false);
			}
		}
		
    }

    void ShowPlayerAvatarIcon()
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(this.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-54f, 6f, 0f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.66f, 0.66f, 1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        // Invalid avatar info is replaced in m_kAvatarInfo by a default built from the avatar ID,
        // so the detail panel also receives that default.
        if (Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kAvatarInfo) == false)
        {
            m_kAvatarInfo = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(avatar, 1);
        }
        m_kHeadIcon.SetData(m_kAvatarInfo);
    }
}
