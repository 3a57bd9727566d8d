/*
 * Fills one arena record row from the TopArenaRecord passed in as Data: result texture, attacker
 * avatar, name, server, zhanli title, score text, elapsed time and an unread prompt. The row's
 * button replays the record's battle data.
 */
using UnityEngine;
using sanguoprotocol;

public class UITopArenaRecordItem : UIDragBaseItem {

    public UITexture m_kTexResult;
    public UITexture m_kTexHead;
    private UIPlayerAvatarIcon m_kHeadIcon;
    public UILabel m_kLabName;
    public UILabel m_kLabServerID;
    public UILabel m_kLabZhanLiLevel;
    public UILabel m_kLabTitleAndScore;
    public UILabel m_kLabTime;

    public GameObject m_kBtn;

    public GameObject m_kPanelRecord;

    private TopArenaRecord m_kData;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_kBtn).onClick += OnBtn;
    }

    void OnBtn(GameObject kGo)
    {
        // Replays a deep clone, so the replay cannot alter the stored record.
        BattleData kBattleData = NetReciever.m_kSerializer.DeepClone(m_kData.kBattleData) as BattleData;
        
        Singleton<SYSBattleSystem>.Instance().WatchRecord(kBattleData, false, null, true);
    }

    // Update is called once per frame
    void Update()
    {
    }

    protected override void RefreshData()
    {
        m_kData = Data as TopArenaRecord;
        // When fromwin is true the lose texture is loaded, and when it is false the win texture.
        if (m_kData.kBattleData.fromwin)
        {
            RenderUtility.LoadUITexture(m_kTexResult, "UI/TopTeam/Bg_Lose_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            RenderUtility.LoadUITexture(m_kTexResult, "UI/TopTeam/Bg_Win_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }

        ShowPlayerAvatarIcon();
		m_kLabName.text = m_kData.kBattleData.attack.pname;
		// The server name comes from the all-region list and falls back to the local region when
		// that lookup returns empty.
		string serverName = SYSInfoSystem.Instance ().GetAllRegionServerName (m_kData.kBattleData.attack.serverid);
		if(serverName==string.Empty){
			serverName = SYSInfoSystem.Instance().GetLocalRegionServerName(m_kData.kBattleData.attack.serverid);
		}
		m_kLabServerID.text = serverName;
		m_kLabZhanLiLevel.text = SYSInfoSystem.Instance().GetZhanliTitle(m_kData.kBattleData.attack.zhanli);
        // Positive scores use one format string, and zero or negative scores use another.
        if (m_kData.iScore > 0)
        {
			m_kLabTitleAndScore.text = string.Format(ConstString.UI_TopArena23, m_kData.iScore);
        }
        else
        {
			m_kLabTitleAndScore.text = string.Format(ConstString.UI_TopArena24, m_kData.iScore);
        }

        // The battle id is split on ':' and its second field is parsed as a server timestamp, so
        // an id of a:12345 gives 12345; the id needs at least one ':' and a numeric second field.
        string[] strArray = m_kData.kBattleData.id.Split(':');
        int nTimeSpan = Singleton<UT_TimeSystem>.Instance().GetServerTimeSpan(ulong.Parse(strArray[1]));
        m_kLabTime.text = UTF8String.GetTimeDes(nTimeSpan);
        // The prompt marker shows only while the record is unread.
        UIPromptManager.BindPromptForButton(m_kBtn, !m_kData.bIsRead);
    }

    void ShowPlayerAvatarIcon()
    {
        // The avatar icon is created once under the parent of the head texture and reused when the
        // row is refreshed with another record.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kTexHead.gameObject.transform.parent.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0, 0, -1);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(1, 1, 1);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        SelfAvatar kAvatarInfo = new SelfAvatar();
        // Without avatar info, a default avatar is built from the attacker's head id.
        if (m_kData.kBattleData.attack.avatarInfo == null)
        {
            kAvatarInfo = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kData.kBattleData.attack.head, 1);
        }
        else
        {
            kAvatarInfo = m_kData.kBattleData.attack.avatarInfo;
        }
        m_kHeadIcon.SetData(kAvatarInfo);
    }
}
