/*
 * Handles the client side of the gold-card activity. JoinIn sends request type 0, and the server
 * answers through OnAcivityEvent, where slot 1 picks the action. Type 0 opens the gold-card screen
 * and type 2 enters formation for a battle. Type 5 stores a GoldCardResult that the UI reads with
 * GetResult and clears with DeleteResult, and type 6 stores the index of an alternate card row.
 * GetCardCsvID and GetCardDes read that alternate row when the index is positive and the row
 * exists, and otherwise fall back to the activity's own row.
 */
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// Filled from slots 2, 3 and 4 of a type-5 event, in that order.
/// </summary>
public class GoldCardResult
{
	public int m_nCardIndex;

	public int m_nOriPercent;

	public int m_nCurPercent;
}

public class SYSActivityGoldCard : SYSAcivityBase
{
	private GoldCardResult m_kResult;

	public string m_strTime = string.Empty;

	public string[] m_strDes = new string[4];

	public int m_iExInfoIndex;

	public override bool InitEx(CSVActivity.Item rItem)
	{
		this.m_strTime = rItem.strDefaultTimeDes;
		this.m_strDes[0] = rItem.strParam2;
		this.m_strDes[1] = rItem.strParam3;
		this.m_strDes[2] = rItem.strParam4;
		this.m_strDes[3] = rItem.strParam5;
		return true;
	}

	public override bool SetInfoEx(ActivityInfoData rItem)
	{
		return true;
	}

	public override void OnAcivityEvent(GameEvent kGameEvent)
	{
		// Every event must carry at least three slots, even a type that reads only slot 1.
		if (kGameEvent.intparam.Count < 3)
		{
			Debug.LogError("Activity GoldCard GameEvent param not enough. server error");
			return;
		}
		int num = kGameEvent.intparam[1];
		switch (num)
		{
		case 0:
		{
			GameObject gameObject = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_ACTIVITY_GOLD_CARD, 0, 0);
			UIActivityGoldCard component = gameObject.GetComponent<UIActivityGoldCard>();
			component.SetActivityID(this.m_iAcivityID);
			break;
		}
		default:
			if (num != 2)
			{
				if (num != 5)
				{
					if (num == 6)
					{
						this.m_iExInfoIndex = kGameEvent.intparam[2];
					}
				}
				else
				{
					GoldCardResult goldCardResult = new GoldCardResult();
					goldCardResult.m_nCardIndex = kGameEvent.intparam[2];
					goldCardResult.m_nOriPercent = kGameEvent.intparam[3];
					goldCardResult.m_nCurPercent = kGameEvent.intparam[4];
					this.m_kResult = goldCardResult;
				}
			}
			else
			{
				Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_Activity, kGameEvent.intparam[2], false, true, false, 0);
			}
			break;
		case 3:
			break;
		}
	}

	public GoldCardResult GetResult()
	{
		return this.m_kResult;
	}

	public void DeleteResult()
	{
		this.m_kResult = null;
	}

	/// <summary>
	/// The request layout is [activity id, 1, card index, mode], with the mode sent as its integer
	/// value.
	/// </summary>
	public void SelectCardDifficulty(int nCardIndex, EActivityGoldCardBattleMode eMode)
	{
		GameEvent gameEvent = new GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(this.m_iAcivityID);
		gameEvent.intparam.Add(1);
		gameEvent.intparam.Add(nCardIndex);
		gameEvent.intparam.Add((int)eMode);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_ACTIVITY_EVENT);
	}

	public override bool JoinIn()
	{
		GameEvent gameEvent = new GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(this.m_iAcivityID);
		gameEvent.intparam.Add(0);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_ACTIVITY_EVENT);
		return true;
	}

	/// <summary>
	/// Counts how many of the first four player params are at least 100 and compares that with
	/// nParam6. Params 100, 40, 120 and 0 give a count of 2, so the result is true when nParam6 is
	/// 2 or less. Missing player data counts as 0.
	/// </summary>
	public bool IsGotOneCard()
	{
		ActivityPlayerData playerDataById = Singleton<SYSActivitySystem>.Instance().GetPlayerDataById(this.m_iAcivityID);
		int num = 0;
		if (playerDataById != null)
		{
			for (int i = 0; i < 4; i++)
			{
				if (playerDataById.iParam[i] >= 100)
				{
					num++;
				}
			}
		}
		CSVActivity.Item item = CSVActivity.Instance().GetItem(this.m_iAcivityID);
		return num >= item.nParam6;
	}

	public int GetCardCsvID(int nIndex)
	{
		// An alternate row replaces all four ids. On either path, an index outside 0 to 3 gives 0.
		if (this.m_iExInfoIndex > 0)
		{
			CSVActivityGoldCardNew.Item item = CSVActivityGoldCardNew.Instance().GetItem(this.m_iExInfoIndex);
			if (item != null)
			{
				if (nIndex == 0)
				{
					return item.nCardID1;
				}
				if (nIndex == 1)
				{
					return item.nCardID2;
				}
				if (nIndex == 2)
				{
					return item.nCardID3;
				}
				if (nIndex == 3)
				{
					return item.nCardID4;
				}
				return 0;
			}
		}
		CSVActivity.Item item2 = CSVActivity.Instance().GetItem(this.m_iAcivityID);
		if (nIndex == 0)
		{
			return item2.nParam1;
		}
		if (nIndex == 1)
		{
			return item2.nParam2;
		}
		if (nIndex == 2)
		{
			return item2.nParam3;
		}
		if (nIndex == 3)
		{
			return item2.nParam4;
		}
		return 0;
	}

	public string GetCardDes(int nIndex)
	{
		// The range check comes first because the fallback indexes the four-slot m_strDes array.
		if (nIndex < 0 || nIndex >= 4)
		{
			return string.Empty;
		}
		if (this.m_iExInfoIndex > 0)
		{
			CSVActivityGoldCardNew.Item item = CSVActivityGoldCardNew.Instance().GetItem(this.m_iExInfoIndex);
			if (item != null)
			{
				if (nIndex == 0)
				{
					return item.nCardDes1;
				}
				if (nIndex == 1)
				{
					return item.nCardDes2;
				}
				if (nIndex == 2)
				{
					return item.nCardDes3;
				}
				if (nIndex == 3)
				{
					return item.nCardDes4;
				}
			}
		}
		return this.m_strDes[nIndex];
	}
}
