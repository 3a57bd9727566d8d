using System;

/// <summary>
/// Matches weapons carried in a troop of any plan.
/// </summary>
public class MagicWeaponTroopFilter : IMagicWeaponFilter
{
	public bool Filter(MagicWeapon weapon)
	{
		return Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponPosition(weapon.Guid) != -1;
	}
}
