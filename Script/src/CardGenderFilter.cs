using System;
using System.Collections.Generic;

/// <summary>
/// Keeps only the cards of the gender set by SetGender.
/// </summary>
public class CardGenderFilter : ICardFilter
{
	public void SetGender(int nGender)
	{
		this.m_nGender = nGender;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	/// <summary>
	/// RemoveAll predicate: true drops the card.
	/// </summary>
	private bool Remove(int nGuid)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		return card.Gender() != this.m_nGender;
	}

	private int m_nGender;
}
