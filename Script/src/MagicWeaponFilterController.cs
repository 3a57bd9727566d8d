using System;
using System.Collections.Generic;

/// <summary>
/// Holds weapon filters and runs them in the order they were added. A filter added with bKeep keeps
/// only the weapons it matches; one added without it drops the weapons it matches.
/// </summary>
public class MagicWeaponFilterController
{
	public void AddFilter(IMagicWeaponFilter kFilter, bool bKeep)
	{
		this.m_kFilterList.Add(new KeyValuePair<IMagicWeaponFilter, bool>(kFilter, bKeep));
	}

	public void Run(List<MagicWeapon> kWeaponList)
	{
		foreach (KeyValuePair<IMagicWeaponFilter, bool> current in this.m_kFilterList)
		{
			kWeaponList.RemoveAll((MagicWeapon weapon) => current.Key.Filter(weapon) != current.Value);
		}
	}

	private List<KeyValuePair<IMagicWeaponFilter, bool>> m_kFilterList = new List<KeyValuePair<IMagicWeaponFilter, bool>>();
}
