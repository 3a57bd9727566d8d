/*
 * Caches the player's training book inventory and per-card book slot data pushed by the server,
 * answers queries that combine that data with the CSV config tables, and sends book and tech
 * requests. Init must run first: it registers the two receive handlers and computes the maximum
 * book level once from the book table. Each handler replaces its cached object wholesale and
 * raises a PlayerData dirty flag so listeners know to refresh. Queries scan the tables' m_kItems
 * dictionaries linearly. Request methods send a GameEvent whose intparam list carries the
 * arguments, then show a wait screen keyed on the reply message type.
 */
using System.Collections.Generic;

public class SysTrainingWarrior: Singleton<SysTrainingWarrior>
{
	/// <summary>
	/// GetCardWarriorAdvLevel uses this both as the minimum number of recognised equipped books and
	/// as the minimum number of entries in a tech's strLimit.
	/// </summary>
	const int GridCount_EachCard = 5;			// 每个卡牌兵书总格子数量
	/// <summary>
	/// Set only by InitMaxBookLevel, so it reads 0 until Init has run.
	/// </summary>
	int Max_Book_Level;
	/// <summary>
	/// Null until the first SC_TRANING_BOOK_INFO message arrives, then replaced by each later one.
	/// </summary>
	sanguoprotocol.TrainingBookInfo m_kTrainingBookInfo = null;	//玩家拥有兵书信息
	/// <summary>
	/// Null until the first SC_TRANING_CARD_INFO message arrives, then replaced by each later one.
	/// </summary>
	sanguoprotocol.TrainingCardInfo m_kTrainingCardInfo = null;	//玩家卡牌兵书兵法信息
	//------------------------------------------------
	public SysTrainingWarrior()
	{
		
	}
	//------------------------------------------------
	public void Init()
	{
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TRANING_BOOK_INFO, OnRecTrainingBookInfo);
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TRANING_CARD_INFO, OnRecTrainingCardInfo);
		// Reads the book table at call time, so the table must already be loaded when Init runs.
		InitMaxBookLevel();
	}
	//兵书相关========================================================
	void OnRecTrainingBookInfo(int iMsgType, System.IO.MemoryStream kStream)
	{
		// The `as` cast leaves the cache null if the deserialized object is of another type;
		// readers of the cache handle null as "no data".
		m_kTrainingBookInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.TrainingBookInfo)) as sanguoprotocol.TrainingBookInfo;
		PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_TrainingBookUpdate);
	}
	//------------------------------------------------
	public sanguoprotocol.TrainingBookInfo GetTrainingBookInfo()
	{
		return m_kTrainingBookInfo;
	}
	//----------------------------------------------
	public int GetTrainingBookCount()						//得到兵书的数量
	{
		int iCount = 0;
		if(m_kTrainingBookInfo == null || m_kTrainingBookInfo.kTrainingBookInfo == null)
		{
			return 0;
		}
		for(int i = 0; i < m_kTrainingBookInfo.kTrainingBookInfo.Count; i++)
		{
			// Adds each entry's iCount, so the result is the total number of books owned, not the
			// number of distinct kinds.
			iCount += m_kTrainingBookInfo.kTrainingBookInfo[i].iCount;
		}
		return iCount;
	}
	//兵团和兵书相关
	void OnRecTrainingCardInfo(int iMsgType, System.IO.MemoryStream kStream)
	{
		// Replaces all card slot data at once; GetTrainingCardData and GetCardWarriorAdvLevel read
		// from this cache.
		m_kTrainingCardInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.TrainingCardInfo)) as sanguoprotocol.TrainingCardInfo;
		PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_TrainingCardUpdate);

	}
	//------------------------------------------------
	public sanguoprotocol.TrainingCardInfo GetTrainingCardInfo()
	{
		return m_kTrainingCardInfo;
	}
	//------------------------------------------------
	public sanguoprotocol.TrainingCardData GetTrainingCardData(int nGuid)
	{
		if(m_kTrainingCardInfo == null || m_kTrainingCardInfo.kTrainingCardData == null)
		{
			return null;
		}
		sanguoprotocol.TrainingCardData data = null;
		// There is no break, so if several entries share a GUID the last one wins.
		for (int i = 0; i < m_kTrainingCardInfo.kTrainingCardData.Count; i++)
		{
			if (m_kTrainingCardInfo.kTrainingCardData[i].iGUID == nGuid)
			{
				data = m_kTrainingCardInfo.kTrainingCardData[i];
			}
		}
		return data;
	}
	//------------------------------------------------
	public int GetBookCSVIndex(int nType, int nLevel)					//通过类型和等级获取CSV影用
	{
		// Stays -1 when no row has both the type and the level; otherwise the first match in
		// dictionary enumeration order is returned.
		int nIndex = -1;
		foreach (var pair in CSVTrainingBookInfo.Instance().m_kItems)
		{
			CSVTrainingBookInfo.Item kItem = pair.Value;
			if (nType == kItem.nType && nLevel == kItem.nLevel)
			{
				nIndex = kItem.id;
				break;
			}
		}
		return nIndex;
	}

	//------------------------------------------------
	public int GetCardTotalBookAttrInfo(sanguoprotocol.TrainingCardData data, ECardAbility eType)  //获取已放置兵书的加成属性
	{
		int nAttrValue = 0;
		if(data == null || data.iBookID == null)
		{
			return nAttrValue;
		}
		// Each table row is checked against every slot, so a book id equipped in two slots counts
		// twice; for example, two slots holding a row with nWuli 10 give 20 for CA_Wuli. Ability
		// types other than the three listed add nothing.
		foreach (var pair in CSVTrainingBookInfo.Instance().m_kItems)	
		{
			CSVTrainingBookInfo.Item kItem = pair.Value;
			for (int i = 0; i < data.iBookID.Count; i++)
			{
				if (data.iBookID[i] == kItem.id)
				{
					switch (eType)
					{
						case ECardAbility.CA_Wuli:
							{
								nAttrValue += kItem.nWuli;
								break;
							}
						case ECardAbility.CA_Zhili:
							{
								nAttrValue += kItem.nZhili;
								break;
							}
						case ECardAbility.CA_Bingli:
							{
								nAttrValue += kItem.nBing;
								break;
							}
						default:
							{
								break;
							}
					}
				}
			}
		}
		return nAttrValue;
	}
	//--------------------------------
	public List<int> GetWarriorTypeList(int nCardCSVId)
	{
		List<int> kList = new List<int>();
		CSVTrainingWarriorInfo.Item item = CSVTrainingWarriorInfo.Instance().GetItem(nCardCSVId);
		// A card without a training row yields an empty list; otherwise the list always has
		// exactly two entries, tech type 1 then tech type 2.
		if (item == null)
		{
			return kList;
		}
		kList.Add(item.nTechType1);
		kList.Add(item.nTechType2);
		return kList;
	}
	//--------------------------------
	public CSVSoldireTech.Item GetDefaultWarriorItem(int nType)	//获取默认的兵法item
	{
		CSVSoldireTech.Item kResult = null;
		// Because the bound starts at 1, only rows of level 1 or lower qualify, and each match
		// tightens the bound; rows of levels 1, 2 and 3 yield the level-1 row. A type whose rows
		// are all above level 1 returns null.
		int nLevel = 1;
		foreach (var pair in CSVSoldireTech.Instance().m_kItems)
		{
			CSVSoldireTech.Item kItem = pair.Value;
			if (kItem.nType == nType && kItem.nLevel <= nLevel)
			{
				kResult = kItem;
				nLevel = kItem.nLevel;
			}
		}
		return kResult;
	}
	//--------------------------------
	public List<CSVSoldireTech.Item> GetAllCSVItemByType(int nType)
	{
		List<CSVSoldireTech.Item> kList = new List<CSVSoldireTech.Item>();
		foreach (var pair in CSVSoldireTech.Instance().m_kItems)
		{
			CSVSoldireTech.Item kItem = pair.Value;
			if (kItem.nType == nType && (kList.Contains(kItem) == false))
			{
				kList.Add(kItem);
			}
		}
		return kList;
	}
	//--------------------------------
	public List<int> GetAllCSVIDBySubType(List<int> kSubType)	//找到符合颜色的兵书CSVID
	{
		List<int> kList = new List<int>();
		foreach (var pair in CSVTrainingBookInfo.Instance().m_kItems)		//找到符合颜色的兵书CSVID
		{
			CSVTrainingBookInfo.Item kItem = pair.Value;
			for (int i = 0; i < kSubType.Count; i++)
			{
				// Keeps books whose colour matches any requested colour and of which the player
				// owns at least one; the Contains check stops an id being added twice when
				// kSubType repeats a colour.
				if (kItem.nColor == kSubType[i] && kList.Contains(kItem.id) == false)
				{
					int nCount = GetBookCount(kItem.id);					//玩家拥有该兵书
					if (nCount > 0)
					{
						kList.Add(kItem.id);
					}
				}
			}
		}
		return kList;
	}

	//get/*****************/
	//卡牌兵书兵法信息相关
	//--------------------------------------------------------
	public int GetCardTrainingAdvTechType(int nGuid)	//得到卡牌用来显示的兵法类型
	{
		// Returns -1 only when the card is not found.
		int iType = -1;
		//找到卡牌和兵书插槽信息
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		if (card == null)
		{
			return iType;
		}
		sanguoprotocol.TrainingCardData kTrainingCardData = Singleton<SysTrainingWarrior>.Instance().GetTrainingCardData(nGuid);
		if (kTrainingCardData != null)
		{
			iType = kTrainingCardData.iIndex;
			int iCardId = card.GetCsvId();
			List<int> kWarriorType = GetWarriorTypeList(iCardId);
			// The stored iIndex is used only if it is one of the card's two training tech types.
			// Otherwise, or when the card has no slot data, the card's own Militype is shown.
			if (kWarriorType.Contains(iType) == false)
			{
				iType = (int)card.Militype();
			}
		}
		else
		{
			iType = (int)card.Militype();
		}
		return iType;
	}
	//--------------------------------
	public CSVTrainingBookInfo.Item GetMeterialBookCSVItem(CSVTrainingBookInfo.Item kItem)	//得到兵书升级所需要的兵书
	{
		int nType = kItem.nType;
		int nLevel = kItem.nLevel;
		CSVTrainingBookInfo.Item kResult = null;
		foreach (var pair in CSVTrainingBookInfo.Instance().m_kItems)
		{
			CSVTrainingBookInfo.Item temp = pair.Value;
			// The material is the same type one level lower, so a level-1 book, or a gap in the
			// table, gives null; if several rows match, the last one enumerated wins.
			if (temp.nType == nType && temp.nLevel == nLevel -1)
			{
				kResult = temp;
			}
		}
		return kResult;
	}
	//--------------------------------
	public int GetBookCount(int nBookId)										//得到玩家拥有兵书的个数
	{
		int nCount = 0;
		if(m_kTrainingBookInfo == null || m_kTrainingBookInfo.kTrainingBookInfo == null || m_kTrainingBookInfo.kTrainingBookInfo.Count < 1)
		{
			return nCount;
		}
		for(int i = 0; i < m_kTrainingBookInfo.kTrainingBookInfo.Count; i++)
		{
			// Returns the iCount of the last matching entry, or 0 if there is none.
			if (m_kTrainingBookInfo.kTrainingBookInfo[i].iBookID == nBookId)
			{
				nCount = m_kTrainingBookInfo.kTrainingBookInfo[i].iCount;
			}
		}
		return nCount;
	}
	//send req/*****************/
	//兵书相关
	//请求兵书升级
	public void OnReqUpgradeBook(CSVTrainingBookInfo.Item kItem)//请求兵书升级
	{
		if (kItem == null)
		{
			return;
		}
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.intparam = new List<int>();
		// The payload is [book id]; the wait screen clears on the book-info reply that
		// OnRecTrainingBookInfo handles.
		kEvent.intparam.Add(kItem.id);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TRANING_BOOK_LEVEL_UP);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TRANING_BOOK_INFO, 0.1f, 5.0f);
	}
	//--------------------------------
	public void OnReqDescomposeBook(CSVTrainingBookInfo.Item kItem, int nCount)				//分解兵书
	{
		if (kItem == null)
		{
			return;
		}
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(kItem.id);
		// The payload is [book id, count]; nCount is sent as given.
		kEvent.intparam.Add(nCount);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TRANING_BOOK_DECOMPOSE);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TRANING_BOOK_INFO, 0.1f, 5.0f);
	}
	//兵团插槽兵书相关
	//-------------------------------------------
	public void OnReqUseTrainingBook(int nGuid, int nIndex, CSVTrainingBookInfo.Item kItem)						//使用兵书
	{
		if (kItem == null)
		{
			return;
		}
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.intparam = new List<int>();
		// The payload is [card guid, slot index, book id]; the reply awaited is card info, not
		// book info.
		kEvent.intparam.Add(nGuid);
		kEvent.intparam.Add(nIndex);
		kEvent.intparam.Add(kItem.id);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TRANING_BOOK_USE);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TRANING_CARD_INFO, 0.1f, 5.0f);
	}
	//---------------------------------------
	public void OnReqUnUseTrainingBook(int nGuid, int nIndex)												//卸载兵书
	{
		// The payload is [card guid, slot index], and there is no guard on either value.
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.intparam = new List<int>();
		kEvent.intparam.Add(nGuid);
		kEvent.intparam.Add(nIndex);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TRANING_BOOK_UNUSE);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TRANING_CARD_INFO, 0.1f, 5.0f);
	}
	//---------------------------------------
	public void OnReqUseTrainingWarriors(int nGuid, int nIndex)											//使用兵种
	{
		if (nGuid == SYSCardSystem.INVALID_GUID)
		{
			return;
		}
		sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
		kEvent.intparam = new List<int>();
		// The payload is [card guid, tech index], sent only for a valid guid.
		kEvent.intparam.Add(nGuid);
		kEvent.intparam.Add(nIndex);
		Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TRANING_TECH_USE);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TRANING_CARD_INFO, 0.1f, 5.0f);
	}
	//-------------------------------------------
	// 兵书兵种解释界面函数
	//以下通过CSV获取 able==========================================>
	public CSVSoldireTech.Item GetTrainingTechCSVItem(int nType, int nLevel)
	{
		CSVSoldireTech.Item kResult = null;
		foreach (var pair in CSVSoldireTech.Instance().m_kItems)
		{
			CSVSoldireTech.Item kItem = pair.Value;
			// Returns the last exact type-and-level match, or null if none.
			if (kItem.nType == nType && kItem.nLevel == nLevel)
			{
				kResult = kItem;
			}
		}
		return kResult;
	}
	//-------------------------------------------
	public int GetCardWarriorAdvLevel(int nGuid, int nType)	//获取兵种兵法等级
	{
		int nLevel = 0;
		if (m_kTrainingCardInfo == null || m_kTrainingCardInfo.kTrainingCardData == null)
		{
			return nLevel;
		}
		if (nGuid == SYSCardSystem.INVALID_GUID)
		{
			return nLevel;
		}

		// Collects the levels of equipped books in slot order. Ids with no table row are skipped,
		// so an unknown book drops the count below five and yields level 0.
		List<int> nAdvLevel = new List<int>();
		//得到兵书等级
		for (int i = 0; i < m_kTrainingCardInfo.kTrainingCardData.Count; i++)
		{
			if (m_kTrainingCardInfo.kTrainingCardData[i].iGUID == nGuid)
			{
				int nCount = m_kTrainingCardInfo.kTrainingCardData[i].iBookID.Count;
				for (int j = 0; j < nCount; j++)
				{
					int nCsvId = m_kTrainingCardInfo.kTrainingCardData[i].iBookID[j];
					CSVTrainingBookInfo.Item kItem = CSVTrainingBookInfo.Instance().GetItem(nCsvId);
					if (kItem != null)
					{
						nAdvLevel.Add(kItem.nLevel);			//得到兵书等级，根据玩家当前已装备兵书的个数来
					}
				}
				// Only the first entry for this GUID is examined.
				break;
			}
		}
		//得到最大的兵种兵书等级
		if (nAdvLevel.Count < GridCount_EachCard)	//首先根据卡牌已装配的兵书数目来，一定要5个兵书才有等级
		{
			return nLevel;
		}
		//根据兵团时何兵种得到最大兵种兵书的等级
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		if(card == null)
		{
			return 0;
		}
		CSVTrainingWarriorInfo.Item item = CSVTrainingWarriorInfo.Instance().GetItem(card.GetCsvId());
		if (item == null)
		{
			return 0;
		}
		int nTechType = 0;
		// 1 selects the first tech type; any other value, including the 0 that
		// GetCurTrainingAdvTechId passes when IndexOf finds nothing, selects the second.
		if (nType == 1)
		{
			nTechType = item.nTechType1;
		}
		else
		{
			nTechType = item.nTechType2;
		}
		List<CSVSoldireTech.Item> kCsvItem = GetSoldierTechItemlist(nTechType);	//这个兵种对应的兵法
		int nTempLevel = 0;
		for (int i = 0; i < kCsvItem.Count; i++)
		{
			// Each '|' entry is the minimum book level for the slot at the same position. If any
			// tech row has fewer than five entries, the whole method returns 0, not just that row.
			string[] arrLimit = kCsvItem[i].strLimit.Split('|');
			//一定要有5个等级
			if (arrLimit.Length < GridCount_EachCard)
			{
				return 0;
			}
			for (int j = 0; j < arrLimit.Length; j++)
			{
				// int.Parse throws FormatException on a non-numeric entry. A row qualifies only if
				// every slot meets its limit: book levels [3,3,2,4,5] pass "2|2|2|2|2" but fail
				// "3|3|3|3|3" at the third slot.
				int nLimit = int.Parse(arrLimit[j]);
				if (nAdvLevel[j] < nLimit)
				{
					break;
				}
				if (j == arrLimit.Length - 1)
				{
					// Keeps the highest level among all qualifying rows, independent of table
					// order.
					nTempLevel = (nTempLevel < kCsvItem[i].nLevel ? kCsvItem[i].nLevel : nTempLevel);
				}
			}
		}
		nLevel = nTempLevel;
		return nLevel;
	}
	//--------------------------------
	public List<CSVSoldireTech.Item> GetSoldierTechItemlist(int nType)		//通过兵种类型获取兵法列表
	{
		List<CSVSoldireTech.Item> kCSVItems = new List<CSVSoldireTech.Item>();
		foreach (var pair in CSVSoldireTech.Instance().m_kItems)
		{
			CSVSoldireTech.Item kItem = pair.Value;
			if (kItem.nType == nType)
			{
				kCSVItems.Add(kItem);
			}
		}
		return kCSVItems;
	}
	//-------------------------------------------
	void SortList(List<int> kList)
	{
		kList.Sort(CompareZhanliFunc);
	}
	//-------------------------------------------
	int CompareZhanliFunc(int n1, int n2)
	{
		// Subtracting n1 from n2 sorts in descending order, so [1,5,3] becomes [5,3,1].
		return n2 - n1;
	}
	//-------------------------------------------
	public int GetCurTrainingAdvTechId(int nGuid)	//根据玩家装备的兵书自动显示兵种对应的兵法，如果没有装备则显示兵种对应的初级兵法
	{
		// Stays 0 when the card is missing, its CSV row is missing, or no tech row matches.
		int nTechCsvId = 0;
		//找到卡牌和兵书插槽信息
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		if (card == null)
		{
			return 0;
		}
		sanguoprotocol.TrainingCardData kTrainingCardData = GetTrainingCardData(nGuid);
		//如果没有兵书插槽相关信息，表明没有装备兵书
		if (kTrainingCardData == null)
		{
			//通过遍历找到默认兵种
			CSVCard.Item kItem = CSVCard.Instance().GetItem(card.GetCsvId());
			if (kItem == null)
			{
				return 0;
			}
			int iMiliType = kItem.nMiliType;
			foreach(var pair in CSVSoldireTech.Instance().m_kItems)
			{
				CSVSoldireTech.Item kTech = pair.Value;
				if (kTech.nType == iMiliType && kTech.nLevel == 1)
				{
					nTechCsvId = kTech.id;
				}
			}
		}
		else
		{
			int iType = kTrainingCardData.iIndex;
			List<int> kWarriorType = GetWarriorTypeList(card.GetCsvId());
			// IndexOf gives 0 or 1 for a listed type, and +1 maps it to the 1/2 convention of
			// GetCardWarriorAdvLevel.
			int nLevel = GetCardWarriorAdvLevel(nGuid, kWarriorType.IndexOf(iType) + 1);
			if (kWarriorType.Contains(iType))
			{
				foreach (var pair in CSVSoldireTech.Instance().m_kItems)
                {
                    CSVSoldireTech.Item kTech = pair.Value;
                    // Matches only a row at exactly the computed level, so when
                    // GetCardWarriorAdvLevel returns 0 the id stays 0 unless the table has level-0
                    // rows.
                    if (kTech.nType == iType && kTech.nLevel == nLevel)
                    {
                        nTechCsvId = kTech.id;
                    }
                }
			}
			else
			{
				// A selected type that is not one of the card's training types falls back to the
				// level-1 tech of card.Militype().
				iType = (int)card.Militype();
				foreach (var pair in CSVSoldireTech.Instance().m_kItems)
				{
					CSVSoldireTech.Item kTech = pair.Value;
					// The level-1 row of the card's military type is used as the default.
					if (kTech.nType == iType && kTech.nLevel == 1)
					{
						nTechCsvId = kTech.id;
					}
				}
			}
		}
		return nTechCsvId;
	}
	//-------------------------------------------
	public sanguoprotocol.CardAttr GetTrainingAttr(int nGuid)
	{
		// All three values stay 0 for an invalid guid or for a card with no slot data.
		sanguoprotocol.CardAttr kAttr = new sanguoprotocol.CardAttr();
		kAttr.iWuli = 0;
		kAttr.iZhili = 0;
		kAttr.iBingli = 0;
		if (nGuid == SYSCardSystem.INVALID_GUID)
		{
			return kAttr;
		}
		//找到卡牌和兵书插槽信息
		sanguoprotocol.TrainingCardData kTrainingCardData = GetTrainingCardData(nGuid);
		if (kTrainingCardData == null)
		{
			return kAttr;
		}
        //首先根据卡牌onGuid找到兵种信息计算兵法加成
        int nTechCsvId = GetCurTrainingAdvTechId(nGuid);
        float fWuli = 0;
        float fZhili = 0;
        float fBingli = 0;
        CSVSoldireTech.Item kTech = CSVSoldireTech.Instance().GetItem(nTechCsvId);
        if (kTech != null)
        {
            // Tech values are percentages of the card's base ability; nWuli 20 on a base of 300
            // gives 60.0.
            fWuli = kTech.nWuli / 100.0f * Singleton<SYSCardSystem>.Instance().GetCardBase(nGuid, ECardAbility.CA_Wuli);
            fZhili = kTech.nZhili / 100.0f * Singleton<SYSCardSystem>.Instance().GetCardBase(nGuid, ECardAbility.CA_Zhili);
            fBingli = kTech.nBing / 100.0f * Singleton<SYSCardSystem>.Instance().GetCardBase(nGuid, ECardAbility.CA_Bingli);
        }
        //然后根据已装备兵书计算加成
        //找到卡牌和兵书插槽信息
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        // A missing card, or a null iBookID list below, returns zeros even if tech bonuses were
        // computed above.
        if (card == null)
        {
            return kAttr;
        }
        int iWuli = 0;
        int iZhili = 0;
        int iBingli = 0;
		if(kTrainingCardData.iBookID == null)
		{
			return kAttr;
		}
        for (int i = 0; i < kTrainingCardData.iBookID.Count; i++)
        {
			// Each equipped book adds its flat values; ids with no table row are skipped.
			CSVTrainingBookInfo.Item kItem = CSVTrainingBookInfo.Instance().GetItem(kTrainingCardData.iBookID[i]);
			if (kItem != null)
			{

				iWuli += kItem.nWuli;
				iZhili += kItem.nZhili;
				iBingli += kItem.nBing;
			}
        }

        // The fractional tech bonus is truncated before the flat book bonus is added; 60.7 plus 15
        // gives 75.
        kAttr.iWuli = (int)fWuli + iWuli;
        kAttr.iZhili = (int)fZhili + iZhili;
        kAttr.iBingli = (int)fBingli + iBingli;

		return kAttr;
	}
	// 获取能够用当前等级兵书升级多少个兵书
	public int GetCanGetBookCount(int nBookId)
	{
		// Counts how many copies of this book could be made from owned books one level lower; for
		// example, nNeedCount 3 with 10 owned gives 3. Level-1 books return 0.
		int nNum = 0;
		CSVTrainingBookInfo.Item item = CSVTrainingBookInfo.Instance().GetItem(nBookId);
		if (null == item)
		{
			return nNum;
		}
		int nLevel = item.nLevel;
		if (1 == nLevel)
		{
			return nNum;
		}
		int nLevelType = item.nType;
		// If no lower-level row exists, the id is -1 and GetBookCount normally returns 0 for it.
		int nId = GetBookCSVIndex(nLevelType, nLevel - 1);
		nNum = GetBookCount(nId) / item.nNeedCount;
		return nNum;
	}

	/// <summary>
	/// Sums GetCanGetBookCount over every book row at this level, across all types.
	/// </summary>
	public int GetCanGetBookCountByLevel(int nLevel)
	{
		List<int> kId = new List<int>();
		foreach(var pair in CSVTrainingBookInfo.Instance().m_kItems)
		{
			CSVTrainingBookInfo.Item item = pair.Value;
			if (item.nLevel == nLevel)
			{
				kId.Add(item.id);
			}
		}
		int nCount = 0;
		for (int i = 0; i < kId.Count; i++)
		{
			nCount += GetCanGetBookCount(kId[i]);
		}
		return nCount;
	}
	//获得某兵法的战法
	public List<int> GetSoldierZhanfa(int nId)
	{
		List<int> zhanfa = new List<int>();
		CSVSoldireTech.Item item = CSVSoldireTech.Instance().GetItem(nId);
		if (null == item)
		{
			return zhanfa;
		}
		// Each '|'-separated entry in strZhanFa is parsed as an integer id, in order.
		string[] zhanfaId = item.strZhanFa.Split('|');
		for (int i = 0; i < zhanfaId.Length; i++)
		{
			zhanfa.Add(int.Parse(zhanfaId[i]));
		}
		return zhanfa;
	}
	//得到兵书的最高等级
	void InitMaxBookLevel()
	{
		// Stays 0 if the book table has no rows.
		Max_Book_Level = 0;
		foreach (var pair in CSVTrainingBookInfo.Instance().m_kItems)
		{
			CSVTrainingBookInfo.Item item = pair.Value;
			if (item.nLevel > Max_Book_Level)
			{
				Max_Book_Level = item.nLevel;
			}
		}
	}
	public int GetMaxBookLevel()
	{
		// Value computed by InitMaxBookLevel during Init.
		return Max_Book_Level;
	}
}
