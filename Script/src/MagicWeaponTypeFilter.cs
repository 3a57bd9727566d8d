using System;
using System.Collections.Generic;

/// <summary>
/// Matches weapons of one of the given types, e.g. the types a card may carry.
/// </summary>
public class MagicWeaponTypeFilter : IMagicWeaponFilter
{
	public MagicWeaponTypeFilter(int[] arrValue)
	{
		this.m_kValueList = new List<int>(arrValue);
	}

	public bool Filter(MagicWeapon weapon)
	{
		return this.m_kValueList.Contains(weapon.GetWeaponType());
	}

	private List<int> m_kValueList;
}
