/*
 * Builds an accumulation activity from its CSVActivity row and answers reward and state queries
 * for it. InitEx reads the cycle type, concern type, step count, eight step thresholds and
 * '|'-separated box names, and fails when no reward row is found under the activity id. The query
 * methods that take an activity id re-read CSVActivity, the reward tables and the player's
 * progress from SYSActivitySystem instead of the instance fields. GetAccumulationActivityDataList
 * ties them together, building one ActivityData per step. OnReqAccumulationReward sends a claim
 * request, and OnAcivityEvent passes a server reward notice to m_kOnRewarded.
 */
using System.Collections.Generic;
using sanguoprotocol;

public class SYSActivityAccumulation : SYSAcivityBase
{
	/// <summary>
	/// Cast straight from nParam1, so declaration order fixes the values: CYCLE 0, ONCE 1, STEP 2,
	/// IDEPENDENT 3, NULL 4. ONCE and CYCLE are judged by the single threshold in nParam4, while
	/// STEP and IDEPENDENT use per-step thresholds and per-step flags.
	/// </summary>
	public enum CYCLETYPE
	{
		CYCLE_TYPE_CYCLE,
		CYCLE_TYPE_ONCE,
		CYCLE_TYPE_STEP,
		CYCLE_TYPE_IDEPENDENT,
		CYCLE_TYPE_NULL
	}

	/// <summary>
	/// REWARDED has value 1, the same value OnReqAccumulationReward writes into slot 1 of its
	/// request and the one OnAcivityEvent looks for in slot 1 of a notice.
	/// </summary>
	public enum ACTIVITYEVENTTYPE
	{
		EVENT_TYPE_NOE,
		EVENT_TYPE_REWARDED,
		EVENT_TYPE_COUNT
	}

	public delegate void OnRewarded(int iStep, int iRewardIndex);

	public struct Reward
	{
		public int iRewardType;

		public int iRewardNum;
	}

	/// <summary>
	/// Matches the eight threshold columns nParam4 to nParam11 and the length of m_iStepThresholds.
	/// </summary>
	public const int MAX_REWARD_STEP_NUM = 8;

	public SYSActivityAccumulation.CYCLETYPE m_cycleType;

	public CONCERNTYPE m_concernType;

	/// <summary>
	/// Read from nParam3, but GetStepNum does not use it and counts reward rows instead.
	/// </summary>
	public int m_iStepNum;

	public int[] m_iStepThresholds = new int[8];

	public string m_strNotice1;

	public string m_strNotice2;

	/// <summary>
	/// InitEx appends to this list and never clears it, so a second InitEx call on the same
	/// instance adds the names again.
	/// </summary>
	public List<string> m_treasureBoxNames = new List<string>();

	/// <summary>
	/// Called by OnAcivityEvent with the step and reward index from a REWARDED notice. When it is
	/// null, the notice is dropped.
	/// </summary>
	public SYSActivityAccumulation.OnRewarded m_kOnRewarded;

	public override bool InitEx(CSVActivity.Item rItem)
	{
		this.m_cycleType = (SYSActivityAccumulation.CYCLETYPE)rItem.nParam1;
		this.m_concernType = (CONCERNTYPE)rItem.nParam2;
		this.m_iStepNum = rItem.nParam3;
		// Threshold i comes from column nParam(4+i), the same mapping GetStepThreshold uses, so
		// the two must change together.
		this.m_iStepThresholds[0] = rItem.nParam4;
		this.m_iStepThresholds[1] = rItem.nParam5;
		this.m_iStepThresholds[2] = rItem.nParam6;
		this.m_iStepThresholds[3] = rItem.nParam7;
		this.m_iStepThresholds[4] = rItem.nParam8;
		this.m_iStepThresholds[5] = rItem.nParam9;
		this.m_iStepThresholds[6] = rItem.nParam10;
		this.m_iStepThresholds[7] = rItem.nParam11;
		this.m_strNotice1 = rItem.strParam1;
		this.m_strNotice2 = rItem.strParam2;
		// Split keeps empty pieces, so "a||b" yields three names, the middle one empty.
		string[] array = rItem.strParam3.Split(new char[]
		{
			'|'
		});
		string[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			string item = array2[i];
			this.m_treasureBoxNames.Add(item);
		}
		// Success depends only on a reward row existing under the activity id. The row itself is
		// not kept.
		CSVAccumulationActivityRewards.Item item2 = CSVAccumulationActivityRewards.Instance().GetItem(rItem.id);
		if (item2 == null)
		{
			return false;
		}
		return true;
	}

	public override void OnAcivityEvent(GameEvent kGameEvent)
	{
		// Slot 0 is not read here. Slot 1 holds the event type, so an event with fewer than two
		// slots is ignored.
		if (kGameEvent.intparam.Count <= 1)
		{
			return;
		}
		SYSActivityAccumulation.ACTIVITYEVENTTYPE eventType = (SYSActivityAccumulation.ACTIVITYEVENTTYPE)kGameEvent.intparam[1];
		SYSActivityAccumulation.ACTIVITYEVENTTYPE currentType = eventType;
		if (currentType == SYSActivityAccumulation.ACTIVITYEVENTTYPE.EVENT_TYPE_REWARDED)
		{
			// A reward notice carries the step in slot 2 and the reward index in slot 3. Shorter
			// notices are dropped instead of being indexed past the end.
			if (kGameEvent.intparam.Count < 4)
			{
				return;
			}
			int iStep = kGameEvent.intparam[2];
			int iRewardIndex = kGameEvent.intparam[3];
			if (this.m_kOnRewarded != null)
			{
				this.m_kOnRewarded(iStep, iRewardIndex);
			}
		}
	}

	/// <summary>
	/// Only STEP activities can finish. A STEP activity is finished when the player has no progress
	/// record or a non-zero rewarded count. Every other cycle type reports unfinished.
	/// </summary>
	public override bool IsFinished()
	{
		if (this.m_cycleType != SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP)
		{
			return false;
		}
		AccumulationActivityPlayerData accumulationActivityPlayerDataById = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(this.m_iAcivityID);
		return accumulationActivityPlayerDataById == null || accumulationActivityPlayerDataById.iRewardedTimes != 0;
	}

	/// <summary>
	/// Non-STEP activities always count as joined. A STEP activity counts as joined once
	/// SYSActivitySystem holds a progress record for it.
	/// </summary>
	public override bool IsJoined()
	{
		if (this.m_cycleType != SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP)
		{
			return true;
		}
		AccumulationActivityPlayerData accumulationActivityPlayerDataById = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(this.m_iAcivityID);
		return accumulationActivityPlayerDataById != null;
	}

	/// <summary>
	/// nStep is 1-based. If the special table has rows for the activity, that list is returned for
	/// every step. Otherwise step n reads row n-1 of GetAccumulationActivityItem, and each of its
	/// seven goods slots with a non-zero type becomes one ResData. With three rows, nStep 2 reads
	/// row index 1, while nStep 0 or 4 logs a debug line and returns an empty list.
	/// </summary>
	public List<ResData> GetStepRewardDataList(int nActivityId, int nStep)
	{
		List<ResData> list = new List<ResData>();
		list = this.GetSpecialRewardDataList(nActivityId);
		if (list.Count > 0)
		{
			return list;
		}
		List<CSVAccumulationActivityRewards.Item> accumulationActivityItem = this.GetAccumulationActivityItem(nActivityId);
		if (nStep - 1 < 0 || nStep - 1 >= accumulationActivityItem.Count)
		{
			SYSInfoSystem.Instance().ShowDebugInfo(string.Concat(new object[]
			{
				"nActivityId ",
				nActivityId,
				" nStep ",
				nStep,
				" error"
			}));
			return list;
		}
		CSVAccumulationActivityRewards.Item item = accumulationActivityItem[nStep - 1];
		if (item.nGood1Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood1Type, item.sGood1Param, item.nGood1Count));
		}
		if (item.nGood2Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood2Type, item.sGood2Param, item.nGood2Count));
		}
		if (item.nGood3Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood3Type, item.sGood3Param, item.nGood3Count));
		}
		if (item.nGood4Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood4Type, item.sGood4Param, item.nGood4Count));
		}
		if (item.nGood5Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood5Type, item.sGood5Param, item.nGood5Count));
		}
		if (item.nGood6Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood6Type, item.sGood6Param, item.nGood6Count));
		}
		if (item.nGood7Type != 0)
		{
			list.Add(SYSInfoSystem.Instance().FormatReward(item.nGood7Type, item.sGood7Param, item.nGood7Count));
		}
		return list;
	}

	/// <summary>
	/// Unlike GetStepRewardDataList, nStep here is 0-based, so step 0 reads the first reward row.
	/// An out-of-range step gives 0.
	/// </summary>
	public int GetMaxRewardCount(int nActivityId, int nStep)
	{
		List<CSVAccumulationActivityRewards.Item> accumulationActivityItem = this.GetAccumulationActivityItem(nActivityId);
		if (nStep < 0 || nStep >= accumulationActivityItem.Count)
		{
			return 0;
		}
		CSVAccumulationActivityRewards.Item item = accumulationActivityItem[nStep];
		return item.nMaxRewardCount;
	}

	/// <summary>
	/// Reads the cycle type from CSVActivity, not from m_cycleType. An unknown id falls back to
	/// CYCLE_TYPE_CYCLE.
	/// </summary>
	public SYSActivityAccumulation.CYCLETYPE GetActivityCycType(int nActivityId)
	{
		CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
		if (item != null)
		{
			return (SYSActivityAccumulation.CYCLETYPE)item.nParam1;
		}
		return SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_CYCLE;
	}

	/// <summary>
	/// An unknown id falls back to CONCERN_TYPE_RECHARGE.
	/// </summary>
	public CONCERNTYPE GetActivityConcenrnType(int nActivityId)
	{
		CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
		if (item != null)
		{
			return (CONCERNTYPE)item.nParam2;
		}
		return CONCERNTYPE.CONCERN_TYPE_RECHARGE;
	}

	/// <summary>
	/// Any special reward row makes the activity a single step. Otherwise the result is the number
	/// of reward rows whose iActivityId matches.
	/// </summary>
	public int GetStepNum(int nActivityId)
	{
		int num = 0;
		if (this.IsChooseCardActivitySp(nActivityId))
		{
			return 1;
		}
		bool flag = false;
		using (Dictionary<int, CSVAccumulationActivityRewards.Item>.Enumerator enumerator = CSVAccumulationActivityRewards.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVAccumulationActivityRewards.Item> current = enumerator.Current;
				CSVAccumulationActivityRewards.Item value = current.Value;
				if (value.iActivityId == nActivityId)
				{
					num++;
					flag = true;
				}
			}
		}
		CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
		if (item == null)
		{
			return num;
		}
		// A UI notice about missing rewards is shown only when no row matched, the activity row
		// exists, the LAN flag is set and nParam2 is not 10. GetAccumulationActivityDataList maps
		// the value 10 to ECST_JiFen. The count is returned whether or not the notice is shown.
		if (!flag && SYSServerSystem.Instance().BeConnectLan && item.nParam2 != 10)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice("Activity id = " + nActivityId + " Not Find AccumulationReward!");
		}
		return num;
	}

	public string GetActivityTitle(int nActivityId)
	{
		string result = string.Empty;
		CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
		if (item != null)
		{
			result = item.strParam1;
		}
		return result;
	}

	/// <summary>
	/// The list keeps the order in which m_kItems enumerates, and callers treat each position as
	/// the step index.
	/// </summary>
	public List<CSVAccumulationActivityRewards.Item> GetAccumulationActivityItem(int nActivityId)
	{
		List<CSVAccumulationActivityRewards.Item> list = new List<CSVAccumulationActivityRewards.Item>();
		using (Dictionary<int, CSVAccumulationActivityRewards.Item>.Enumerator enumerator = CSVAccumulationActivityRewards.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVAccumulationActivityRewards.Item> current = enumerator.Current;
				CSVAccumulationActivityRewards.Item value = current.Value;
				if (value.iActivityId == nActivityId)
				{
					if (!list.Contains(value))
					{
						list.Add(value);
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Turns a progress amount into display text according to the concern type. LVLCHANLANGE
	/// amounts are 0-based with five per group: 7 gives 7/5+1 = 2 and 7%5+1 = 3, so "2-3", and 0
	/// gives "1-1". The two level concern types use the chapter-and-level name, and every other
	/// type prints the plain number.
	/// </summary>
	public string ReplaceAmount(int nActivityId, int iAmount)
	{
		if (this.GetActivityConcenrnType(nActivityId) == CONCERNTYPE.CONCERN_TYPE_LVLHELL || this.GetActivityConcenrnType(nActivityId) == CONCERNTYPE.CONCERN_TYPE_LVLNORMAL)
		{
			return SYSInfoSystem.Instance().GetCommonChapterAndLevelName(iAmount, false);
		}
		if (this.GetActivityConcenrnType(nActivityId) == CONCERNTYPE.CONCERN_TYPE_LVLCHANLANGE)
		{
			int num = iAmount / 5 + 1;
			int num2 = iAmount % 5 + 1;
			return num.ToString() + "-" + num2.ToString();
		}
		return iAmount.ToString();
	}

	/// <summary>
	/// nIndex is 0-based, and 0 to 7 map in order to nParam4 to nParam11. Any other index, or an
	/// unknown id, gives 0, which any non-negative amount meets in GetCycleState.
	/// </summary>
	public int GetStepThreshold(int nActivityId, int nIndex)
	{
		int result = 0;
		CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
		if (item == null)
		{
			return result;
		}
		switch (nIndex)
		{
		case 0:
			result = item.nParam4;
			break;
		case 1:
			result = item.nParam5;
			break;
		case 2:
			result = item.nParam6;
			break;
		case 3:
			result = item.nParam7;
			break;
		case 4:
			result = item.nParam8;
			break;
		case 5:
			result = item.nParam9;
			break;
		case 6:
			result = item.nParam10;
			break;
		case 7:
			result = item.nParam11;
			break;
		}
		return result;
	}

	/// <summary>
	/// Without a progress record the state is Disable. ONCE and CYCLE ignore nIndex and use the
	/// unclaimed count from GetCycRewardTimes. STEP and IDEPENDENT compare the amount with the
	/// threshold at nIndex. For example, a STEP activity with amount 500 and thresholds 100, 300
	/// and 1000 reaches indexes 0 and 1 but leaves index 2 at Disable. NULL and unlisted types stay
	/// Disable.
	/// </summary>
	public EActivityrRewardState GetCycleState(int nActivityId, int nIndex)
	{
		EActivityrRewardState result = EActivityrRewardState.EABT_Disable;
		AccumulationActivityPlayerData accumulationActivityPlayerDataById = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(nActivityId);
		if (accumulationActivityPlayerDataById == null)
		{
			return result;
		}
		SYSActivityAccumulation activity = (SYSActivityAccumulation)Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityId);
		if (activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_ONCE || activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_CYCLE)
		{
			int num = 0;
			num = activity.GetCycRewardTimes(nActivityId);
			if (activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_ONCE)
			{
				// For ONCE, a positive unclaimed count enables the reward, and having nothing left
				// after at least one reward marks it Finish. For CYCLE there is no Finish state,
				// only Enable or Disable.
				if (num > 0)
				{
					result = EActivityrRewardState.EABT_Enable;
				}
				else if (accumulationActivityPlayerDataById.iRewardedTimes >= 1)
				{
					result = EActivityrRewardState.EABT_Finish;
				}
				else
				{
					result = EActivityrRewardState.EABT_Disable;
				}
			}
			else if (num > 0)
			{
				result = EActivityrRewardState.EABT_Enable;
			}
			else
			{
				result = EActivityrRewardState.EABT_Disable;
			}
		}
		else if (activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP || activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_IDEPENDENT)
		{
			int iAccumulationAmount = accumulationActivityPlayerDataById.iAccumulationAmount;
			int stepThreshold = this.GetStepThreshold(nActivityId, nIndex);
			if (iAccumulationAmount >= stepThreshold)
			{
				// The flag GetBitFlag reads for this index separates an already claimed step
				// (Finish) from a claimable one (Enable).
				if (BitOperator.GetBitFlag(accumulationActivityPlayerDataById.byteStepRewardedFlag, nIndex))
				{
					result = EActivityrRewardState.EABT_Finish;
				}
				else
				{
					result = EActivityrRewardState.EABT_Enable;
				}
			}
			else
			{
				result = EActivityrRewardState.EABT_Disable;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds entries for steps 0 to GetStepNum-1. A step is skipped when there is no progress
	/// record, and the loop stops when the activity or its row is missing, so the list can be
	/// shorter than the step count or empty. Indexes go 0-based to GetStepThreshold, GetCycleState
	/// and GetMaxRewardCount, and 1-based to the title and GetStepRewardDataList.
	/// </summary>
	public List<ActivityData> GetAccumulationActivityDataList(int nActivityId)
	{
		List<ActivityData> list = new List<ActivityData>();
		SYSActivityAccumulation activity = (SYSActivityAccumulation)Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityId);
		if (activity == null)
		{
			return list;
		}
		int stepNum = activity.GetStepNum(nActivityId);
		for (int i = 0; i < stepNum; i++)
		{
			ActivityData activityData = new ActivityData();
			activityData.eActivityType = EActivityType.EAT_Accumulation;
			activityData.kListData = new List<ResData>();
			activity = (SYSActivityAccumulation)Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityId);
			if (activity == null)
			{
				break;
			}
			int stepThreshold = activity.GetStepThreshold(nActivityId, i);
			AccumulationActivityPlayerData accumulationActivityPlayerDataById = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(nActivityId);
			if (accumulationActivityPlayerDataById != null)
			{
				int iAccumulationAmount = accumulationActivityPlayerDataById.iAccumulationAmount;
				CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
				if (item == null)
				{
					break;
				}
				// A concern value of 10 switches the title to ECST_JiFen and takes the concern
				// from GetJifenActionType of nParam11, the column GetStepThreshold reads for index
				// 7. Any other value is used directly as the concern.
				EComSystemType comSysType = item.nParam2 != 10 ? EComSystemType.ECST_Accumulition : EComSystemType.ECST_JiFen;
				int concernType = (item.nParam2 != 10) ? item.nParam2 : Singleton<SYSActivitySystem>.Instance().GetJifenActionType(item.nParam11);
				int num = 0;
				AccumulationActivityPlayerData accumulationActivityPlayerDataById2 = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(nActivityId);
				// Only CYCLE activities pass their rewarded count to the title. Other types pass
				// 0.
				if (activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_CYCLE && accumulationActivityPlayerDataById2 != null)
				{
					num = accumulationActivityPlayerDataById2.iRewardedTimes;
				}
				activityData.strDesc = SYSInfoSystem.Instance().GetComRewardTitle(comSysType, concernType, iAccumulationAmount, stepThreshold, i + 1, num);
				List<ResData> stepRewardDataList = activity.GetStepRewardDataList(nActivityId, i + 1);
				activityData.kListData = stepRewardDataList;
				EActivityrRewardState cycleState = activity.GetCycleState(nActivityId, i);
				activityData.eState = cycleState;
				CSVActivity.Item item2 = CSVActivity.Instance().GetItem(nActivityId);
				if (item2 != null)
				{
					activityData.nMaxChooseCount = activity.GetMaxRewardCount(nActivityId, i);
					list.Add(activityData);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// The request layout is [activity id, 1 (REWARDED), step, selected indexes...]. A null
	/// selection list sends only the first three values. After sending, DisableScreenWaitForMsg is
	/// called, keyed to the SC_PLAYER_ACCUMULATION_ACTIVITY_ASSET reply.
	/// </summary>
	public void OnReqAccumulationReward(int nActivityId, int nStep, List<int> kListSelectIndex)
	{
		GameEvent gameEvent = new GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(nActivityId);
		gameEvent.intparam.Add(1);
		gameEvent.intparam.Add(nStep);
		if (kListSelectIndex != null)
		{
			for (int i = 0; i < kListSelectIndex.Count; i++)
			{
				gameEvent.intparam.Add(kListSelectIndex[i]);
			}
		}
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_ACTIVITY_EVENT);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_PLAYER_ACCUMULATION_ACTIVITY_ASSET, 0.1f, 5f);
	}

	/// <summary>
	/// Sends the same request as OnReqAccumulationReward but carries exactly one selected index.
	/// Being static, it needs no activity instance.
	/// </summary>
	public static void OnReqAccumulationReward_Web(int nActivityId, int nStep, int nSelectIndex)
	{
		GameEvent gameEvent = new GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(nActivityId);
		gameEvent.intparam.Add(1);
		gameEvent.intparam.Add(nStep);
		gameEvent.intparam.Add(nSelectIndex);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_ACTIVITY_EVENT);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_PLAYER_ACCUMULATION_ACTIVITY_ASSET, 0.1f, 5f);
	}

	/// <summary>
	/// Returns how many rewards are earned but not yet taken, never below 0. The earned count is
	/// amount / nParam4 (0 when nParam4 is 0), capped at 1 for ONCE; other cycle types earn 0. For
	/// CYCLE with nParam4 100, amount 350 and 2 rewarded, the result is 3 - 2 = 1. As ONCE with 1
	/// rewarded, the same numbers give 0.
	/// </summary>
	public int GetCycRewardTimes(int nActivityId)
	{
		int result = 0;
		CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityId);
		if (item == null)
		{
			return result;
		}
		SYSActivityAccumulation activity = (SYSActivityAccumulation)Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityId);
		if (activity == null)
		{
			return result;
		}
		AccumulationActivityPlayerData accumulationActivityPlayerDataById = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(nActivityId);
		if (accumulationActivityPlayerDataById == null)
		{
			return result;
		}
		int num = 0;
		if (activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_ONCE)
		{
			int iAccumulationAmount = accumulationActivityPlayerDataById.iAccumulationAmount;
			// Integer division rounds down, so an amount of 250 against a threshold of 100 earns
			// 2.
			num = ((item.nParam4 != 0) ? (iAccumulationAmount / item.nParam4) : 0);
			if (num > 1)
			{
				num = 1;
			}
		}
		else if (activity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_CYCLE)
		{
			int iAccumulationAmount2 = accumulationActivityPlayerDataById.iAccumulationAmount;
			num = ((item.nParam4 != 0) ? (iAccumulationAmount2 / item.nParam4) : 0);
		}
		result = num - accumulationActivityPlayerDataById.iRewardedTimes;
		if (result < 0)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// A reward type of 0 marks a choose-style reward. For special activities, the first matching
	/// special row in enumeration order decides, and nIndex is ignored.
	/// </summary>
	public bool IsChooseRewardActivity(int nActivityId, int nIndex)
	{
		if (this.IsChooseCardActivitySp(nActivityId))
		{
			using (Dictionary<int, CSVAccumulationActivityRewardsSpecial.Item>.Enumerator enumerator = CSVAccumulationActivityRewardsSpecial.Instance().m_kItems.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, CSVAccumulationActivityRewardsSpecial.Item> current = enumerator.Current;
					CSVAccumulationActivityRewardsSpecial.Item value = current.Value;
					if (value.iActivityId == nActivityId)
					{
						return value.iRewardType == 0;
					}
				}
			}
		}
		// nIndex is 0-based into the reward rows. An index past the end gives false.
		List<CSVAccumulationActivityRewards.Item> accumulationActivityItem = this.GetAccumulationActivityItem(nActivityId);
		for (int i = 0; i < accumulationActivityItem.Count; i++)
		{
			if (i == nIndex)
			{
				return accumulationActivityItem[i].iRewardType == 0;
			}
		}
		return false;
	}

	/// <summary>
	/// Takes only the first goods slot of each matching special row, giving one ResData per row.
	/// GetStepRewardDataList treats an empty result as "use the normal reward table".
	/// </summary>
	public List<ResData> GetSpecialRewardDataList(int nActivityId)
	{
		List<ResData> list = new List<ResData>();
		using (Dictionary<int, CSVAccumulationActivityRewardsSpecial.Item>.Enumerator enumerator = CSVAccumulationActivityRewardsSpecial.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVAccumulationActivityRewardsSpecial.Item> current = enumerator.Current;
				CSVAccumulationActivityRewardsSpecial.Item value = current.Value;
				if (value.iActivityId == nActivityId)
				{
					list.Add(SYSInfoSystem.Instance().FormatReward(value.nGood1Type, value.sGood1Param, value.nGood1Count));
				}
			}
		}
		return list;
	}

	/// <summary>
	/// A single special row is enough to mark the activity as special. GetStepNum then reports one
	/// step, and IsChooseRewardActivity reads the special table.
	/// </summary>
	public bool IsChooseCardActivitySp(int nActivityID)
	{
		using (Dictionary<int, CSVAccumulationActivityRewardsSpecial.Item>.Enumerator enumerator = CSVAccumulationActivityRewardsSpecial.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVAccumulationActivityRewardsSpecial.Item> current = enumerator.Current;
				CSVAccumulationActivityRewardsSpecial.Item value = current.Value;
				if (value.iActivityId == nActivityID)
				{
					return true;
				}
			}
		}
		return false;
	}
}
