/*
 * One applicant row. SetParam fills in the name, total contribution, power title and avatar, then
 * shows the row. The approve button sends a ratify request once and only shows a notice on later
 * clicks. Because rows are reused, SetParam restores the button text that an earlier approval
 * replaced.
 */
using UnityEngine;

public class UIGuildApplyItem : MonoBehaviour
{
    public UILabel m_LabName;               // 角色的名字
    public UILabel m_LabZhanli;             // 战力等级 根据战力设置
    public UILabel m_LabContrible;          // 战功
    public GameObject m_kButton;            // 通过按钮
    public uint m_nPlayerID;                // 玩家ID
    /// <summary>
    /// True after this row's approve click, and reset by SetParam when the row is refilled.
    /// </summary>
    private bool nApplyFlag = false;        // 用来判断是否为已批准状态
    private string m_strButtonText;         // 通过按钮原来的文字
    private UIPlayerAvatarIcon m_kHeadIcon;      // 头像
    private Vector3 vPos = new Vector3(-197,0,-3);

    void Start()
    {
        UIEventListener.Get(m_kButton).onClick += OnRatifyPlayer;
    }

    public void SetParam(sanguoprotocol.GuildApplicantInfo kInfo)
    {
        if (nApplyFlag)
        {
            nApplyFlag = false;
            m_kButton.GetComponentInChildren<UILabel>().text = m_strButtonText;
        }
        m_LabName.text = kInfo.name;
        m_LabContrible.text = ConstString.UI_Guild_TotalContribute + ": "+ kInfo.total_contribution.ToString();
        CSVZhanliLevel.Item kItem = CSVZhanliLevel.Instance().GetItem((int)kInfo.level);
        // When there is no power-level row for the level, the row keeps the new name and
        // contribution, but its title, avatar and player ID are not updated and the row is not
        // shown.
        if (kItem == null)
        {
            return;
        }
        m_LabZhanli.text = kItem.strTitle;
        ShowPlayerAvatarIcon(kInfo);
        m_nPlayerID = kInfo.uid;
        this.gameObject.SetActive(true);
    }

    private void ShowPlayerAvatarIcon(sanguoprotocol.GuildApplicantInfo kInfo)
    {
        // The avatar icon is created once per row, at vPos and 0.7 scale, and then reused.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(this.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = vPos;
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        sanguoprotocol.SelfAvatar kSelf = new sanguoprotocol.SelfAvatar();
        
        // An invalid avatar falls back to a default built from friend_warrior.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(kInfo.avatarinfo))
        {
            kSelf = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar((int)kInfo.friend_warrior, 2);
        }
        else
        {
            kSelf = kInfo.avatarinfo;
        }
        m_kHeadIcon.SetData(kSelf);
    }

    public void OnRatifyPlayer(GameObject kGo)
    {
        if (!nApplyFlag)
        {
            nApplyFlag = true;
            // The original label text is saved before it is replaced, so SetParam can put it back.
            m_strButtonText = m_kButton.GetComponentInChildren<UILabel>().text;
            m_kButton.GetComponentInChildren<UILabel>().text = ConstString.UI_Guild_Apply_Passed;
            Singleton<SYSGuild>.Instance().OnRatifyPlayer(m_nPlayerID);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PassedAlready);            
        }
    }
}
