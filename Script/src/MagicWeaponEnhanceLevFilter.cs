using System;

/// <summary>
/// Matches weapons enhanced to at least the given level.
/// </summary>
public class MagicWeaponEnhanceLevFilter : IMagicWeaponFilter
{
	public MagicWeaponEnhanceLevFilter(int nMinLev)
	{
		this.m_nMinLev = nMinLev;
	}

	public bool Filter(MagicWeapon weapon)
	{
		return weapon.GetEnhanceLev() >= this.m_nMinLev;
	}

	private int m_nMinLev;
}
