using System;

/// <summary>
/// Matches the weapon with the given guid.
/// </summary>
public class MagicWeaponGuidFilter : IMagicWeaponFilter
{
	public MagicWeaponGuidFilter(int nGuid)
	{
		this.m_nGuid = nGuid;
	}

	public bool Filter(MagicWeapon weapon)
	{
		return weapon.Guid == this.m_nGuid;
	}

	private int m_nGuid;
}
