using System;
using System.Collections.Generic;

/// <summary>
/// Orders weapons by quality, then enhance level, highest first; for recycling the lowest come
/// first. Ties go by weapon id and guid.
/// </summary>
public class MagicWeaponSort
{
	public void Sort(List<MagicWeapon> kWeaponList, bool bRecycle)
	{
		int nOrder = bRecycle ? 1 : -1;
		kWeaponList.Sort((MagicWeapon a, MagicWeapon b) =>
		{
			if (a.GetQuality() != b.GetQuality())
			{
				return nOrder * a.GetQuality().CompareTo(b.GetQuality());
			}
			if (a.GetEnhanceLev() != b.GetEnhanceLev())
			{
				return nOrder * a.GetEnhanceLev().CompareTo(b.GetEnhanceLev());
			}
			if (a.CsvID != b.CsvID)
			{
				return a.CsvID.CompareTo(b.CsvID);
			}
			return a.Guid.CompareTo(b.Guid);
		});
	}
}
