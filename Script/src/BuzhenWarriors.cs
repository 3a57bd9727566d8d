/*
 * Builds the troop lists shown on the formation screen for each side from the warrior descriptions
 * held by SYSBuzhen, then draws path arrows for the red side. The constructor starts a coroutine
 * on the Game instance. That coroutine loads the sides in order from red up to SIDE_Max, waits on
 * each side's list until the list reports itself initialized, then shows the arrows and sets
 * IsInitialized. Loaded lists sit in an array indexed by side. UpdateFSM ticks the red and blue
 * entries, GetWarriorByGlobalID picks an entry from the ID range, and RelaseResource releases
 * every filled entry.
 */
using System.Collections;
using sanguoprotocol;
using UnityEngine;
using System.Collections.Generic;

public class BuzhenWarriors
{
	/// <summary>
	/// AddMilitaryInfo fills each entry at most once, and a side with no descriptions keeps a null
	/// entry.
	/// </summary>
	private BuzhenWarriorList[] m_arrMilitaryInfo = new BuzhenWarriorList[3];

	public BuzhenWarriors()
	{
		IsInitialized = false;
		// The constructor returns before loading finishes, so callers must check IsInitialized
		// before relying on the lists.
		Game.Instance().StartCoroutine(_Initialize());
	}

	public bool IsInitialized { get; private set; }

	private IEnumerator	_Initialize()
	{
		// Arrows are drawn only after the loop has finished with every side.
		yield return Game.Instance().StartCoroutine(_LoadTroops());
		this.initPathArrow(ESide.SIDE_Red);
		IsInitialized = true;
	}

	private IEnumerator _LoadTroops()
	{
		for (int i = (int)ESide.SIDE_Red; i < (int)ESide.SIDE_Max; i++)
		{
			MilitaryDesc kDef = _LoadWarriors((ESide)i);
			BuzhenWarriorList kWarriorList = _LoadSide((ESide)i, kDef);

			// A null list, meaning the side has no data, skips the wait. Otherwise the coroutine
			// yields once per frame until the list finishes its own setup.
			while (kWarriorList != null && !kWarriorList.IsInitialized)
			{
				yield return kWarriorList;
			}
		}
	}

	/// <summary>
	/// Converts the protocol descriptions for one side into a MilitaryDesc, mapping the 2D start
	/// point (fStartPosX, fStartPosY) onto the ground plane as (x, 0, y). Returns null when the
	/// system has no list for the side.
	/// </summary>
	private MilitaryDesc _LoadWarriors(ESide eSide)
	{
		List<sanguoprotocol.WarriorDesc> sanguoDef = Singleton<SYSBuzhen>.Instance().GetBuzhenWarriors(eSide);

		if (sanguoDef == null)
		{
			return null;
		}

		MilitaryDesc kDef = new MilitaryDesc();
		for (int i = 0; i < sanguoDef.Count; i++)
		{
			Vector3 vStartPos = new Vector3(sanguoDef[i].fStartPosX, 0, sanguoDef[i].fStartPosY);
			float fVision = 1000;
			WarriorDesc wDesc = null;
			wDesc = new WarriorDesc((EMiliType)sanguoDef[i].nMiliType,
					WarriorDesc.GetBossModel((EMiliType)sanguoDef[i].nMiliType),
					WarriorDesc.GetSoldireModel((EMiliType)sanguoDef[i].nMiliType),
					fVision,
					vStartPos,
					sanguoDef[i].nZhanfa,
					sanguoDef[i].csvid,
					sanguoDef[i].nSkillID,
					0,
					sanguoDef[i].nAdvLevel,
					0,
					sanguoDef[i].hasMatchWeapon,
					sanguoDef[i].ability,
					false,
					sanguoDef[i].nSoldierLevel,
					sanguoDef[i].nJoinRound,
					sanguoDef[i].nController
			);

			kDef.AddGroupDef(wDesc);
		}
		return kDef;
	}

	private BuzhenWarriorList _LoadSide(ESide side, MilitaryDesc kDef)
	{
		if (kDef == null)
		{
			return null;
		}

		BuzhenWarriorList kList = new BuzhenWarriorList(kDef, side);

		// Add Military
		AddMilitaryInfo(kList, side);
		return kList;
	}

		/// <summary>
		/// Shows an arrow for each warrior whose model type is not above EMMT_ShortRange and whose
		/// troop type and zhanfa give a positive path ID. The arrow slot is the warrior's index in
		/// the list, so skipped entries leave unused slots.
		/// </summary>
		public void initPathArrow(ESide eSide)
	{
		List<sanguoprotocol.WarriorDesc> listDef = new List<sanguoprotocol.WarriorDesc>();
		listDef = Singleton<SYSBuzhen>.Instance().GetBuzhenWarriors(eSide);
		if (null == listDef)
		{
			return;
		}
		for (int i=0; i<listDef.Count; i++)
		{
			EMiliModelType kType = (EMiliModelType)CSVUtility.GetModelType((EMiliType)listDef[i].nMiliType);
			if (kType > EMiliModelType.EMMT_ShortRange)
			{
				continue;
			}
			Vector3 vStartPos = new Vector3(listDef[i].fStartPosX, 0, listDef[i].fStartPosY);
			int pathID = SYSBuduiSystem.GetPathID(listDef[i].nMiliType,listDef[i].nZhanfa);
			if(pathID>0)
				Game.Instance().GetBattleBuzhen().GetPathArrow().ShowArrow(i,vStartPos,pathID);

		}
	}

	/// <summary>
	/// Only the red and blue entries are ticked here; a bot entry is not updated by this method.
	/// </summary>
	public void UpdateFSM(float fDelta)
	{
		if (m_arrMilitaryInfo[(int)ESide.SIDE_Red] != null)
		{
			 m_arrMilitaryInfo[(int)ESide.SIDE_Red].Update(fDelta);
		}

		if (m_arrMilitaryInfo[(int)ESide.SIDE_Blue] != null)
		{
			m_arrMilitaryInfo[(int)ESide.SIDE_Blue].Update(fDelta);
		}
	}


	/// <summary>
	/// IDs below 10000 go to red, 10000 to 19999 go to blue, and all others go to the bot side. For
	/// example, 10005 is looked up in the blue list. Only the bot branch returns null when its list
	/// is missing.
	/// </summary>
	public WarriorInBuzhen GetWarriorByGlobalID(int nIndex)
	{
		if (nIndex < 10000)
        {
            return m_arrMilitaryInfo[(int)ESide.SIDE_Red].GetWarriorByGlobalID(nIndex);
        }
		else if (nIndex >= 10000 && nIndex < 20000)
        {
            return m_arrMilitaryInfo[(int)ESide.SIDE_Blue].GetWarriorByGlobalID(nIndex);
		}
		else
		{
			if (m_arrMilitaryInfo[(int)ESide.SIDE_Bot] == null)
			{
				return null;
			}
			return m_arrMilitaryInfo[(int)ESide.SIDE_Bot].GetWarriorByGlobalID(nIndex);
		}
	}

    // @brief 得到小队信息
    public BuzhenWarriorList GetMilitary(ESide eMySide)
    {
        return m_arrMilitaryInfo[(int)eMySide];
    }
    // @brief 添加小队信息
    public bool AddMilitaryInfo(BuzhenWarriorList kInfo, ESide eSide)
    {
        int eGroupType = (int)eSide;

        // The first list added for a side wins; a later add returns false and leaves the entry
        // unchanged.
        if (m_arrMilitaryInfo[eGroupType] == null)
        {
			m_arrMilitaryInfo[eGroupType] = kInfo;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Entries stay assigned after their resources are released.
    /// </summary>
    public void RelaseResource()
    {
        for (int i = 0; i < m_arrMilitaryInfo.Length; ++i)
        {
            if (m_arrMilitaryInfo[i] != null)
            {
                m_arrMilitaryInfo[i].ReleaseResource();
            }
        }
    }
}
