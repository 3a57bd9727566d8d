/*
 * Collects card filters and applies them in the order they were added. Each filter removes guids
 * from the same list in place. The Add…Filter helpers turn a list of chosen values into one
 * keep-mode filter. They add nothing when the list is null or empty, so an empty selection leaves
 * the cards unfiltered rather than removing all of them.
 */
using System;
using System.Collections.Generic;

public class CardFilterController
{
	public CardFilterController()
	{
		this.m_kInterfaceList = new List<ICardFilter>();
	}

	public void AddFilter(ICardFilter kCardFilter)
	{
		this.m_kInterfaceList.Add(kCardFilter);
	}

	/// <summary>
	/// Builds a keep filter that leaves only cards whose diamond sub-quality is one of the given
	/// values.
	/// </summary>
	public void AddDiamondSubQualityFilter(List<int> diamondSubQualityList)
	{
		if (diamondSubQualityList != null && diamondSubQualityList.Count > 0)
		{
			CardDiamondSubQualityFilter cardDiamondSubQualityFilter = new CardDiamondSubQualityFilter(CardDiamondSubQualityFilter.FILTER_TYPE.FT_KEEP);
			for (int i = 0; i < diamondSubQualityList.Count; i++)
			{
				cardDiamondSubQualityFilter.AddDiamondSubQuality(diamondSubQualityList[i]);
			}
			this.AddFilter(cardDiamondSubQualityFilter);
		}
	}

	public void AddQualityFilter(List<int> qualityList)
	{
		if (qualityList != null && qualityList.Count > 0)
		{
			CardQualityFilter cardQualityFilter = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_KEEP);
			for (int i = 0; i < qualityList.Count; i++)
			{
				cardQualityFilter.AddQuality(qualityList[i]);
			}
			this.AddFilter(cardQualityFilter);
		}
	}

	public void AddMiliTypeFilter(List<int> miliTypeList)
	{
		if (miliTypeList != null && miliTypeList.Count > 0)
		{
			CardMilitypeFilter cardMilitypeFilter = new CardMilitypeFilter(CardMilitypeFilter.MILI_FILTER_TYPE.MFT_KEEP);
			for (int i = 0; i < miliTypeList.Count; i++)
			{
				cardMilitypeFilter.AddMilitype(miliTypeList[i]);
			}
			this.AddFilter(cardMilitypeFilter);
		}
	}

	public void AddAdvFilter(List<int> advList)
	{
		if (advList != null && advList.Count > 0)
		{
			CardAdvLevelFilter cardAdvLevelFilter = new CardAdvLevelFilter(CardAdvLevelFilter.ADV_FILTER_TYPE.AFT_KEEP);
			for (int i = 0; i < advList.Count; i++)
			{
				cardAdvLevelFilter.AddAdvLevel(advList[i]);
			}
			this.AddFilter(cardAdvLevelFilter);
		}
	}

	/// <summary>
	/// A copy is edited so the caller's list is untouched. When 1 is chosen, the filter switches to
	/// remove mode and drops 1 from the copy. A chosen 0 is then dropped too, while an unchosen 0
	/// is added. Examples: [1] removes cards whose value is 0. [1,0] removes nothing. [1,2] removes
	/// values 2 and 0. [0] keeps only value 0.
	/// </summary>
	public void AddCommonFilter(List<int> commonList)
	{
		if (commonList != null && commonList.Count > 0)
		{
			List<int> list = new List<int>(commonList);
			CardCommonFilter.COMMON_FILTER_TYPE eFilterType = CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP;
			if (commonList.Contains(1))
			{
				list.Remove(1);
				eFilterType = CardCommonFilter.COMMON_FILTER_TYPE.CFT_REMOVE;
				if (commonList.Contains(0))
				{
					list.Remove(0);
				}
				else
				{
					list.Add(0);
				}
			}
			CardCommonFilter cardCommonFilter = new CardCommonFilter(eFilterType);
			for (int i = 0; i < list.Count; i++)
			{
				cardCommonFilter.AddCommon(list[i]);
			}
			this.AddFilter(cardCommonFilter);
		}
	}

	/// <summary>
	/// A filter is added only when exactly one gender is given. Zero or two or more entries add
	/// nothing.
	/// </summary>
	public void AddGenderFilter(List<int> genderFilter)
	{
		if (genderFilter != null && genderFilter.Count == 1)
		{
			CardGenderFilter cardGenderFilter = new CardGenderFilter();
			cardGenderFilter.SetGender(genderFilter[0]);
			this.AddFilter(cardGenderFilter);
		}
	}

	public void AddCountryFilter(List<int> countryList)
	{
		if (countryList != null && countryList.Count > 0)
		{
			CardCountryFilter cardCountryFilter = new CardCountryFilter(CardCountryFilter.COUNTRY_FILTER_TYPE.CFT_KEEP);
			for (int i = 0; i < countryList.Count; i++)
			{
				cardCountryFilter.AddCountry(countryList[i]);
			}
			this.AddFilter(cardCountryFilter);
		}
	}

	/// <summary>
	/// Each filter works on the list the previous one left, so later filters see only surviving
	/// guids.
	/// </summary>
	public void Run(ref List<int> kCardList)
	{
		foreach (ICardFilter current in this.m_kInterfaceList)
		{
			current.RunFilter(ref kCardList);
		}
	}

	private List<ICardFilter> m_kInterfaceList;
}
