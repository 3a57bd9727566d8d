using System;
using System.Collections.Generic;

/// <summary>
/// Produces an ordered list of card guids. Gen starts from every guid in the card system, while
/// GenByList starts from the caller's list. Either one runs the optional filter controller, then
/// the optional sorter. A static ability cache is shared by all instances and cleared at the end of
/// each generation.
/// </summary>
public class CardListGenerator
{
	public CardListGenerator()
	{
	}

	public static bool GetAbilityCache(int nGuid, ref double nAbility)
	{
		nAbility = 0.0;
		double num;
		// On a miss, nAbility stays 0 and the method returns false.
		if (CardListGenerator.m_kAbilityCache.TryGetValue(nGuid, out num))
		{
			nAbility = num;
			return true;
		}
		return false;
	}

	public static void AddAbilityCache(int nGuid, double nAbility)
	{
		// The first value stored for a guid wins, and later adds for that guid are ignored.
		if (!CardListGenerator.m_kAbilityCache.ContainsKey(nGuid))
		{
			CardListGenerator.m_kAbilityCache.Add(nGuid, nAbility);
		}
	}

	public static void ClearAbilityCache()
	{
		CardListGenerator.m_kAbilityCache.Clear();
	}

	public void SetSorter(CardSorter kCardSorter)
	{
		this.m_kCardSorter = kCardSorter;
	}

	public CardSorter GetSorter()
	{
		return this.m_kCardSorter;
	}

	public void SetFitlerController(CardFilterController kCardFilterController)
	{
		this.m_kCardFilterController = kCardFilterController;
	}

	public CardFilterController GetFitlerController()
	{
		return this.m_kCardFilterController;
	}

	/// <summary>
	/// Creates a controller on first use, so filters can be added without calling
	/// SetFitlerController.
	/// </summary>
	public void AddFilterToController(ICardFilter kFilter)
	{
		if (this.m_kCardFilterController == null)
		{
			this.m_kCardFilterController = new CardFilterController();
		}
		this.m_kCardFilterController.AddFilter(kFilter);
	}

	public void Gen(ref List<int> kGuidList)
	{
		// The caller's reference is replaced by the card system's list, so whatever kGuidList held
		// before is not used.
		kGuidList = Singleton<SYSCardSystem>.Instance().GetAllCardGuid();
		if (this.m_kCardFilterController != null)
		{
			this.m_kCardFilterController.Run(ref kGuidList);
		}
		if (this.m_kCardSorter != null)
		{
			this.m_kCardSorter.Sort(ref kGuidList);
		}
		// Clearing after sorting keeps cached abilities from carrying over into the next
		// generation.
		CardListGenerator.ClearAbilityCache();
	}

	public List<int> Run()
	{
		List<int> result = new List<int>();
		this.Gen(ref result);
		return result;
	}

	/// <summary>
	/// Works on the given list in place, without fetching guids from the card system.
	/// </summary>
	public void GenByList(ref List<int> kCSVIdList)
	{
		if (this.m_kCardFilterController != null)
		{
			this.m_kCardFilterController.Run(ref kCSVIdList);
		}
		if (this.m_kCardSorter != null)
		{
			this.m_kCardSorter.Sort(ref kCSVIdList);
		}
		CardListGenerator.ClearAbilityCache();
	}

	private static Dictionary<int, double> m_kAbilityCache = new Dictionary<int, double>();
	private CardSorter m_kCardSorter;
	private CardFilterController m_kCardFilterController;
}
