/*
 * Shows one remote player row: the name, the title SYSInfoSystem gives for zhanLevel, and the
 * player's core warrior card with its skill text. Clicking the row hands the stored player id to
 * the parent panel, which sends the detailed-info request. The portrait is created on the first
 * fill and reused on later fills.
 */
using UnityEngine;

public class UIRemotePlayerBaseItem : MonoBehaviour
{

    public UIRemotePlayers m_kPanelBase;
    public UILabel m_kLabPlayerName;
    public UILabel m_kLabZhanliLevel;
    public UILabel m_kLabCardName;
    private UIPortraitById m_kPortrait;

    /// <summary>
    /// Set by each fill and sent by OnClick; 0 until the first fill.
    /// </summary>
    private uint m_uiPlayerID;
    private SYSRemotePlayerSystem.RemotePlayerDetailedInfo m_kPlayerInfo;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        m_kPanelBase.OnReqRemotePlayerDetailedInfo(m_uiPlayerID);
    }

    public void FillRemotePlayerBaseItem(SYSRemotePlayerSystem.RemotePlayer kRemotePlayer)
    {
        m_uiPlayerID = kRemotePlayer.playerid;
        m_kLabPlayerName.text = kRemotePlayer.playername;
        m_kLabZhanliLevel.text = SYSInfoSystem.Instance().GetZhanliLevelTitle(kRemotePlayer.zhanLevel);

        SYSRemotePlayerSystem.RemotePlayerDetailedInfo detailInfo = Singleton<SYSRemotePlayerSystem>.Instance().GetRemotePlayerDetailedInfo(this.m_uiPlayerID);

        // Created once and placed at a fixed local offset, so later fills reuse the same portrait
        // without moving it.
        if (m_kPortrait == null)
        {
            m_kPortrait = UICardFactory.GetUIPortraitById();
            m_kPortrait.transform.parent = this.gameObject.transform;
            m_kPortrait.transform.localScale = new Vector3(1, 1, 1);
            m_kPortrait.transform.localPosition = new Vector3(-200, 0, -5);
        }
        // A card id of 0 means no core warrior: the portrait is hidden and the card label is
        // cleared.
        if(0 == kRemotePlayer.coreWarriorCardId)
        {
            m_kPortrait.gameObject.SetActive(false);
            m_kLabCardName.text = string.Empty;
        }
        else
        {
            Card kCard = null;
            // Uses the player's own card from cached detailed info when one matches by table id;
            // otherwise the portrait is built from the id alone.
            if (null != detailInfo)
            {
                for(int i = 0; i < detailInfo.m_kWarriorCards.Length; ++i)
                {
                    if(null != detailInfo.m_kWarriorCards[i] && detailInfo.m_kWarriorCards[i].GetCsvId() == kRemotePlayer.coreWarriorCardId)
                    {
                        kCard = detailInfo.m_kWarriorCards[i];
                        break;
                    }
                }
            }
            if(kCard != null)
            {
                m_kPortrait.SetCard(kCard);
            }
            else
            {
                m_kPortrait.SetId(kRemotePlayer.coreWarriorCardId);
            }
            m_kPortrait.gameObject.SetActive(true);
            CSVCard.Item card_info = CSVCard.Instance().GetItem(kRemotePlayer.coreWarriorCardId);
            // A card id missing from the table returns here and leaves the card label with its
            // previous text.
            if (card_info == null)
                return;
            m_kLabCardName.text = ConstString.UI_CharInfContent8 + card_info.strName;
            SYSBattleSystem.CSVSkillItem item = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(kRemotePlayer.coreWarriorSkillId);
            if (item != null)
            {
                // English, Thai and Vietnamese clients append the skill's strName; every other
                // language appends strBrife.
                switch (Singleton<SdkInterface>.Instance().Data.Language)
                {
                    case RegionLanguage.English:
                    case RegionLanguage.Thailand:
                    case RegionLanguage.Vietnam:
                        m_kLabCardName.text += "\n" + string.Format(ConstString.FriendTroopSkillDesFormat, ConstString.FriendSkill, item.strName);
                        break;
                    default:
                        m_kLabCardName.text += "\n" + string.Format(ConstString.FriendTroopSkillDesFormat, ConstString.FriendSkill, item.strBrife);
                        break;
                }
            }
        }
     
    }
}
