/*
 * Keeps the client's copy of rune-level state sent by the server and sends rune requests. Init
 * registers three handlers. SC_RUNE_INFO stores progress and broadcasts a refresh.
 * SC_RUNE_DO_EVENT stores the battle target and opens the formation scene. SC_RUNE_SHOW builds a
 * level-to-card map that GetRuneLevelCardIdList merges with CSVRuneLevel defaults. OnReqRuneFight
 * sends only after a target has been stored, so the reply to OnReqGetRuneTarget must arrive first,
 * and each getter returns null until its message has been received.
 */
using System.Collections.Generic;
using UnityEngine;

public class SYSRuneLevel : Singleton<SYSRuneLevel>
{
	//等级信息
	private sanguoprotocol.RuneLevelInfo m_kRuneLevelInfo;
	//挑战所需信息
	private sanguoprotocol.RuneLevelBattleInfo m_kRuneLevelBattleInfo;
	//关卡信息
	private sanguoprotocol.RuneLevelShowInfo m_kRuneLevelShowInfo;


	/// <summary>
	/// Set once in Init from the CSVRuneLevel row count; GetRuneLevelCardIdList tries ids 0 up to
	/// this count minus one.
	/// </summary>
	public int m_nMaxRuneLevelCount;

	//当前关卡
	private int m_nCurLevelIndex;
	
	/// <summary>
	/// Maps a level id from kLevels to the card at the same index in kShowCards, and is rebuilt on
	/// every SC_RUNE_SHOW.
	/// </summary>
	private Dictionary<int, int> m_kDicLevelCard = new Dictionary<int, int>();
	//从那进入界面
	public int m_nLastEnterUI = 133;

	public void Init()
	{
		// The table count is read here, so CSVRuneLevel must be loaded before Init runs.
		m_nMaxRuneLevelCount = CSVRuneLevel.Instance().m_kItems.Count;

		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RUNE_INFO, OnRecRuneInfo);
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RUNE_DO_EVENT, OnRecRuneTargetInfo);
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RUNE_SHOW, OnRecRuneShowInfo);
	}

	void OnRecRuneInfo(int iMsgType, System.IO.MemoryStream kStream)
	{
		m_kRuneLevelInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.RuneLevelInfo)) as sanguoprotocol.RuneLevelInfo;

		MessageHelper.Broadcast(MessageName.MN_RuneInfo_Refresh);
	}

	public sanguoprotocol.RuneLevelInfo GetRuneLevelInfo()
	{
		return m_kRuneLevelInfo;
	}

	public bool CheckRuneLevelSeason()
	{
		// An end time of zero is treated as no season, and any other value counts as an active
		// season.
		if(m_kRuneLevelInfo.iSeasonEndTime == 0)
		{
			return false;
		}
		return true;
	}

	public void OnReqGetRuneTarget(int nIndex)
	{
		sanguoprotocol.GameEvent eventrm = new sanguoprotocol.GameEvent();
		eventrm.eventtype = sanguoprotocol.GameEvent.runeGetTarget;

		Game.Instance().GetNetMsgSender().Send(eventrm, ProtocolType.CS_RUNE_EVENT);

		// Waits on SC_RUNE_DO_EVENT, the reply that OnRecRuneTargetInfo handles.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_RUNE_DO_EVENT, 0.1f, 5.0f);
	}

	public void OnReqRepeatRuneLevel()
	{
		sanguoprotocol.GameEvent eventrm = new sanguoprotocol.GameEvent();
		eventrm.intparam = new List<int>();
		eventrm.eventtype = sanguoprotocol.GameEvent.runeRepeal;
		
		// The rune UI's decompose flag is the only parameter sent.
		eventrm.intparam.Add(Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_RuneLevel));		
		
		Game.Instance().GetNetMsgSender().Send(eventrm, ProtocolType.CS_RUNE_EVENT);

		// The reply awaited is SC_RUNE_INFO, so OnRecRuneInfo replaces the level info afterwards.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_RUNE_INFO, 0.1f, 5.0f);
	}

	void OnRecRuneTargetInfo(int iMsgType, System.IO.MemoryStream kStream)
	{
		m_kRuneLevelBattleInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.RuneLevelBattleInfo)) as sanguoprotocol.RuneLevelBattleInfo;

		// The stored battle info is what OnReqRuneFight later sends, and iParam goes to the
		// formation scene.
		Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_RuneLevel, m_kRuneLevelBattleInfo.iParam);
		// Example: an iLevel of 4 makes GetCurLevelId return 5.
		m_nCurLevelIndex = m_kRuneLevelBattleInfo.iLevel + 1;
	}

	public int GetCurLevelId()
	{
		return m_nCurLevelIndex;
	}

	void OnRecRuneShowInfo(int iMsgType, System.IO.MemoryStream kStream)
	{
		m_kRuneLevelShowInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.RuneLevelShowInfo)) as sanguoprotocol.RuneLevelShowInfo;

		//先清空，检验完分离数据
		m_kDicLevelCard.Clear();
		
		// If the message or either list is missing, the map stays empty and GetRuneLevelCardIdList
		// falls back to table values for every level.
		if (m_kRuneLevelShowInfo == null ||
			m_kRuneLevelShowInfo.kLevels == null || m_kRuneLevelShowInfo.kShowCards == null)
		{
			return;
		}

		for (int i = 0; i < m_kRuneLevelShowInfo.kLevels.Count; ++i)
		{
			int nValue = 0;
			// kShowCards may be shorter than kLevels, and levels past its end map to 0. Example:
			// levels {0,1,2} with cards {7,8} give {0:7, 1:8, 2:0}. Dictionary.Add throws if
			// kLevels repeats an id.
			if (i < m_kRuneLevelShowInfo.kShowCards.Count)
			{
				nValue = m_kRuneLevelShowInfo.kShowCards[i];		
			}

			m_kDicLevelCard.Add(m_kRuneLevelShowInfo.kLevels[i], nValue);
		}
	}

	public sanguoprotocol.RuneLevelShowInfo GetRuneShowInfo()
	{
		return m_kRuneLevelShowInfo;
	}

	public List<int> GetRuneLevelCardIdList()
	{
		List<int> kList = new List<int>();

		for (int i = 0; i < m_nMaxRuneLevelCount; ++i)
		{
			int nValue = 0;//<---默认值
			
			//前面放着已经开启的等级信息，后面都是默认值
			if (m_kDicLevelCard.ContainsKey(i))
			{
				nValue = m_kDicLevelCard[i];
			}
			else
			{
				//失败的时候没有传3个
				CSVRuneLevel.Item kItemLevel = CSVRuneLevel.Instance().GetItem(i);

				if (kItemLevel == null)
				{
					continue;
				}
				nValue = kItemLevel.nShowCSVId;
			}

			kList.Add(nValue);
		}

		return kList;
	}

	public void OnReqRuneFight()
	{
		// Nothing is sent until OnRecRuneTargetInfo has stored a target.
		if(m_kRuneLevelBattleInfo == null)
		{
			return;
		}

		sanguoprotocol.CSBattle eventrm = new sanguoprotocol.CSBattle();
		eventrm.prototype = (int)ProtocolType.CS_RUNE_DO_BATTLE;
		eventrm.battleType = sanguoprotocol.CSBattle.CST_LEVEL_FRAGMENT;

		eventrm.battleValue = m_kRuneLevelBattleInfo.iLevel;
		
		// The flag is compared with 1 here, while OnReqRepeatRuneLevel sends the raw int.
		eventrm.autoDecomposeMWeapon = Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_RuneLevel) == 1;
		
		Game.Instance().GetNetMsgSender().Send(eventrm, ProtocolType.CS_RUNE_DO_BATTLE);
	}

	public void OnReqResetRuneLevel()
	{
		sanguoprotocol.GameEvent eventrm = new sanguoprotocol.GameEvent();
		eventrm.eventtype = sanguoprotocol.GameEvent.runeReset;
		Game.Instance().GetNetMsgSender().Send(eventrm, ProtocolType.CS_RUNE_EVENT);
		
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_RUNE_INFO, 0.1f, 5.0f);
	}

	public void SetLastEnterUI(int nType)
	{
		m_nLastEnterUI = nType;
	}

	public int GetLastEnterUI()
	{
		return m_nLastEnterUI;
	}

	public bool HasNotice()
	{
        if (!SYSInfoSystem.Instance().IsOpened(SYSInfoSystem.InfoSystemRune, false))
        {
			return false;
		}
		
		if(m_kRuneLevelInfo == null)
		{
			return false;
		}

		CSVRuneLevelConfig.Item kItemConfig = CSVRuneLevelConfig.Instance().GetItem(1);
		
		if (kItemConfig == null)
		{
			Debug.LogError("m_kItemConfig == null");
			return false;
		}

		// Example: with a maximum of 3 resets and 1 used, 2 are left, so a notice shows. A notice
		// also needs the system open, level info received and config row 1 present.
		int nLeftCount = kItemConfig.nMaxResetCount - m_kRuneLevelInfo.iResetCount;

		if (nLeftCount > 0)
		{
			return true;
		}

		return false;
	}

}
