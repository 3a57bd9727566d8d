/*
 * Tracks the player's challenge state on the client. Init registers handlers for the challenge
 * game event and the repeat-result message, resets the per-type completion flags, loads the five
 * entry notices and builds the material and card lists from the cost and card tables. The level,
 * count, item and record queries read the ChallengeDataAsset from PlayerData on every call and
 * fall back to a default when the asset or its list is missing. A repeat run goes out through
 * onReqRepeatChallenge and comes back in OnRecRepeatResult, which stores the result for
 * GetRepeatResult and opens the result UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SYSChallengeSystem : Singleton<SYSChallengeSystem>
{
	public const int MAX_LEVEL_NUM = 15;

	public const int MAX_LEVEL_TYPE = 5;

	public const int Max_Challenge_Count = 15;

	/// <summary>
	/// Used as a mask in GetChallengeLevel that keeps the low five bits, so a level reads as 0 to
	/// 31.
	/// </summary>
	private const int Bit_Level = 31;

	// Challenge Cost
	private List<int> kChallengeMeterialList = new List<int>();

	/// <summary>
	/// Holds the cards whose material ID is in kChallengeMeterialList. InitChallengeCardList fills
	/// it, and unlike the material list it has no duplicate check.
	/// </summary>
	private List<int> kChallengeCardList = new List<int>();

	/// <summary>
	/// OnRecieveChallengeEvent raises this flag, and nothing in this class clears it.
	/// </summary>
	public bool m_bShowChallengeUI = false;

	/// <summary>
	/// Stays -1 until SetChallengeIndex is called, and SendChangeIndexRequest sends whatever value
	/// is here.
	/// </summary>
	public int m_nChallengeIndex = -1;
	
	/// <summary>
	/// Holds the per-type completion flags: Init sets them to 0 and SetLevelTypeIndex sets them to
	/// 1.
	/// </summary>
	public int[] m_nLevelType = new int[MAX_LEVEL_TYPE];
	public string[] m_strNotice = new string[MAX_LEVEL_TYPE];
	public string m_nItemInfo;
	public int m_nCardId=0;


	// Repeat Result 
	private sanguoprotocol.RepeatChallengeResultList ResultInfo = new sanguoprotocol.RepeatChallengeResultList();




	public void Init()
	{

        // Handlers are added on every call, so Init should run once; a second call would also
        // append the challenge cards again.
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_Challenge, new MessageDispatcher.GameEventFunc(OnRecieveChallengeEvent));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_Challenge_RepeatResult, new MessageDispatcher.GameMsgFunc(OnRecRepeatResult));


		for(int i = 0; i < MAX_LEVEL_TYPE; ++i)
		{
			m_nLevelType[i] = 0;
		}
		m_strNotice[0] = ConstString.UI_Challenge_EnterNotice01;
		m_strNotice[1] = ConstString.UI_Challenge_EnterNotice02;
		m_strNotice[2] = ConstString.UI_Challenge_EnterNotice03;
		m_strNotice[3] = ConstString.UI_Challenge_EnterNotice04;
		m_strNotice[4] = ConstString.UI_Challenge_EnterNotice05;

		InitChallengeCardList();
	}

	public void SetCurCardId( int nCardID )
	{
		m_nCardId = nCardID;
	}
	


	private void OnRecieveChallengeEvent()
	{
		sanguoprotocol.GameEvent e = PlayerData.Instance().GetGameEvent();
		if(e.eventtype != (int)EGameEvent.GE_Challenge)
		{
			return;
		}
		
		// The event must carry at least one int parameter, though its value is not read here.
		if(e.intparam.Count < 1)
		{
			return;
		}

		m_bShowChallengeUI = true;
	}

	public int GetChallengeLevel(int nIndex)
	{
		// This is the default when there is no data or no matching entry, so an unknown index
		// reads as level 1.
		int iResult = 1;

		sanguoprotocol.ChallengeDataAsset kData = PlayerData.Instance().GetDataObject<sanguoprotocol.ChallengeDataAsset>(DataTypeIndex.DTI_Challenge);

		if(kData == null || kData.ChallengeLevels == null || nIndex < 0)
			return iResult;

		for (int i = 0; i < kData.ChallengeLevels.Count; i++)
		{
			if(kData.ChallengeLevels[i].iIndex == nIndex)
			{
				// Only the low five bits count: for example, iValue 37 (binary 100101) & 31 gives
				// 5.
				iResult = kData.ChallengeLevels[i].iValue & Bit_Level;

				break;
			}
		}

		return iResult;
	}

	public int GetChallengeCount()
	{
		sanguoprotocol.ChallengeDataAsset kData = PlayerData.Instance().GetDataObject<sanguoprotocol.ChallengeDataAsset>(DataTypeIndex.DTI_Challenge);

		if(kData == null)
			return 0;

		return kData.iChallengeCount;
	}

	public int GetChallengeItems(int nIndex)
	{
		int iResult = 0;
		
		sanguoprotocol.ChallengeDataAsset kData = PlayerData.Instance().GetDataObject<sanguoprotocol.ChallengeDataAsset>(DataTypeIndex.DTI_Challenge);
		
		if(kData == null || kData.ChallengeItems == null || nIndex < 0)
			return iResult;

		// There is no break, so if several entries share the index the last one wins; no match
		// returns 0.
		for (int i = 0; i < kData.ChallengeItems.Count; i++)
		{
			if(kData.ChallengeItems[i].iIndex == nIndex)
				iResult = kData.ChallengeItems[i].iValue;
		}
		
		return iResult;
	}

	public int GetChallengeMaxLevelIndex(int nIndex)
	{
		int iResult = 0;

		sanguoprotocol.ChallengeDataAsset kData = PlayerData.Instance().GetDataObject<sanguoprotocol.ChallengeDataAsset>(DataTypeIndex.DTI_Challenge);

		if(kData == null || nIndex <0 || kData.ChallengeMaxLevelRecords == null)
			return iResult;
		// As in GetChallengeItems, the last matching record wins and no match leaves 0.
		for (int i = 0; i < kData.ChallengeMaxLevelRecords.Count; i++)
		{
			if(kData.ChallengeMaxLevelRecords[i].iIndex ==nIndex)
			{
				iResult = kData.ChallengeMaxLevelRecords[i].iValue;
			}
		}
		return iResult;
	}

	//设置挑战索引
	public void SetChallengeIndex(int nIndex)
	{
		m_nChallengeIndex = nIndex;
	}

	//向服务器发送更换index请求
	public bool SendChangeIndexRequest()
	{
		// Sends m_nChallengeIndex, so SetChallengeIndex must come first; the return value is
		// always true and does not report delivery.
		Singleton<SYSEventSystem>.Instance().SendGameEvent((int)ProtocolType.CS_Challenge_Index, m_nChallengeIndex);
		return true;

	}

	// 龙虎斗技能挑战
	//获取是否已完成某个龙虎斗挑战等级
	public int GetLevelTypeIndex(int nIndex)
	{
		// An out-of-range index returns -1, which callers can tell apart from the 0 and 1 flags.
		if(nIndex < 0 || nIndex >= MAX_LEVEL_TYPE)
		{
			return -1;
		}
		
		return m_nLevelType[nIndex];
	}

	//设置某个龙虎斗技能挑战等级为已完成
	public void SetLevelTypeIndex(int nIndex)
	{
		if(nIndex < 0 || nIndex >= MAX_LEVEL_TYPE)
		{
			return;
		}
		m_nLevelType[nIndex] = 1;
	}

	// 获取挑战进入提示
	public string GetLevelNotice(int nIndex)
	{
		if(nIndex < 0 || nIndex >= MAX_LEVEL_TYPE)
		{
			// Returns literal placeholder text for a bad index instead of throwing.
			return "error index";
		}
		return m_strNotice[nIndex];
	}


	//------------------------------------ 挑戰消耗 ，重开扫荡----------------------------------------------
	private void InitChallengeCardList()
	{
		// The material list must be complete before the card pass below, which tests membership in
		// it.
		foreach(KeyValuePair<int, CSVChallengeCost.Item> ChallengeCostItem in CSVChallengeCost.Instance().m_kItems)
		{
			CSVChallengeCost.Item csvItem = ChallengeCostItem.Value;
			
			if(!kChallengeMeterialList.Contains(csvItem.id))
			{
				kChallengeMeterialList.Add(csvItem.id);
			}
		}
		
		// 计算配方卡ID
		foreach(KeyValuePair<int, CSVCard.Item> CardCostItem in CSVCard.Instance().m_kItems)
		{
			CSVCard.Item kCardItem = CardCostItem.Value;
			// Cards for which IsSpecialCard returns 1 are skipped, so they never enter the
			// challenge card list.
			if(Singleton<SYSCardSystem>.Instance().IsSpecialCard(kCardItem.id) == 1)    //合成卡不添加进去解决龙虎斗刷新卡牌的问题
				continue;

			// 从武将卡投入材料中,所有配方ID.
			if(kCardItem.nMaterialID != 0 && kCardItem.nParentID != 0 && kChallengeMeterialList.Contains(kCardItem.nMaterialID))
			{
				kChallengeCardList.Add(kCardItem.id);
			}
		}
	}

	// 武将卡全局ID
	public List<int> GetChallengeCardListByCountry(EUncommonType eCommonType, ENation eCountryType)
	{
		// A new list is built on each call, so changing it does not affect kChallengeCardList.
		List<int> kChallengeCardIDList = new List<int>();

		// 筛选卡牌.
		for(int i = 0; i < kChallengeCardList.Count; ++i)
		{
			CSVCard.Item kCardItem = CSVCard.Instance().GetItem(kChallengeCardList[i]);
			if(kCardItem == null)
				continue;
			if(kCardItem.nCountry != (int)eCountryType)
				continue;

			// Rarity is checked on the material card, while the nation is checked on the card
			// itself.
			CSVCard.Item kCostItem = CSVCard.Instance().GetItem(kCardItem.nMaterialID);
			if(kCostItem == null)
				continue;

			if(kCostItem.nUncommon != (int)eCommonType)
				continue;

			kChallengeCardIDList.Add(kChallengeCardList[i]);
		}

		// 根据品质从小到大排序.
		bool bSort = false;
		// The list is sorted only if at least one card has quality below 5; if every card is 5 or
		// higher, it keeps the order of kChallengeCardList.
		for(int k = 0; k < kChallengeCardIDList.Count; ++k)
		{
			CSVCard.Item kCardItem = CSVCard.Instance().GetItem(kChallengeCardIDList[k]);
			if(kCardItem.nQuality < 5)
			{
				bSort = true;
				break;
			}
		}

		if(bSort)
		{
			kChallengeCardIDList.Sort(delegate(int data1, int data2)
			{
				CSVCard.Item kCardItem1 = CSVCard.Instance().GetItem(data1);
				CSVCard.Item kCardItem2 = CSVCard.Instance().GetItem(data2);
				if(kCardItem1 != null && kCardItem2 != null)
				{
					// Sorts by ascending quality; List.Sort is not stable, so cards of equal
					// quality may come out in any order.
					return kCardItem1.nQuality.CompareTo(kCardItem2.nQuality);
				}
				
				// A missing table entry compares as equal.
				return 0;
			});
		}

		return kChallengeCardIDList;
	}

	// 材料卡全局ID
	public List<int> GetAllMeterialCardList()
	{
		// Returns the live internal list, so a caller that changes it changes it for every later
		// caller.
		return kChallengeMeterialList;
	}
	
	//获取通关次数-功能等级
	public string GetMaxLevelIndexName(int nIndex)
	{
		string strName = string.Empty;
		// 0 means never fought and Max_Challenge_Count (15) means finished; any other value, such
		// as 7, is formatted into UI_Challenge_LevelCount.
		switch(nIndex)
		{
		case 0:
			strName = ConstString.UI_Challenge_NeverFight;
			break;
		case SYSChallengeSystem.Max_Challenge_Count: 
			{
				strName = ConstString.UI_Challenge_Finish;
			}
			break;
		default:
			{
				strName = string.Format(ConstString.UI_Challenge_LevelCount, nIndex);
			}
			break;
		}
		return strName;
	}
	
	
	//requst repeat challenge
	public void onReqRepeatChallenge(int nChallengeIndex)
	{
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(nChallengeIndex);

		// The index is sent as the single int parameter of a GameEvent.
		Game.Instance().GetNetMsgSender().Send( kEvent , ProtocolType.CS_Challenge_RepeatLevel);
		// Waits on SC_Challenge_RepeatResult, the message that Init registers OnRecRepeatResult
		// for.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_Challenge_RepeatResult,0.1f,5f);
	}

	public void OnRecRepeatResult(int iMsgType, System.IO.MemoryStream kStream)
	{
		// ResultInfo is replaced even when the cast yields null, so GetRepeatResult can return
		// null after a bad message.
		ResultInfo = NetReciever.m_kSerializer.Deserialize(kStream,null,typeof(sanguoprotocol.RepeatChallengeResultList)) as sanguoprotocol.RepeatChallengeResultList;

		if(ResultInfo != null && ResultInfo.kResult != null && ResultInfo.kResult.Count > 0)
		{
			// Show Event UI ,
			GameObject kUI = Singleton<UIManager>.Instance().ShowRepeatResult();
			// If the UI or its component is missing, the method returns before the dirty flag
			// below is raised.
			if(kUI == null)
				return;
			
			UIRepeatResult RepeatUI = kUI.GetComponent<UIRepeatResult>();
			if(RepeatUI == null)
				return;
			RepeatUI.SetData(Singleton<SYSRepeat>.Instance().GetRepeatResultData(ResultInfo));
			
			// Marks the repeat data dirty only after the UI has been given the result.
			PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_ChallengeRepeat);
		}

	}

	public sanguoprotocol.RepeatChallengeResultList GetRepeatResult()
	{
		return ResultInfo;
	}

	public string GetChallengeItemPath( int nIndex )
	{
		string tempPath = string.Empty;
		// Indices 0–4 and 5–9 share icons by index mod 5, so 7 gets the third icon; any other
		// index returns an empty path.
		switch(nIndex)
		{
		case 0:
		case 5:
			tempPath = "Common/ResouceIcon/Small/Icon_ChallengeItem1_Tex";
			break;
		case 1:
		case 6:
			tempPath = "Common/ResouceIcon/Small/Icon_ChallengeItem2_Tex";
			break;
		case 2:
		case 7:
			tempPath = "Common/ResouceIcon/Small/Icon_ChallengeItem3_Tex";
			break;
		case 3:
		case 8:
			tempPath = "Common/ResouceIcon/Small/Icon_ChallengeItem4_Tex";
			break;
		case 4:
		case 9:
			tempPath = "Common/ResouceIcon/Small/Icon_ChallengeItem5_Tex";
			break;
		default:
			break;
		}
		return tempPath;
	}




	
}
