/*
 * Keeps an extra-reward activity's settings from its CSVActivity row and exposes them through
 * getters. Server events and info updates are accepted and ignored.
 */
using System.Collections.Generic;
using sanguoprotocol;

public class SYSActivityExtraReward : SYSAcivityBase
{
	private int m_nRewardType;

	private int m_nRewardNum;

	private int m_nLotCount;

	private List<int> m_LotType = new List<int>();

	public override bool InitEx(CSVActivity.Item rItem)
	{
		// nParam2 to nParam8 are lot-type slots, and zero marks an unused one, so only non-zero
		// values are kept. Duplicates stay in the list.
		if (rItem.nParam2 != 0)
		{
			this.m_LotType.Add(rItem.nParam2);
		}
		if (rItem.nParam3 != 0)
		{
			this.m_LotType.Add(rItem.nParam3);
		}
		if (rItem.nParam4 != 0)
		{
			this.m_LotType.Add(rItem.nParam4);
		}
		if (rItem.nParam5 != 0)
		{
			this.m_LotType.Add(rItem.nParam5);
		}
		if (rItem.nParam6 != 0)
		{
			this.m_LotType.Add(rItem.nParam6);
		}
		if (rItem.nParam7 != 0)
		{
			this.m_LotType.Add(rItem.nParam7);
		}
		if (rItem.nParam8 != 0)
		{
			this.m_LotType.Add(rItem.nParam8);
		}
		this.m_nRewardType = rItem.nParam9;
		this.m_nRewardNum = rItem.nParam10;
		this.m_nLotCount = rItem.nParam1;
		return true;
	}

	public override bool SetInfoEx(ActivityInfoData rItem)
	{
		return true;
	}

	public override void OnAcivityEvent(GameEvent kGameEvent)
	{
	}

	/// <summary>
	/// Returns 1 when index equals one of the stored lot types and 0 otherwise, which includes the
	/// case of an empty list.
	/// </summary>
	public int GetLotTypeState(int index)
	{
		for (int i = 0; i < this.m_LotType.Count; i++)
		{
			if (this.m_LotType[i] == index)
			{
				return 1;
			}
		}
		return 0;
	}

	public int GetRewardType()
	{
		return this.m_nRewardType;
	}

	public int GetRewardNum()
	{
		return this.m_nRewardNum;
	}

	public int GetLotCount()
	{
		return this.m_nLotCount;
	}
}
