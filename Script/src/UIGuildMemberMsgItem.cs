/*
 * Displays one member message entry and lets the player answer a visit. SetData writes text only
 * for op_type 1 but shows the row for any type; OnVisit sends the stored entry back through
 * OnReqVisitByMsg.
 */
using UnityEngine;
using sanguoprotocol;


public class UIGuildMemberMsgItem : MonoBehaviour 
{
	private enum EMsgType
	{
		EMT_None,
		EMT_Visit,
	}
	
	public UILabel m_kLabConten;
	public GameObject m_kBtnConfirm;
	public UITexture m_kTexConfirm;
	public UILabel m_kLabVisit;	
	
	private uint m_nOpUserId;
	private GuildMemberMsgNode m_kData;
	
	void Start ()
    {
		// Plain assignment replaces any earlier click handler instead of adding one.
		UIEventListener.Get(m_kBtnConfirm).onClick = OnVisit;
	}
	
	public void SetData(GuildMemberMsgNode data)
	{
		if (null == data)
			return;
		
		m_kData = data;
		System.DateTime myTime = UT_TimeSystem.CTimeToDate(m_kData.op_time);		
		string strTime = "[FFCC33]" + myTime.Month + "/" + myTime.Day+ " " + myTime.Hour+ ":" + myTime.Minute +"[-]";
		switch(m_kData.op_type)
		{
		case 1://访问
			// When the current player made the visit, the text names the visited character and
			// hides the button; otherwise it names the visitor and shows the button.
			if(m_kData.op_uid == PlayerData.Instance().GetPlayerID())
			{
				m_kLabConten.text = string.Format (ConstString.UI_Guild_MemberMsg02,strTime,m_kData.char_name);
				m_kBtnConfirm.SetActive(false);
			}
			else
			{
				m_kLabConten.text = string.Format (ConstString.UI_Guild_MemberMsg01,strTime,m_kData.op_name);
				m_kBtnConfirm.SetActive(true);
				m_nOpUserId = m_kData.op_uid;
			}
			break;
		}
		gameObject.SetActive(true);
	}


	private void OnVisit(GameObject go)
	{
		if( m_kLabVisit.text == ConstString.UI_Guild_MemberMsg05 || null == m_kData )
			return;
		
		SYSGuild.Instance().OnReqVisitByMsg(m_kData.op_time,m_kData.op_type,m_kData.op_uid,m_kData.char_uid);
	}
	
}
