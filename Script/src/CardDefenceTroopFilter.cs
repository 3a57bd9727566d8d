/*
 * Keeps only cards that command a troop and whose skill needs less morale than the set amount plus
 * a small margin. It does this by scanning the player's troop data for each guid.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;

public class CardDefenceTroopFilter : ICardFilter
{
	public void SetMorale(float fMorale)
	{
		this.m_fMorale = fMorale;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	/// <summary>
	/// Returns true to remove. A guid that commands no troop, or whose card lookup is null, falls
	/// through to true. Example: with morale 50, a skill needing 50.05 passes the test 50.05 &lt;
	/// 50.1 and is kept.
	/// </summary>
	private bool Remove(int nGuid)
	{
		SCDataTroops dataObject = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
		using (List<SCDataTroops.OneTroop>.Enumerator enumerator = dataObject.troops.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SCDataTroops.OneTroop oneTroop = enumerator.Current;
				if (nGuid == oneTroop.commandercardguid)
				{
					Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
					if (card != null)
					{
						SYSBattleSystem.CSVSkillItem cSVSkill = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(card.SkillId());
						if (cSVSkill.fNeedMorale < this.m_fMorale + 0.1f)
						{
							return false;
						}
					}
				}
			}
		}
		return true;
	}
	private float m_fMorale;
}
