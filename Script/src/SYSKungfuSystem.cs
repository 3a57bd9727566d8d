/*
 * Client-side state for the kungfu mode. Init registers a handler for SC_KUNGFU_INFO, three
 * broadcast parsers and the warrior and weapon limits. The Send methods each post a GameEvent on
 * CS_KUNGFU_EVENT. Each info reply is cached, passed to Lua, and turned into self data, troop
 * plan, theme bonus list and the saved-formation and formation-finished flags. Most getters return
 * null or false until a reply has been cached. ShowBuduiUI chains the challenge-count, reward and
 * saved-formation checks before it opens the formation UI.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf.Meta;
using sanguoprotocol;

/// <summary>
/// Filled from each info reply: player and avatar ids from kMySelf, online count and theme from the
/// message root.
/// </summary>
public class KungfuMySelfData
{
	public int		nPlayerID;
	public int		nAvatarID;
	public int		nOnline;
	public int		nTheme;
}

/// <summary>
/// Fields hold the reply's own lists, not copies, and stay null when the reply's list is null.
/// </summary>
public class KungfuTroopPlanData
{
	public List<int> 			kPickedCards;
	public List<int> 			kPickedWeapons;
	public List<SimpleTroop> 	kTroopPlan;
}


public class	SYSKungfuSystem : Singleton<SYSKungfuSystem>
{
	public bool m_bShowUIKungfuFight = false;
	public bool m_bFirstEnter = true;
	public bool m_bAutoEnterBuzhen = true;
	/// <summary>
	/// Defaults stay in force only when CSVKungfuConf has no row 1.
	/// </summary>
	private int	m_nWarriorNum = 10;
	private int	m_nWeaponNum = 3;
	/// <summary>
	/// Set to the reply's theme only when CSVKungfuTheme has that row; otherwise it keeps its
	/// earlier value, starting at 0.
	/// </summary>
	private int m_nTroopIndex = 0;
	private bool	m_bSucessSaveBuzhen = false;
	private bool	m_bFinishBuZhen = false;


	/// <summary>
	/// Cleared on every info reply and refilled with at most one bonus type, taken from the current
	/// theme row.
	/// </summary>
	private List<int> m_kBonusTypeList = new List<int>();
	private SCKungfuInfo m_kKungfuInfo = null;
	private KungfuMySelfData m_kMySelf = null;
	private KungfuTroopPlanData m_kTroopPlanData = null;
	private SCTopList m_kKungfuTopList = new SCTopList();
	private Dictionary<int, int> m_kTopTenRank = new Dictionary<int, int>();

	public void Init()
	{
		MessageDispatcher.Instance ().RegeditMsgFunc((int)ProtocolType.SC_KUNGFU_INFO, OnGetKungfuInfo);
		Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Kungfu_ShengLi, Kungfu_ShengLi);
		Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Kungfu_LianSheng, Kungfu_LianSheng);
		Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Kungfu_JinJie, Kungfu_JinJie);
		CSVKungfuConf.Item kItem = CSVKungfuConf.Instance().GetItem(1);
		if(kItem != null)
		{
			m_nWarriorNum = CSVKungfuConf.Instance().GetItem(1).iWarriorNum;
			m_nWeaponNum = CSVKungfuConf.Instance().GetItem(1).iWeaponNum;
		}
	}

	/// <summary>
	/// Rejects the call unless the id matches, there is exactly one string, and there are at least
	/// two ints. Format slots are {0} the server name for intParam[1], {1} the player name and {2}
	/// intParam[0]. For example, strings ["A"] and ints [5, 3] give Format(notice, name of server
	/// 3, "A", 5).
	/// </summary>
	public bool Kungfu_ShengLi(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
	{
		strOutput = null;
		if (nBroadcastID != (int)EBroadcastType.EB_Kungfu_ShengLi)
			return false;
		if (strParam.Count != 1)
			return false;
		if (intParam.Count < 2)
			return false;
		CSVNotice.Item kNoticeItem = CSVNotice.Instance().GetItem(nBroadcastID);
		if (kNoticeItem == null)
			return false;
		
		string strName = strParam[0];
		int iCount = intParam[0];
		string strSrvName = SYSInfoSystem.Instance().GetAllRegionServerName(intParam[1]);
		string strFormat = kNoticeItem.strNotice;
		strOutput = string.Format(strFormat, strSrvName, strName, iCount);
		return true;
	}
	
	/// <summary>
	/// Same checks and format slots as Kungfu_ShengLi, but it reads the notice row for the
	/// LianSheng id.
	/// </summary>
	public bool Kungfu_LianSheng(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
	{
		strOutput = null;
		if (nBroadcastID != (int)EBroadcastType.EB_Kungfu_LianSheng)
			return false;
		if (strParam.Count != 1)
			return false;
		if (intParam.Count < 2)
			return false;
		CSVNotice.Item kNoticeItem = CSVNotice.Instance().GetItem(nBroadcastID);
		if (kNoticeItem == null)
			return false;
		
		string strName = strParam[0];
		int iCount = intParam[0];
		string strSrvName = SYSInfoSystem.Instance().GetAllRegionServerName(intParam[1]);
		string strFormat = kNoticeItem.strNotice;
		strOutput = string.Format(strFormat, strSrvName, strName, iCount);
		return true;
	}
	
	/// <summary>
	/// Needs only one int and looks up no server name: {0} is the player name and {1} is
	/// intParam[0]. Any further ints are ignored.
	/// </summary>
	public bool Kungfu_JinJie(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
	{
		strOutput = null;
		if (nBroadcastID != (int)EBroadcastType.EB_Kungfu_JinJie)
			return false;
		if (strParam.Count != 1)
			return false;
		if (intParam.Count < 1)
			return false;
		CSVNotice.Item kNoticeItem = CSVNotice.Instance().GetItem(nBroadcastID);
		if (kNoticeItem == null)
			return false;

		string strName = strParam[0];
		int iCount = intParam[0];
		string strFormat = kNoticeItem.strNotice;
		strOutput = string.Format(strFormat, strName, iCount);
		return true;
	}

	public int GetMAXWarriorNum()
	{
		return m_nWarriorNum;
	}

	public int GetMAXWeaponNum()
	{
		return m_nWeaponNum;
	}


	// 请求武斗信息
	public void SendGetKungfuInfoRequest()
	{
		// All four requests share CS_KUNGFU_EVENT and differ only in eventtype; each carries
		// exactly two ints.
		GameEvent kEvent = new GameEvent();
		kEvent.eventtype = GameEventType.EVENT_REQ_KUNGFU_INFO;
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(0);
		kEvent.intparam.Add(0);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_KUNGFU_EVENT);
	}

	/// <summary>
	/// nType goes in the first int slot and the second slot is always 0.
	/// </summary>
	public void SendLobbyUIRequest(int nType)
	{
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.eventtype = GameEventType.EVENT_REQ_OPEN_LOBBYUI;
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(nType);
		kEvent.intparam.Add(0);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_KUNGFU_EVENT);
	}

	public void SendBuZhenUIRequest(int nType)
	{
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.eventtype = GameEventType.EVENT_REQ_OPEN_BUZHENUI;
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(nType);
		kEvent.intparam.Add(0);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_KUNGFU_EVENT);
	}

	public void SendBuZhenFinishRequest()
	{
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.eventtype = GameEventType.EVENT_REQ_KUNGFU_BUZHEN_FINISH;
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(0);
		kEvent.intparam.Add(0);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_KUNGFU_EVENT);
	}

	// 收到武斗信息
	public void OnGetKungfuInfo(int iMsgType, MemoryStream kStream)	
	{
		// The "as" cast yields null on a type mismatch. A null result leaves m_kKungfuInfo null,
		// so the null-guarded getters return null or false, but m_kMySelf and the flags keep their
		// earlier values.
		m_kKungfuInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCKungfuInfo)) as SCKungfuInfo;
		if(m_kKungfuInfo == null)
		{
			return;
		}

		// Lua receives the raw message before the C# side data below is rebuilt.
		Singleton<ScriptMgr>.Instance().CallLuaFunction("system_kungfu", "response_kungfu_info", m_kKungfuInfo);
		// initialize simple struct data;
		m_kMySelf						= new KungfuMySelfData();
		m_kMySelf.nPlayerID				= m_kKungfuInfo.kMySelf.iPlayerId;
		m_kMySelf.nAvatarID				= m_kKungfuInfo.kMySelf.iAvatarID;
		m_kMySelf.nOnline				= m_kKungfuInfo.kOnlineNumber;
		m_kMySelf.nTheme				= m_kKungfuInfo.iTheme;
		
		// 阵容数据
		CSVKungfuTheme.Item kTroopItem = CSVKungfuTheme.Instance().GetItem(m_kKungfuInfo.iTheme);
		// Clearing before the add keeps the list to at most one bonus per reply.
		m_kBonusTypeList.Clear();
		if(kTroopItem != null)
		{
			m_nTroopIndex = m_kKungfuInfo.iTheme;
			m_kBonusTypeList.Add(kTroopItem.iBonusType);
		}
		// A new object per reply, so a reference taken earlier from GetTroopPlanData keeps showing
		// the old plan.
		m_kTroopPlanData				= new KungfuTroopPlanData();
		if(m_kKungfuInfo.kMySelf.kPickedCards != null)
		{
			m_kTroopPlanData.kPickedCards	= m_kKungfuInfo.kMySelf.kPickedCards;
		}
		if(m_kKungfuInfo.kMySelf.kPickedWeapons != null)
		{
			m_kTroopPlanData.kPickedWeapons = m_kKungfuInfo.kMySelf.kPickedWeapons;
		}
		if(m_kKungfuInfo.kMySelf.kTroopPlan != null)
		{
			m_kTroopPlanData.kTroopPlan		= m_kKungfuInfo.kMySelf.kTroopPlan;
		}
		// This iterates kMySelf.kTroopPlan directly. A null plan from the server counts as no
		// saved formation.
		OnReceiveSaveBuzhenInfo(m_kKungfuInfo.kMySelf.kTroopPlan);
		// 布阵完成标志 
		if(m_kKungfuInfo.kRoom != null)
		{	
			// Either side at NOT_IN_ROOM counts as finished. Otherwise, when the red player is not
			// this player it reads bit 0x01, and when this player is red it reads bit 0x02; for
			// example iBuzhenFinish 2 with this player red gives true. With no room the flag keeps
			// its earlier value.
			if(m_kKungfuInfo.kRoom.kRed.iRegionId == KUNGFU.NOT_IN_ROOM || m_kKungfuInfo.kRoom.kBlue.iRegionId == KUNGFU.NOT_IN_ROOM)
			{
				m_bFinishBuZhen = true;
			}
			else
			{
				if (m_kKungfuInfo.kRoom.kRed.iPlayerId != m_kKungfuInfo.kMySelf.iPlayerId)
				{
					m_bFinishBuZhen = ((m_kKungfuInfo.kRoom.iBuzhenFinish & 0x01) == 0x01);
				}
				else
				{
					m_bFinishBuZhen = ((m_kKungfuInfo.kRoom.iBuzhenFinish & 0x02) == 0x02);
				}
			}
		}
	}

	/// <summary>
	/// The flag is true when any troop has a nonzero iChief; a null or empty plan gives false. The
	/// same result goes to SYSYanwuBudui.
	/// </summary>
	private void OnReceiveSaveBuzhenInfo(List<SimpleTroop> kTroopPlan)
	{
		bool bFlag = false;
		for(int i = 0; kTroopPlan != null && i < kTroopPlan.Count; ++i)
		{
			if(kTroopPlan[i].iChief != 0)
			{
				bFlag = true;
			}
		}
		m_bSucessSaveBuzhen = bFlag;
		Singleton<SYSYanwuBudui>.Instance().OnReceiveSaveBuduiInfo(bFlag);
	}

	// get kungfu infomation
	public KungfuMySelfData GetMySelfData()
	{
		if(m_kKungfuInfo == null)
		{
			return null;
		}
		return m_kMySelf;
	}
	
	public KungfuTroopPlanData GetTroopPlanData()
	{
		if(m_kKungfuInfo == null)
		{
			return null;
		}
		return m_kTroopPlanData;
	}

	/// <summary>
	/// Returns 0, after logging an error, while no reply has matched a CSVKungfuTheme row.
	/// </summary>
	public int	GetTroopThemeIndex()
	{
		if(m_nTroopIndex == 0)
		{
			Debug.LogError("m_nTroopIndex is 0");
		}
		return m_nTroopIndex;
	}

	/// <summary>
	/// Only WST_TROOP_LIMIT skills count. If several match, the last one wins. The first '|' field
	/// is parsed, so "6|2" gives 6. When false, nRestrict is 0.
	/// </summary>
	public bool GetTroopNumRestrict(out int nRestrict)
	{
		bool bResult = false;
		nRestrict = 0;
		for(int i = 0; i < m_kBonusTypeList.Count; ++i)
		{
			CSVPassiveSkill.Item kSkillItem = CSVPassiveSkill.Instance().GetItem(m_kBonusTypeList[i]);
			if(kSkillItem == null)
				continue;
			if(kSkillItem.nType != (int)WarriorSkillType.WST_TROOP_LIMIT)
				continue;

			bResult = true;
			string[] strvalue = kSkillItem.strParams.Split('|');
			nRestrict = int.Parse(strvalue[0]);
		}
		return bResult;
	}


	/// <summary>
	/// A missing CSVKungfuChest row gives an empty string.
	/// </summary>
	public string GetLevelName(int nId)
	{
		string strName = string.Empty;
		CSVKungfuChest.Item kItem = CSVKungfuChest.Instance().GetItem(nId);
		if(kItem != null)
		{
			strName = kItem.strTitle;
		}
		return strName;
	}

	public bool GetSucessSaveBuzhenFlag()
	{
		return m_bSucessSaveBuzhen;
	}

	public bool GetEnemyFinishBuZhen()
	{
		return m_bFinishBuZhen;
	}

	public void SetShowUIKungfuFight(bool bShow)
	{
		m_bShowUIKungfuFight = bShow;
	}

	public void SetAutoEnterBuzhen(bool bAuto)
	{
		m_bAutoEnterBuzhen = bAuto;
	}

	public void SetFirstEnterFlag(bool bFlag)
	{
		m_bFirstEnter = bFlag;
	}

	public void SetKungfuDailyTopListData(SCTopList topList)
	{
		m_kKungfuTopList = topList;
	}

	public SCTopList GetKungfuDailyTopListData()
	{
		return m_kKungfuTopList;
	}

	public Dictionary<int, int> GetTopTenData()
	{
		return m_kTopTenRank;
	}

	public int GeCurTheme()
	{
		// Reads m_kMySelf without checking m_kKungfuInfo, so after a failed reply it still returns
		// the last theme; before any reply it returns 0.
		int nTheme = 0;
		if(m_kMySelf != null)
		{
			nTheme = m_kMySelf.nTheme;
		}
		return nTheme;
	}


	// 得到武斗布阵开放状态信息
	/// <summary>
	/// Gets the open flag.
	/// </summary>
	/// <returns><c>true</c>, if open flag was gotten, <c>false</c> otherwise.</returns>
	public bool GetOpenFlag()
	{
		bool bResult = false;
		if(m_kKungfuInfo != null)
		{
			// Only a season id above zero counts as open.
			bResult = m_kKungfuInfo.kMySelf.iSeasonId > 0;
		}
		return bResult;
	}

	/// <summary>
	/// 当前挑战人数指标是否小于可挑战数
	/// </summary>
	/// <returns><c>true</c>, if can chall flag was gotten, <c>false</c> otherwise.</returns>
	public bool GetCanChallFlag()
	{
		bool bResult = false;
		int nTicketCount = 0;
		if(m_kKungfuInfo != null)
		{
			// The limit is the number of CSVKungfuTicket rows. With 5 rows, 4 challenges gives
			// true, 5 gives true only while bRewarded is false, and 6 gives false.
			nTicketCount = CSVKungfuTicket.Instance().m_kItems.Count;
			bResult = m_kKungfuInfo.kMySelf.iChallCount <= nTicketCount;
			if(m_kKungfuInfo.kMySelf.iChallCount == nTicketCount)
			{
				bResult = !m_kKungfuInfo.kMySelf.bRewarded;
			}
		}
		return bResult;
	}

	/// <summary>
	/// 车轮战是否结束或是3连胜，连胜奖励是否达到最大值
	/// </summary>
	/// <returns><c>true</c>, if can reward flag was gotten, <c>false</c> otherwise.</returns>
	public bool GetCanRewardFlag()
	{
		bool bResult = false; 
		int nWinCount = 0;
		int nMaxWinCount = 0;
        int btnthursday = 0;
		if(m_kKungfuInfo != null)
		{
            // Entries of kCurrentFail are summed as the win count.
            for (int i = 0; i < m_kKungfuInfo.kMySelf.kCurrentFail.Count; ++i)
            {
                nWinCount += m_kKungfuInfo.kMySelf.kCurrentFail[i];
            }        
			bResult = nWinCount >= 3;
			if(nWinCount < 3)
			{
				nMaxWinCount = CSVKungfuConf.Instance().GetItem(1).iMaxWin;
				btnthursday = m_kKungfuInfo.kMySelf.kCurrentFail.Count - 1;
				// Below three wins, this is true only when the entry count minus one equals
				// iMaxWin. For example [1,1,0] sums to 2 and gives 3-1=2, so it is true when
				// iMaxWin is 2.
				bResult = nMaxWinCount == btnthursday;
			}
		}
		return bResult;
	}

	public void ShowBuduiUI(int nParam1 = 0)
	{		
		// Auto-enter is cleared before the checks, so it stays off even when a check returns
		// early.
		m_bAutoEnterBuzhen = false;
		if(!GetCanChallFlag())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_EnterCountOut_Tip);
			return;
		}

		if(GetCanRewardFlag())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_Enter_End_Tip);
			return;
		}
		if(GetSucessSaveBuzhenFlag())
		{
			Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Kungfu_Budui, nParam1, 0);
			// Only ENTER_BUZHEN_BATTLE swaps the main music for the looping fight track.
			if(nParam1 == KUNGFU.ENTER_BUZHEN_BATTLE)
			{
				AudioPlayer.Instance().Pause(AUDIO_TYPE.AT_Kungfu_Main);
				AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Kungfu_Fight, "Kungfu/KungfuFight", true, 1.0f);
			}
		}
		else
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_Buzhen_Error);
		}
	}

	/// <summary>
	/// 是否有红点
	/// </summary>
	/// <returns><c>true</c>, if notice was hased, <c>false</c> otherwise.</returns>
	public bool HasNotice()
	{
		// The red dot needs both the WUDOU_KEY open check and an open season.
		bool bFlag = SYSInfoSystem.Instance().IsOpened(SYSOpenPlan.WUDOU_KEY, false);
		return bFlag && GetOpenFlag();
	}
}
