using System;
using System.Collections.Generic;

/// <summary>
/// Matches weapons that have one of the given ultra attributes in any of their slots.
/// </summary>
public class MagicWeaponUltraAttrFilter : IMagicWeaponFilter
{
	public MagicWeaponUltraAttrFilter(int[] arrAttr)
	{
		this.m_kAttrList = new List<int>(arrAttr);
	}

	public bool Filter(MagicWeapon weapon)
	{
		for (int i = 0; i < MagicWeapon.MW_ATTR_MAX; i++)
		{
			if (this.m_kAttrList.Contains(weapon.GetUltraAttr(i)))
			{
				return true;
			}
		}
		return false;
	}

	private List<int> m_kAttrList;
}
