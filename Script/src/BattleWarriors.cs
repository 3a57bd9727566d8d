/*
 * Builds and holds the warrior lists of the three battle sides from the battle system's initial
 * warrior data, and routes per-side and per-ID requests to them. The constructor starts a
 * coroutine on the game instance that loads the sides one after another and waits for each list to
 * finish initializing. Only after that does it show the red side's path arrows and set
 * IsInitialized. The list array is indexed by the integer side value, and a side with no data
 * keeps a null slot. Global warrior IDs choose a slot by numeric range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sanguoprotocol;

public class BattleWarriors 
{
    /// <summary>
    /// One list per side. GetWarriorByIndex reads red from slot 0, blue from slot 1 and neutral
    /// from slot 2, and a slot stays null until AddMilitaryInfo fills it.
    /// </summary>
    private WarriorList[] m_arrMilitaryInfo = new WarriorList[3];
    /// <summary>
    /// Set to true only at the end of _Initialize; until then some slots may be null or still
    /// loading.
    /// </summary>
    public bool IsInitialized { get; private set; }

    public BattleWarriors()
    {
        IsInitialized = false;
        
        // In team battles, the soldier objects already on the battlefield are renamed before
        // loading starts, so that their numbers line up with this player's position in the red
        // warrior list.
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
        {
            // generalteam battle重新加载士兵
            renameBuzhenWarriors();
        }             
    
        // The constructor returns at once, so callers have to wait for IsInitialized before
        // relying on the lists.
        Game.Instance().StartCoroutine(_Initialize());
    } // BattleWarriors()
    
    
    private IEnumerator _Initialize()
    {
        // Waiting on the nested coroutine makes sure every side has loaded before the arrows are
        // shown and the flag is set.
        yield return Game.Instance().StartCoroutine(_LoadTroops());
        
        initPathArrow(ESide.SIDE_Red);
           
        IsInitialized = true;
    } // _Initialize()

    private IEnumerator _LoadTroops()
    {
        // Sides 0 to 2 are loaded in turn. A side whose description is null gets no list and is
        // passed without waiting.
        for (int i = 0; i < 3; ++i)
        {
            MilitaryDesc kDef = _LoadWarriors((ESide)i);
            WarriorList kWarriorList = _LoadSide((ESide)i, kDef);            
            while (kWarriorList != null && !kWarriorList.IsInitialized)
            {
                // Yielding an ordinary object makes Unity resume the coroutine on the next frame,
                // so this checks the list's own flag once per frame.
                yield return kWarriorList;
            }
        }
    } // _LoadTroops()

    /// <summary>
    /// Returns null when the side has no initial warriors or when damage formula row 0 is missing.
    /// Otherwise it returns one description per warrior, in list order.
    /// </summary>
    private MilitaryDesc _LoadWarriors(ESide eSide)
    {
        List<sanguoprotocol.WarriorDesc> lstWarriors = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(eSide, null);
        if (lstWarriors == null)
        {
            return null;
        }

        MilitaryDesc kMilitaryDesc = new MilitaryDesc();
        CSVDamageFormula.Item kCurItem = CSVDamageFormula.Instance().GetItem(0);
        if (kCurItem == null)
        {
            return null;
        }

        float fFormula = kCurItem.fHPTroopsCoef;

        for (int i = 0; i < lstWarriors.Count; ++i)
        {
            Vector3 kStartPos = new Vector3(lstWarriors[i].fStartPosX, 0.0f, lstWarriors[i].fStartPosY);
       
            float fTroopBuffs = 0.0f;
            // Reset for each warrior so that one warrior's buff does not compound into the next
            // warrior's coefficient.
            fFormula = kCurItem.fHPTroopsCoef;
            if (lstWarriors[i].passiveskills != null && lstWarriors[i].passiveskills.Count > 0)
            {
                // Only the first passive skill of the XiongShi type counts; the break skips any
                // later ones.
                foreach(int nID in lstWarriors[i].passiveskills)
                {
                    CSVPassiveSkill.Item kPassiveSkill = CSVPassiveSkill.Instance().GetItem(nID);
                    if (kPassiveSkill != null)
                    {
                        if (kPassiveSkill.nType == (int)EPassiveSkill.ES_XiongShi)
                        {
                            fTroopBuffs = kPassiveSkill.fTroopBuffs;
                            break;
                        }
                    }
                }
            }          
            
            // Example: 1000 troops with a coefficient of 1.5 and a buff of 0.2 give 1000 × 1.5 ×
            // 1.2 = 1800.
            fFormula *= 1.0f + fTroopBuffs;
            float fTroops = lstWarriors[i].nTroops * fFormula;

            WarriorDesc kSoldier = null;
            // A non-zero createEquipID takes its model from the golem table row for csvid, passes
            // an empty soldier model and a true flag, and uses zero for the last two arguments.
            // Other warriors use their military type's boss and soldier models and pass their join
            // round and controller.
            if (lstWarriors[i].createEquipID != 0)
            {
                CSVEquipmentGolem.Item kCSVGolemShow = CSVEquipmentGolem.Instance().GetItem(lstWarriors[i].csvid);
                if (kCSVGolemShow != null)
                {
                    kSoldier = new WarriorDesc((EMiliType)lstWarriors[i].nMiliType,
                                           kCSVGolemShow.strModel, string.Empty, fTroops, kStartPos, lstWarriors[i].nZhanfa,
                                           lstWarriors[i].csvid, lstWarriors[i].nSkillID, 0.0f, lstWarriors[i].nAdvLevel,
                                           0, lstWarriors[i].hasMatchWeapon, lstWarriors[i].ability, true, 1, 0, 0);
                }
            }
            else
            {
                kSoldier = new WarriorDesc((EMiliType)lstWarriors[i].nMiliType,
                                        WarriorDesc.GetBossModel((EMiliType)lstWarriors[i].nMiliType),
                                        WarriorDesc.GetSoldireModel((EMiliType)lstWarriors[i].nMiliType),
                                        fTroops, kStartPos, lstWarriors[i].nZhanfa,
                                        lstWarriors[i].csvid, lstWarriors[i].nSkillID, 0.0f, lstWarriors[i].nAdvLevel,
                                        0, lstWarriors[i].hasMatchWeapon, lstWarriors[i].ability, false, 1,
                                        lstWarriors[i].nJoinRound, lstWarriors[i].nController);
            }
            kMilitaryDesc.AddGroupDef(kSoldier);
        }
        return kMilitaryDesc;
    } // _LoadWarriors()

    /// <summary>
    /// Registers the new list in its side slot through AddMilitaryInfo. That call's result is
    /// ignored, so if the slot is already filled, the new list is returned but not stored.
    /// </summary>
    private WarriorList _LoadSide(ESide side, MilitaryDesc kDef)
    {
        if (kDef == null)
        {
            return null;
        }

        WarriorList kWarriorList = new WarriorList(kDef, side);
        AddMilitaryInfo(kWarriorList, side);
        return kWarriorList;
    }// _LoadSide()

    /// <summary>
    /// Shifts the numbers in the red side's soldier object names by this player's position in the
    /// team. This covers both the children of the soldier root and the Group objects found by name.
    /// </summary>
    private void renameBuzhenWarriors()
    {
        ESide side = ESide.SIDE_Red;
        GameObject kSoldierRoot = Game.Instance().GetBattlefield().m_kSoldrieRoot;
        List<sanguoprotocol.WarriorDesc> lstWarriors = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(side, null);
        // 这里要特殊处理一下
        // 因为之前已经是按mypos排序好的了  所以士兵名字一定是从1按顺序排好的
        // 这里是需要跟士兵的位置对应起来
        // 所以要找到自己的位置  重新赋值 后面的在另外一个循环里

        int startIdx = 0;
        for (int i = 0; i < lstWarriors.Count; ++i)
        {            
            if (lstWarriors[i].nController == Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos())
            {
                startIdx = i;
                break;
            }
        }

        // startIdx stays 0 in two cases: when the player's warrior is first in the list, and when
        // no warrior matches. Either case leaves all names unchanged.
        if (startIdx == 0)
        {
            // 不需要修改
            return;
        }

        // 士兵头像
        if (kSoldierRoot.transform.childCount > 0)
        {
            foreach (Transform soldier in kSoldierRoot.transform)
            {
                // Example: with startIdx 2, a child named warrior1 followed by the side name
                // becomes warrior3 followed by the side name. Only numbers 1 to 5 are matched, and
                // the break means each child is renamed at most once.
                for (int i = 0; i < 5; ++i)
                {
                    if (soldier.name == "warrior" + (i + 1).ToString() + side)
                    {
                        soldier.name = "warrior" + (i + 1 + startIdx).ToString() + side;
                        break;
                    }
                }                
            }
        }

        // 士兵显示
        {
            {
                // Example: startIdx 2 renames Group_1 to Group_3, and so on. Groups are visited in
                // descending order, so a renamed group is not found again in the same pass.
                for (int i = 4; i >= 0; --i)
                {
                    GameObject soldierGroupObj = GameObject.Find("Group_" + (i + 1) + "_" + side);
                    if (soldierGroupObj != null)
                    {
                        soldierGroupObj.name = "Group_" + (i + 1 + startIdx) + "_" + side;
                    }
                }
            }
        }
    }
    
	/// <summary>
	/// Shows a path arrow for each warrior of the given side whose model type value is at most 2
	/// and whose military type and nZhanfa give a path ID above zero.
	/// </summary>
	private void initPathArrow(ESide eSide)
	{	
		List<sanguoprotocol.WarriorDesc> lstWarriors = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(eSide, null);
		if (lstWarriors == null)
		{
			return;
		}

		int stIdx = -1;
		for (int i = 0; i < lstWarriors.Count; ++i)
		{            
			if ((int)CSVUtility.GetModelType((EMiliType)lstWarriors[i].nMiliType) > 2)
			{				
				continue;
			}

            Vector3 kStartPos = new Vector3(lstWarriors[i].fStartPosX, 0.0f, lstWarriors[i].fStartPosY);
			
			// show path
			int nPathID = SYSBuduiSystem.GetPathID(lstWarriors[i].nMiliType, lstWarriors[i].nZhanfa);
			if (nPathID > 0)
			{
				// In team battles, only this player's warriors get arrows. Otherwise the arrow
				// index is the warrior's own list index.
				if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
				{
					if (lstWarriors[i].nController == Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos())
					{
                        // Uses the first controlled index as the base so this player's arrows
                        // number from 0. It is taken once, at the first controlled warrior.
                        stIdx = stIdx < 0 ? i : stIdx;
                        // The base is set at the first controlled warrior that passes the model
                        // filter and has a path. So if such warriors sit at list indices 3 and 4,
                        // their arrows are numbered 0 and 1.
                        Game.Instance().GetBattlefield().GetPathArrow().ShowArrow((i - stIdx), kStartPos, nPathID);
					}
				}
				else
				{
					Game.Instance().GetBattlefield().GetPathArrow().ShowArrow(i, kStartPos, nPathID);
				}
			}
		}    
	}
    #region Mono方法

    //-------------------------------------------------------------------------------
    public void Pause()
    {
        // Only the lists in slots 0 and 1 are paused here and resumed in Resume; slot 2 is not
        // touched.
        m_arrMilitaryInfo[0].Pause();
        m_arrMilitaryInfo[1].Pause();
    } // Pause()

    //-------------------------------------------------------------------------------
    public void Resume()
    {
        m_arrMilitaryInfo[0].Resume();
        m_arrMilitaryInfo[1].Resume();
    } // Resume()

	public void UpdateFSM(float fDelta)
	{
		// Only slots 0 and 1 are updated each frame, and an empty slot is skipped.
		if (m_arrMilitaryInfo[0] != null)
		{
			m_arrMilitaryInfo[0].Update(fDelta);
		}
		
		if (m_arrMilitaryInfo[1] != null)
		{
			m_arrMilitaryInfo[1].Update(fDelta);
		}
	} // UpdateFSM()

    #endregion Mono方法

    public Warrior GetWarriorByGlobalID(int nIndex)
    {
		// IDs below 10000 map to slot 0, and IDs from 10000 to 19999 map to slot 1. For example,
		// 10005 goes to slot 1, 20001 goes to slot 2, and negative IDs go to slot 0.
		if (nIndex < 10000)
		{
			return m_arrMilitaryInfo[0].GetWarriorByGlobalID(nIndex);
		}
		else if (nIndex >= 10000 && nIndex < 20000)
		{
			return m_arrMilitaryInfo[1].GetWarriorByGlobalID(nIndex);
		}
		// The third side may not be initialized; getting a Neutral warrior
		// would then cause a NullReferenceException.
		if ( m_arrMilitaryInfo[2] == null )
		{
			return null;
		}
		return m_arrMilitaryInfo[2].GetWarriorByGlobalID(nIndex);
    }
    // GetWarriorByGlobalID()

    //-------------------------------------------------------------------------------
    public Warrior GetWarriorByIndex(int nIndex, ESide side)
    {
        // The value is passed unchanged to that side's global-ID lookup; any other side returns
        // null.
        if (side == ESide.SIDE_Red)
        {
            return m_arrMilitaryInfo[0].GetWarriorByGlobalID(nIndex);
        }
        else if (side == ESide.SIDE_Blue)
        {
            return m_arrMilitaryInfo[1].GetWarriorByGlobalID(nIndex);
        }
		else if (side == ESide.SIDE_Neutral)
		{
			return m_arrMilitaryInfo[2].GetWarriorByGlobalID(nIndex);
		}
        else
        {
            return null;
        }
    } // GetWarriorByIndex()

    //-------------------------------------------------------------------------------
    public WarriorList GetEnemyMilitary(ESide eMySide)
    {
        // Maps 0 to 1 and 1 to 0; a side value of 2 also yields slot 1.
        int eAnother = ((int)eMySide + 1) % 2;
        return m_arrMilitaryInfo[eAnother];
    } // GetEnemyMilitary()

    //-------------------------------------------------------------------------------
    public WarriorList GetMilitary(ESide eMySide)
    {
        return m_arrMilitaryInfo[(int)eMySide];
    } // GetMilitary()

    //-------------------------------------------------------------------------------
    public bool AddMilitaryInfo(WarriorList kInfo, ESide eSide)
    {
        // The first list stored for a side is kept. A later one is refused, and the method returns
        // false.
        int sideIndex = (int)eSide;
        if (m_arrMilitaryInfo[sideIndex] == null)
        {
            m_arrMilitaryInfo[sideIndex] = kInfo;
            return true;
        }

        return false;
    } // AddMilitaryInfo()

    //-------------------------------------------------------------------------------
    public Vector3 GetForwardLiveWarriorPosition()
    {
        // Scans only slot 0 for the largest x of any living commander and returns it with y and z
        // set to 0. If every commander is dead or the list is empty, x stays float.MinValue.
        // Example: living commanders at x 3 and 7 give (7, 0, 0).
        float fXNum = float.MinValue;
        Vector3 kMax = new Vector3(fXNum, 0.0f, 0.0f);

        for (int j = 0, n = m_arrMilitaryInfo[0].GetWarriorCount(); j < n; ++j)
        {
            Unit kCommander = m_arrMilitaryInfo[0].GetWarriorAt(j).GetCommander();
            if (kCommander.GetDeath() == true)
            {
                continue;
            }

            Vector3 kPos = kCommander.GetPos();
            if (kPos.x > kMax.x)
            {
                kMax.x = kPos.x;
            }
        }

        return kMax;
    } // GetForwardLiveWarriorPosition()

    //-------------------------------------------------------------------------------
    public List<Vector3> GetLiveWarriorPositions()
    {
        List<Vector3> kPositions = new List<Vector3>();

        // Blue positions come before red ones, and slot 2 is not included.
        _GatherLiveWarriorPositionsAtSide(ESide.SIDE_Blue, ref kPositions);
        _GatherLiveWarriorPositionsAtSide(ESide.SIDE_Red, ref kPositions);

        return kPositions;
    } // GetLiveWarriorPositions()

    private void _GatherLiveWarriorPositionsAtSide(ESide side, ref List<Vector3> positions)
    {
        // Dead commanders are skipped, so only living ones add a position.
        foreach (Warrior kWarrior in m_arrMilitaryInfo[(int)side].m_Warriors.Values)
        {
            Unit kCommander = kWarrior.GetCommander();
            if (kCommander.GetDeath())
            {
                continue;
            }

            positions.Add(kCommander.GetPos());
        }
    } // _GatherLiveWarriorPositionsAtSide()

    //-------------------------------------------------------------------------------
    public void SetAllRecvFadeMSG(ESide eSide, bool bRecv)
    {
        foreach (Warrior pkWarrior in m_arrMilitaryInfo[(int)eSide].m_Warriors.Values)
        {
            pkWarrior.SetRecvFadeMSG(bRecv);
        }
    } // SetAllRecvFadeMSG()

    //-------------------------------------------------------------------------------
    public void SetRecvFadeMSG(int nGID, bool bRecv)
    {
        Warrior pkWarrior = GetWarriorByGlobalID(nGID);
        pkWarrior.SetRecvFadeMSG(bRecv);
    } // SetRecvFadeMSG()

    //-------------------------------------------------------------------------------
    public void SetFadeType(int nGID, FadeBlackCtrl.FadeOP eType)
    {
        // An ID with no warrior is ignored.
        Warrior pkWarrior = GetWarriorByGlobalID(nGID);
        if (pkWarrior != null)
        {
            pkWarrior.SetFadeType(eType);
        }
    } // SetFadeType()

    //-------------------------------------------------------------------------------
    public void ClearSkillCircle(ESide side)
    {
        m_arrMilitaryInfo[(int)side].ClearAllSkillCircle();
    } // ClearSkillCircle()
    //-------------------------------------------------------------------------------
    public void ClearSelfState(ESide side)
    {
        m_arrMilitaryInfo[(int)side].ClearSelfState();
    } // ClearSelfState()

    //-------------------------------------------------------------------------------
    public void SetSkillCircle(ESide side, int nIndex, SkillTargetCircle.Color eClr, float fRadius)
    {
        m_arrMilitaryInfo[(int)side].SetSkillCircle(nIndex, eClr, fRadius);
    } // SetSkillCircle()
    //-------------------------------------------------------------------------------
    public void SetMorale(ESide side, float fMorale)
    {
        // Writes the list's morale field directly; GetMorale reads the same field.
        m_arrMilitaryInfo[(int)side].m_fMorale = fMorale;
    } // SetMorale()
    //-------------------------------------------------------------------------------
    public float GetMorale(ESide side)
    {
        return m_arrMilitaryInfo[(int)side].m_fMorale;
    } // GetMorale()
	//-------------------------------------------------------------------------------
    #region private
    //-------------------------------------------------------------------------------

    public void RelaseResource()
    {
        // Each non-null list releases its resources, and the slots keep their references
        // afterward.
        foreach (WarriorList pkList in m_arrMilitaryInfo)
        {
            if (pkList != null)
            {
                pkList.ReleaseResource();
            }
        }

    }

    //-------------------------------------------------------------------------------
    public void AddWarrior(int gid,ESide side,WarriorDesc wdesc,bool bWarrior)
    {
        int i = (int)side;
        // A warrior for a side that has no list yet is dropped without notice.
        if (m_arrMilitaryInfo[i] != null)
        {
            m_arrMilitaryInfo[i].AddWarrior(gid, side, wdesc, bWarrior);
        }
    }
    #endregion private
    //-------------------------------------------------------------------------------


}
