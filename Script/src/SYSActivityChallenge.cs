using System.Collections.Generic;

public class SYSActivityChallenge : SYSAcivityBase
{
	/// <summary>
	/// Challenge event that limits which factions may take part, set by nParam1.
	/// </summary>
	private const int Country_Num = 4;

	private List<int> m_nCountry = new List<int>();

	public override bool InitEx(CSVActivity.Item rItem)
	{
		// Value 1 allows faction indices 0 to 3. Values 2 to 5 each allow one faction, 0 to 3.
		// Other values leave the list empty.
		switch (rItem.nParam1)
		{
		case 1:
			for (int i = 0; i < 4; i++)
			{
				this.m_nCountry.Add(i);
			}
			break;
		case 2:
			this.m_nCountry.Add(0);
			break;
		case 3:
			this.m_nCountry.Add(1);
			break;
		case 4:
			this.m_nCountry.Add(2);
			break;
		case 5:
			this.m_nCountry.Add(3);
			break;
		}
		return true;
	}

	/// <summary>
	/// Returns the live list, so changes made by callers affect this activity.
	/// </summary>
	public List<int> GetActivityState()
	{
		return this.m_nCountry;
	}

	public int GetCountryNum()
	{
		return 4;
	}
}
