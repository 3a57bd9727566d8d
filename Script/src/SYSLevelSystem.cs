/*
 * Level and tuitu helpers. Init registers a money-spend event handler and two broadcast parsers;
 * Exit unregisters only the event handler. Update polls PlayerData's tuitu-reward dirty flag and,
 * on change, reloads the claimed reward indexes and broadcasts MN_TuituReward_Update. HasGetReward
 * and GetTuituRewardState read that list. The other methods are lookups over CSV tables and a
 * per-type chapter index store.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;
using System;



public class SYSLevelSystem : Singleton<SYSLevelSystem>
{
	private bool	m_bDirtyFlag = false;
	/// <summary>
	/// Starts at -1, so the first Update reloads unless PlayerData also reports -1.
	/// </summary>
	private int		m_nDirtyFlag = -1;
	/// <summary>
	/// Indexes of tuitu rewards already claimed; this is the asset's own list, assigned by Update.
	/// </summary>
	private List<int>	m_lnStatus = new List<int>();
	private int			m_nLastTuiTuType = -1;
	/// <summary>
	/// Chapter index per level type; the getter returns -1 for a type that was never set.
	/// </summary>
	private Dictionary<int, int> m_kDicCurChapterIndex = new Dictionary<int, int>();
	public void Init()
	{
		MessageDispatcher.Instance().RegeditEventFunc(GameEventType.COST_MONEY, OnShopEvent);
		// register broadcast parser
		Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Level,LevelParser);
		Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Challenge,ChallengeParser);
	}

	/// <summary>
	/// Needs exactly one string and one int; the int is a map id. The scan stops at the first
	/// CSVLevel row with that nMap. Type 0 is named normal, type 1 hero, and any other type returns
	/// false. Format slots are the player name, the chapter id and the level name.
	/// </summary>
	public bool LevelParser(int nBroadcastID,List<string> strParam,List<int> intParam,out string strOutput)
	{
		strOutput = null;
		if(nBroadcastID != (int)EBroadcastType.EB_Level)
			return false;
		if(strParam.Count != 1)
			return false;
		if(intParam.Count != 1)
			return false;
		int iMapId = intParam[0];
		string strName = strParam[0];
		string strFormat = UTF8String.BroadcastFormatter(EBroadcastType.EB_Level);
		foreach(KeyValuePair<int,CSVLevel.Item> item in CSVLevel.Instance().m_kItems )
		{
			if(item.Value.nMap == iMapId)
			{
				string strLevelName = null;
				if(item.Value.nType == 0)
				{
					strLevelName = ConstString.LevelNormal;
				}
				else
					if(item.Value.nType == 1)
					{
						strLevelName = ConstString.LevelHero;
					}
					else
					{
						return false;
					}
				strOutput =  string.Format(strFormat,strName,item.Value.strChapterID,strLevelName);
				break;

			}
		}
		return true;
	}

	/// <summary>
	/// The int is a CSVLevelBossBattle id; the section name of its nSubLevel5 level fills slot {1}.
	/// </summary>
	public bool ChallengeParser(int nBroadcastID,List<string> strParam,List<int> intParam,out string strOutput)
	{
		strOutput = null;
		if(nBroadcastID != (int)EBroadcastType.EB_Challenge)
			return false;
		if(strParam.Count != 1)
			return false;
		if(intParam.Count != 1)
			return false;
		int iWadrenId = intParam[0];
		string strName = strParam[0];
		string strFormat = UTF8String.BroadcastFormatter(EBroadcastType.EB_Challenge);
		CSVLevelBossBattle.Item kIteminfo = CSVLevelBossBattle.Instance().GetItem(iWadrenId);
		if(kIteminfo == null)
			return false;
		CSVLevel.Item kItem = CSVLevel.Instance().GetItem(kIteminfo.nSubLevel5);
		if(kItem == null)
			return false;
		string strLevelName = kItem.strSectionName;
		strOutput = string.Format(strFormat,strName,strLevelName);
		return true;
	}

	// tuitu code
	public void Update()
	{
		// Reloads only when PlayerData's dirty flag differs from the stored one.
		if(m_nDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TuituReward))
		{
			if(m_lnStatus != null && m_lnStatus.Count > 0)
			{
				m_lnStatus = new List<int>();
			}
			SCTuituRewardAsset TuituLevelAsset = PlayerData.Instance().GetDataObject<SCTuituRewardAsset>(DataTypeIndex.DTI_TuituReward);
			// Returning before storing the flag means every later Update retries until the asset
			// exists.
			if(TuituLevelAsset == null)
				return;
			m_lnStatus = TuituLevelAsset.status;
			m_nDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TuituReward);
			MessageHelper.Broadcast(MessageName.MN_TuituReward_Update);
		}
	}

	public void Exit()
	{
		MessageDispatcher.Instance().UnRegeditEventFunc(GameEventType.COST_MONEY, OnShopEvent);
	}

	public bool GetDirtyFlag()
	{
		return m_bDirtyFlag;
	}
	
	public bool HasGetReward(int nIndex)
	{
		if(m_lnStatus != null)
			return m_lnStatus.Contains(nIndex);
		return false;
	}

	/// <summary>
	/// Reads the last game event from PlayerData and ignores all but COST_MONEY; intparam[0] is
	/// forwarded as the money type.
	/// </summary>
	void OnShopEvent()
	{
		GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
		if(kGameEvent.eventtype != GameEventType.COST_MONEY)
		{
			return;
		}
		int nType = kGameEvent.intparam[0];
		MessageHelper.Broadcast<int>(MessageName.MN_ClearMoneyState, nType);
	}

	/// <summary>
	/// Each of the five warrior slots with a CSVLevelWarriors row adds the truncated sum of force,
	/// intelligence and troops, doubled. For example 10.5+20+30.7=61.2 becomes 61, then 122. A
	/// missing level gives 0.
	/// </summary>
	public int GetLevelNPCZhanli(int iLevel)
	{
		CSVLevel.Item levelItem = CSVLevel.Instance().GetItem(iLevel);
		if(levelItem == null)
		{
			return 0;
		}
		int iSumZhanli = 0;
		CSVLevelWarriors.Item warriorItem = null;
		warriorItem = CSVLevelWarriors.Instance().GetItem(levelItem.nWarrior0);
		if(warriorItem != null)
		{
			iSumZhanli += (int)(warriorItem.fForce + warriorItem.fIntelligence + warriorItem.fTroops) * 2;
		}
		warriorItem = CSVLevelWarriors.Instance().GetItem(levelItem.nWarrior1);
		if(warriorItem != null)
		{
			iSumZhanli += (int)(warriorItem.fForce + warriorItem.fIntelligence + warriorItem.fTroops) * 2;
		}
		warriorItem = CSVLevelWarriors.Instance().GetItem(levelItem.nWarrior2);
		if(warriorItem != null)
		{
			iSumZhanli += (int)(warriorItem.fForce + warriorItem.fIntelligence + warriorItem.fTroops) * 2;
		}
		warriorItem = CSVLevelWarriors.Instance().GetItem(levelItem.nWarrior3);
		if(warriorItem != null)
		{
			iSumZhanli += (int)(warriorItem.fForce + warriorItem.fIntelligence + warriorItem.fTroops) * 2;
		}
		warriorItem = CSVLevelWarriors.Instance().GetItem(levelItem.nWarrior4);
		if(warriorItem != null)
		{
			iSumZhanli += (int)(warriorItem.fForce + warriorItem.fIntelligence + warriorItem.fTroops) * 2;
		}
		return iSumZhanli;
	}
	public void SetCurLevelIndexByType(int nType , int nIndex)
	{
		// Adds the type on first use and overwrites it afterwards.
		if( !m_kDicCurChapterIndex.ContainsKey(nType)) 
		{
			m_kDicCurChapterIndex.Add(nType,nIndex);
		}
		else
		{
			m_kDicCurChapterIndex[nType] = nIndex;
		}
	}
	public int GetCurLevelIndexByType(int nType)
	{
		if(!m_kDicCurChapterIndex.ContainsKey(nType))
			return -1;
		return m_kDicCurChapterIndex[nType];
	}

	public List<ResData> GetLevelReward(int nLevelID)
	{
		// Every CSVMagicWeaponBag row whose nEntry equals the level's drop bag id adds one reward,
		// provided its item has a CSVResourceItem row. A missing level gives an empty list.
		List<ResData> kRewardList = new List<ResData>();
		// normal reward
		CSVLevel.Item itemLevel = CSVLevel.Instance().GetItem(nLevelID);
		if(itemLevel == null)
		{
			return kRewardList;
		}
		int nDropBagID = itemLevel.nDropBagID;
		foreach(CSVMagicWeaponBag.Item kItem in CSVMagicWeaponBag.Instance().m_kItems.Values)
		{
			if(kItem.nEntry == nDropBagID)
			{
				CSVResourceItem.Item kItemItem = CSVResourceItem.Instance().GetItem(kItem.nItemID);
				if(kItemItem != null)
				{
					kRewardList.Add(SYSInfoSystem.Instance().FormatReward(kItemItem.nItemClass,kItemItem.nItemType.ToString(),kItemItem.nItemCount));
				}
			}
		}
		return kRewardList;
	}

	//认为一定有模型，用列表表示level_warriors里面所有不为0的nDressModelId
	public List<int> GetLevelWarriors(int iLevel)
	{
		List<int> iLevelWarriorsList = new List<int>();
		CSVLevel.Item item = CSVLevel.Instance().GetItem(iLevel);
		if(item == null)
		{
			// A missing level yields an empty list.
			return iLevelWarriorsList;
		}
		if(item.nWarrior0 > 0)
		{
			iLevelWarriorsList.Add(item.nWarrior0);
		}
		if(item.nWarrior1 > 1)
		{
			iLevelWarriorsList.Add(item.nWarrior1);
		}
		if(item.nWarrior2 > 2)
		{
			iLevelWarriorsList.Add(item.nWarrior2);
		}
		if(item.nWarrior3 > 3)
		{
			iLevelWarriorsList.Add(item.nWarrior3);
		}
		if(item.nWarrior4 > 4)
		{
			iLevelWarriorsList.Add(item.nWarrior4);
		}
		return iLevelWarriorsList;
	}

	public List<Vector3> GetLevelStrategyParam(int nCSVID)
	{
		// Each of the five slots becomes Vector3(x, z, operation), with the operation stored in
		// the z component. A slot is skipped only when all three values are zero, and slot order
		// is kept.
		List<Vector3> kParams = new List<Vector3>();
		CSVStrategy.Item kItem = CSVStrategy.Instance().GetItem(nCSVID);
		if(kItem == null)
		{
			return kParams;
		}
		if(kItem.fx0 != 0 || kItem.fz0 != 0 || kItem.nOperation0 != 0)
		{
			kParams.Add(new Vector3(kItem.fx0,kItem.fz0,kItem.nOperation0));
		}
		if(kItem.fx1 != 0 || kItem.fz1 != 0 || kItem.nOperation1 != 0)
		{
			kParams.Add(new Vector3(kItem.fx1,kItem.fz1,kItem.nOperation1));
		}
		if(kItem.fx2 != 0 || kItem.fz2 != 0 || kItem.nOperation2 != 0)
		{
			kParams.Add(new Vector3(kItem.fx2,kItem.fz2,kItem.nOperation2));
		}
		if(kItem.fx3 != 0 || kItem.fz3 != 0 || kItem.nOperation3 != 0)
		{
			kParams.Add(new Vector3(kItem.fx3,kItem.fz3,kItem.nOperation3));
		}
		if(kItem.fx4 != 0 || kItem.fz4 != 0 || kItem.nOperation4 != 0)
		{
			kParams.Add(new Vector3(kItem.fx4,kItem.fz4,kItem.nOperation4));
		}
		return kParams;
	}

	public void SetLastTuiTuType(int nType)
	{
		m_nLastTuiTuType = nType;
	}

	public int GetLastTuiTuType()
	{
		return m_nLastTuiTuType;
	}

	public string GetTuituRewardState(int nMapId)
	{
		// Builds one '1' or '0' per phase reward row, each prepended, so the last id's flag ends
		// up leftmost. For example, three rows where only the first is claimed give "001". Ids
		// with no CSVPhaseReward row add nothing.
		List<int> kPhaseRewardItemIDList = SYSInfoSystem.Instance().GetPhaseRewardCsvItem(ERewardBoxType.ERB_TUITU,nMapId);

		string strResult = string.Empty;
		for(int i=0;i<kPhaseRewardItemIDList.Count;i++)
		{
			CSVPhaseReward.Item itemPR = CSVPhaseReward.Instance().GetItem(kPhaseRewardItemIDList[i]);
			if(itemPR == null)
			{
				continue;
			}
			else
			{
				strResult = (HasGetReward(itemPR.nIndex) ? "1":"0") + strResult;
			}
		}
		return strResult;
	}
}
