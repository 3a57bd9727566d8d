/*
 * Displays one guild member as a row and reports a click on it to the member panel. SetParam fills
 * the labels and shows the row; OnClick passes the row's uid and name to UIGuildMember and moves
 * the check mark to this row.
 */
using UnityEngine;
using sanguoprotocol;
public class UIGuildMemberItem : MonoBehaviour 
{
    public UIGuildMember m_kMemberPanel;
    public UISprite m_kChecked;
	
	public UILabel m_kLabPost;
    public UILabel m_kLabName;
    public UILabel m_kZhanli;
    public UILabel m_kContribution;
    public UILabel m_kLastLoginTime;
	
    private int nPlayerID;
	
	void Start () 
	{
	    
	}
	
	void Update () 
	{
	    
	}
	
    //设置参数
    public void SetParam(GuildMemberInfo kInfo)
    {
        m_kLabPost.text = SYSGuild.Instance().GetPostName((int)kInfo.title);
		// Titles 1 and 2 wrap the post name in NGUI color markup, each in its own color; other
		// titles stay plain.
		if (kInfo.title ==1)
		{
			m_kLabPost.text = "[FFD633]"+ m_kLabPost.text+"[-]";
		}
		else if (kInfo.title ==2 )
		{
			m_kLabPost.text = "[FF3333]"+ m_kLabPost.text+"[-]";
		}

        m_kLabName.text = kInfo.name;
        int nZhanLiLevel = SYSInfoSystem.Instance().GetZhanliLevel((int)kInfo.fighting);
        m_kZhanli.text = SYSInfoSystem.Instance().GetZhanliLevelTitle(nZhanLiLevel);
        m_kContribution.text = kInfo.total_contribution.ToString();
        // A zero last_online_time shows the online text; otherwise the date is shown as
        // year/month/day without zero padding.
        if(kInfo.last_online_time == 0)
        {
            //在线显示 在线
            m_kLastLoginTime.text = ConstString.UI_GuildMemberOnline;
        }
        else
        {
            //不在线的时候 显示 下线时间
            System.DateTime kTime = UT_TimeSystem.CTimeToDate(kInfo.last_online_time);
            string strTime = kTime.Year + "/" + kTime.Month + "/" + kTime.Day;
            m_kLastLoginTime.text = strTime;
        }
        nPlayerID = (int)kInfo.uid;

        gameObject.SetActive(true);
    }
    
    //点击 记录信息
    public void OnClick()
    {
        // Clearing every row first keeps a single check mark; reversing these calls would uncheck
        // this row too.
        m_kMemberPanel.DisableAllItem();
        m_kMemberPanel.SetPlayerID(nPlayerID);
		m_kMemberPanel.SetPlayerName(m_kLabName.text);
        SetState(true);
    }

    //设置选中状态  UIGuildMember使用
    public void SetState(bool flag)
    {
        if(flag)
            m_kChecked.gameObject.SetActive(true);
        else
            m_kChecked.gameObject.SetActive(false);
    }
}
