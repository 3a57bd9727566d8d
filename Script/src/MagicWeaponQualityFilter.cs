using System;
using System.Collections.Generic;

/// <summary>
/// Matches weapons of one of the given qualities.
/// </summary>
public class MagicWeaponQualityFilter : IMagicWeaponFilter
{
	public MagicWeaponQualityFilter(int[] arrValue)
	{
		this.m_kValueList = new List<int>(arrValue);
	}

	public bool Filter(MagicWeapon weapon)
	{
		return this.m_kValueList.Contains(weapon.GetQuality());
	}

	private List<int> m_kValueList;
}
