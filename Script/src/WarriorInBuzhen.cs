/*
 * Builds and drives the soldier models of one warrior group in the formation scene, and keeps a
 * collection of battle warriors keyed by global id. WarriorInBuzhen's constructor starts a
 * coroutine on the Game instance that works in stages, yielding between them, so the object is
 * only partly built for several frames. The stages load the commander, then, for non-neutral
 * sides, a quality-scaled number of soldiers, then the formation, the zhanfa group effect, an
 * optional combined skinned mesh, and finally the idle facing. The commander is always added
 * first, so it sits at index 0 of the unit list, and the formation loop relies on that.
 * WarriorList loads Warrior objects in a coroutine and forwards per-frame and state calls to each
 * of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarriorInBuzhen : MiliBase
{
    /// <summary>
    /// Added to the index on the blue side so blue object and effect names differ from red ones
    /// with the same index; for example, blue index 3 becomes 10003.
    /// </summary>
    private const int BLUE_SIDE_INDEX_OFFSET = 10000;
    /// <summary>
    /// Inclusive upper bound of the EMiliType range starting at 0 whose renderers are merged into
    /// one combined mesh.
    /// </summary>
    private const int FIELD_MILITYPE_LAST = 2;
    /// <summary>
    /// Inclusive bounds of the mili types treated as formation-scene types, which get their own
    /// soldier texture and also get a combined mesh.
    /// </summary>
    private const int BZ_MILITYPE_FIRST = 7;
    private const int BZ_MILITYPE_LAST = 12;

    /// <summary>
    /// Set by AddUnit for the first unit added, so it is also m_lsUnits[0]; it stays null until the
    /// first coroutine stage runs and again after ReleaseResource.
    /// </summary>
    private UnitInBuzhen m_kCommander;
	private List<UnitInBuzhen> m_lsUnits = new List<UnitInBuzhen>();
    /// <summary>
    /// Stays null for the neutral side and for model types other than QiangBing, GongBing and
    /// QiBing, and UpdateFormationPosition then does nothing.
    /// </summary>
    private Formation m_kFormation;
    public int m_nCsvID;
    private bool m_bHasMatchWeapon;
	public bool m_bWarriorDead;
	private bool m_bCreature;
    /// <summary>
    /// Set once loadEffect has a group object; updateEffect moves that object through
    /// m_kGroupTransform only while this flag is true.
    /// </summary>
    private bool m_bGroupEffect;
    private GameObject m_kGroupEffect;
    private Transform m_kGroupTransform;
	private GameObject m_kCombinedMeshObj;


	// warrior data
	private WarriorDesc m_kWarriorDesc;
	private WarriorData m_kData = new WarriorData();

    /// <summary>
    /// Returns before any model exists, because all building is done by the coroutine it starts.
    /// </summary>
    public WarriorInBuzhen(WarriorDesc kDef, bool bIsPlayer, BuzhenWarriorList kMiliInfo, ESide eMySide, int nIndex)
		:base(eMySide, nIndex)
    {        
		Game.Instance().StartCoroutine(_Initialize(kDef, bIsPlayer, kMiliInfo, eMySide, nIndex));
	}

	private static bool IsBuzhenMiliType(EMiliType eType)
	{
		return (int)eType >= BZ_MILITYPE_FIRST && (int)eType <= BZ_MILITYPE_LAST;
	}

	/// <summary>
	/// The commander is created first because AddUnit stores it as m_kCommander at index 0, and
	/// SetFormation later reads its position.
	/// </summary>
	private System.Collections.IEnumerator _Initialize(WarriorDesc kDef, bool bIsPlayer, BuzhenWarriorList kMiliInfo, ESide eMySide, int nIndex)
    {
		int nUnitIndex = 0;
		// Never changed in this method, so every unit gets an arrow height of 0.
		float attackHeight = 0.0f;

		m_kWarriorDesc = kDef;

        m_kData.m_eMiliType = kDef.m_eMiliType;
        m_kData.m_nZhanfa = kDef.m_nZhanfa;
        m_kData.m_nSkillId = kDef.m_nSkillID;
        m_kData.m_nAdvLevel = kDef.m_nAdvLevel;
        m_kData.m_nLevel = kDef.m_nLevel; 
        m_bHasMatchWeapon = kDef.m_bHasMatchWeapon;
		m_bCreature = kDef.m_bCreature;
        m_nCsvID = kDef.m_csvid;

		if(m_eMySide == ESide.SIDE_Blue)
			nIndex += BLUE_SIDE_INDEX_OFFSET;

		// The name uses the index after the blue offset has been applied, plus the side.
		GameObject warriorObj = new GameObject("warrior"+nIndex.ToString()+m_eMySide);
        BattleBuzhen kBuzhen = Game.Instance().GetBattleBuzhen();
        if (kBuzhen != null)
        {
            GameObject kSoldrieParent = kBuzhen.m_kSoldrieRoot;
            if (kSoldrieParent != null)
            {
                warriorObj.transform.parent = kSoldrieParent.transform;
            }
        }

		// Collects the skinned renderers of the commander and every soldier so they can be merged
		// into one mesh later.
		List<SkinnedMeshRenderer> unitRenderers = new List<SkinnedMeshRenderer>();

		//load commander
		GameObject kCommanderObj = ResourceMgr.LoadResources(kDef.m_strCommanderModel);
		kCommanderObj.transform.parent = warriorObj.transform;
        kCommanderObj.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

		unitRenderers.AddRange(kCommanderObj.GetComponentsInChildren<SkinnedMeshRenderer>());

		//set unit militype
		SetUnitMilitype(kCommanderObj, kDef.m_eMiliType);

		//set model material
		SetMaterial(kCommanderObj, m_eMySide);

		//set animation speed
		SetUnitAnimationSpeed(kCommanderObj, 1.0f);

		// Arrow colour: red by default and when the zhanfa has the Guanshe or Jianluan passive;
		// otherwise Super with a matching weapon, else blue. A missing zhanfa row keeps red, and a
		// tower is always Super.
		BattlefieldArrowPool.eArrowColor eArrowClr = BattlefieldArrowPool.eArrowColor.AC_RED;
		CSVZhanfa.Item rItem = CSVZhanfa.Instance().GetItem(m_kData.m_nZhanfa);
		if (rItem != null)
		{
            if (CSVUtility.HasPassive(EPassiveSkill.ES_Guanshe, rItem.strPassives) ||
                CSVUtility.HasPassive(EPassiveSkill.ES_Jianluan, rItem.strPassives))
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_RED;
			}
			else
			{
				if (m_bHasMatchWeapon)
					eArrowClr = BattlefieldArrowPool.eArrowColor.AC_Super;
				else
					eArrowClr = BattlefieldArrowPool.eArrowColor.AC_BLUE;
			}
		}

		if (m_kData.m_eMiliType == EMiliType.MT_Tower)
		{
			eArrowClr = BattlefieldArrowPool.eArrowColor.AC_Super;
		}

		// nUnitIndex++ gives the commander unit index 0, and soldiers continue from 1.
		BOSSInBuzhen kCommanderUnit = new BOSSInBuzhen(kCommanderObj, this, nUnitIndex++, kDef.m_eMiliType);
        kCommanderObj.transform.position = kDef.m_kSpawnPoint;
        AddUnit(kCommanderUnit, true);
        kCommanderUnit.SetTargetPos(kDef.m_kSpawnPoint);
		kCommanderUnit.SetArrow(eArrowClr, attackHeight);

		yield return null;

		// A neutral warrior gets only its commander, with no formation and no effect.
		if (m_eMySide != ESide.SIDE_Neutral)
		{
			int nSoldires = 0;

			if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_QiBing)
			{
				nSoldires = SanguoDef.MAX_SOLDIRE_QIBING;
			}
			else if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_GongBing)
			{
				nSoldires = SanguoDef.MAX_SOLDIRE_GONGBING;
			}
			else if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_QiangBing)
			{
				nSoldires = SanguoDef.MAX_SOLDIRE_QIANGBING;
			}
			else
			{
				nSoldires = 1;
			}

			// Scales the count by quality. For a count of 30, medium gives 15 and low gives
			// Mathf.RoundToInt(7.5) = 8, because Unity rounds halves to even. A base count of 1
			// becomes 0 on both settings.
			if (Singleton<QualityManager>.Instance().CurrentQualityLevel == QualityLevel.Medium)
			{
				nSoldires = Mathf.RoundToInt(nSoldires * 0.5f);
			}
			else if (Singleton<QualityManager>.Instance().CurrentQualityLevel == QualityLevel.Low)
			{
				nSoldires = Mathf.RoundToInt(nSoldires * 0.25f);
			}

			// The count includes the commander, so nSoldires - 1 soldiers are made. Yielding when
			// i % 10 == 9 spreads the loading over frames, one frame per ten soldiers.
			for (int i = 0; i < nSoldires - 1; i++)
			{
				//load soldires
				GameObject kSoldire = ResourceMgr.LoadResources(kDef.m_strUnitModel);
				kSoldire.transform.parent = warriorObj.transform;
				kSoldire.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

				unitRenderers.AddRange(kSoldire.GetComponentsInChildren<SkinnedMeshRenderer>());
				//set model material
				SetMaterial(kSoldire, m_eMySide);

				//set soldier animation speed
				SetUnitAnimationSpeed(kSoldire, Random.Range(0.8f, 1.2f));

				//set unit militype
				SetUnitMilitype(kSoldire, kDef.m_eMiliType);

				NPCInBuzhen kUnit = new NPCInBuzhen(kSoldire, this, nUnitIndex++, kDef.m_eMiliType);
				kUnit.SetArrow(eArrowClr, attackHeight);

				// Every soldier spawns at the commander's spawn point; UpdateFormationPosition
				// moves them to their slots on the next Update.
				kSoldire.transform.position = kDef.m_kSpawnPoint;
				AddUnit(kUnit, false);

				if (i % 10 == 9)
					yield return null;
			}

			SetFormation(nSoldires);
            loadEffect(nIndex);
			
			yield return null;
		}
		
		//combine mesh
		if (((int)kDef.m_eMiliType >= 0 && (int)kDef.m_eMiliType <= FIELD_MILITYPE_LAST) || IsBuzhenMiliType(kDef.m_eMiliType))
		{
			m_kCombinedMeshObj = SkinnedMeshCombiner.Combine(unitRenderers, new Bounds(new Vector3(0, 1, 0), new Vector3(160, 5, 160)));
			m_kCombinedMeshObj.transform.parent = warriorObj.transform;

			// Sets a planar shadow direction and a half-transparent black colour, then turns the
			// shadow on for the combined mesh.
			PlanarShadows.SetShadowParam(new Vector3(-0.12f, -0.2f, -0.15f), new Color(0.000f, 0.000f, 0.000f, 0.5f));
			PlanarShadows.EnableShadowOnGameObject(m_kCombinedMeshObj, true);
		}

		yield return null;

		SetAction();

		yield return null;
	}

	/// <summary>
	/// Each unit turns 2 units toward +x on red and toward -x on every other side, then starts the
	/// non-looping "idle1" clip and its idle state.
	/// </summary>
	public void SetAction()
	{
		foreach ( UnitInBuzhen unit in m_lsUnits)
		{
			Vector3 offset = m_eMySide == ESide.SIDE_Red ? new Vector3(2,0,0) : new Vector3(-2,0,0);
			Vector3 lookat = unit.GetPos() + offset;
			unit.GetGameObject().transform.LookAt(lookat);
			unit.PlayAnim("idle1", false, false);
			unit.Idle();
		}
	}

	/// <summary>
	/// Chooses the formation shape from the model type, centred on the commander and facing
	/// Vector3.forward. For other types there is no formation, and the commander is turned to -x on
	/// blue and to +x otherwise.
	/// </summary>
	private void SetFormation(int nSoldires)
	{
		if (m_eMySide == ESide.SIDE_Neutral)
			return;

		if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_QiangBing)
		{
			m_kFormation = new Formation(Formation.eFormationType.FT_QIANG, m_kCommander.GetPos(), Vector3.forward, nSoldires, true);
		}
		else if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_GongBing)
		{
			m_kFormation = new Formation(Formation.eFormationType.FT_GONG, m_kCommander.GetPos(), Vector3.forward, nSoldires, true);
		}
		else if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_QiBing)
		{
			m_kFormation = new Formation(Formation.eFormationType.FT_QI, m_kCommander.GetPos(), Vector3.forward, nSoldires, true);
		}
		else
		{
			if(m_eMySide == ESide.SIDE_Blue)
				m_kCommander.GetGameObject().transform.LookAt(m_kCommander.GetGameObject().transform.position + new Vector3(-1,0,0));
			else
				m_kCommander.GetGameObject().transform.LookAt(m_kCommander.GetGameObject().transform.position + new Vector3(1,0,0));
		}
	}
	
    /// <summary>
    /// Finds or creates a group object named by index and side. If its first child is this
    /// warrior's effect, that child is destroyed (Destroy takes effect at frame end) and the
    /// zhanfa's normal effect is loaded at the local origin. If the zhanfa has no normal effect,
    /// the old child is only removed. SetZhanfaId calls this again, which is why the old effect is
    /// removed first.
    /// </summary>
    private void loadEffect(int nWarriorIndex)
    {
		if (m_eMySide == ESide.SIDE_Neutral)
			return;

        CSVZhanfa.Item cItem = CSVZhanfa.Instance().GetItem(m_kData.m_nZhanfa);
        if (cItem != null)
        {
            if (!string.IsNullOrEmpty(cItem.strFxNormal))
            {
                m_kGroupEffect = GameObject.Find("Group_" + nWarriorIndex + "_"+m_eMySide);
                if (m_kGroupEffect == null)
                {
                    m_kGroupEffect = new GameObject();
                    m_kGroupEffect.name = "Group_" + nWarriorIndex + "_" + m_eMySide;
                }

                // Only the first child is checked, so an effect with a matching name at any other
                // child index is kept.
                if(m_kGroupEffect.transform.childCount > 0)
                {
                    GameObject childEffectObj = m_kGroupEffect.transform.GetChild(0).gameObject;
                    if(childEffectObj.name == ("Effect_" + nWarriorIndex + "_" + m_eMySide) )
                    {
                        GameObject.Destroy(childEffectObj);
                    }
                }

                GameObject kEffectObj = ResourceMgr.LoadResources(cItem.strFxNormal);
                kEffectObj.name = "Effect_" + nWarriorIndex + "_"+m_eMySide;
                kEffectObj.transform.parent = m_kGroupEffect.transform;
                kEffectObj.transform.localPosition = Vector3.zero;
                kEffectObj.transform.localRotation = Quaternion.Euler(0, 0, 0);              
            }
            else
            {
                if (m_kGroupEffect != null && m_kGroupEffect.transform.childCount > 0)
                {
                    GameObject childEffectObj = m_kGroupEffect.transform.GetChild(0).gameObject;
                    if (childEffectObj.name == ("Effect_" + nWarriorIndex + "_" + m_eMySide))
                    {
                        GameObject.Destroy(childEffectObj);
                    }
                }
            }
            
            
            if (m_kGroupEffect != null)
            {
                m_kGroupTransform = m_kGroupEffect.transform;
                m_bGroupEffect = true;
            }
        }
    }

	/// <summary>
	/// Picks a texture name from the soldier level, clamped to 1..4, or 1 when there is no desc.
	/// For example, level 6 on red gives "soldiers_red_4"; every non-red side uses the blue name.
	/// Formation-scene types use their own red or blue name instead.
	/// </summary>
	private void SetMaterial(GameObject kObj, ESide eMySide)
	{
		// set skin material
		int nLevel = 1;
		if (m_kWarriorDesc != null)
		{
			nLevel = m_kWarriorDesc.m_nSoldierLevel;
			if (nLevel >= 5)
				nLevel = 4;
			if (nLevel <= 0)
				nLevel = 1;
		}

		string stringMaterialName = "soldiers_";
		if(eMySide == ESide.SIDE_Red)
			stringMaterialName += ("red_" + nLevel);
		else
			stringMaterialName += ("blue_" + nLevel);
	
		if (IsBuzhenMiliType(m_kData.m_eMiliType))
		{
			if (eMySide == ESide.SIDE_Red)
				stringMaterialName = "bzzf_soldier_red";
			else
				stringMaterialName = "bzzf_soldier_blue";
		}

		Renderer[] rendererArray = kObj.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in rendererArray)
		{
			// The texture is loaded again for each renderer. A missing texture logs an error and
			// leaves that renderer's material as it was.
			Texture2D t = (Texture2D)Resources.Load(stringMaterialName);
			if (null != t)
			{
				// Renderer.material gives each renderer its own material instance, so the texture
				// change does not touch the shared material.
				r.material.mainTexture = t;
			}
			else
			{
				Debug.LogError("can't find texture '" + stringMaterialName + "'");
			}
		}
	}

    /// <summary>
    /// Each frame, re-activates the group effect if it is inactive and copies the commander's
    /// position and rotation onto it.
    /// </summary>
    private void updateEffect()
    {
        if (!m_bGroupEffect)
            return;

        if (m_kGroupEffect == null)
            return;

        if (!m_kGroupEffect.activeSelf)
        {
            m_kGroupEffect.SetActive(true);
        }

        m_kGroupTransform.position = m_kCommander.GetPos();
        m_kGroupTransform.rotation = m_kCommander.GetTransform().rotation;
    }

    /// <summary>
    /// 添加实际单位.
    /// </summary>
    private void AddUnit(UnitInBuzhen kUnit, bool bIsCommander)
    {
		// A neutral warrior keeps only its commander. The first call must pass bIsCommander true
		// so the commander lands at index 0.
		if (m_eMySide == ESide.SIDE_Neutral && !bIsCommander)
			return;

        m_lsUnits.Add(kUnit);

		if (bIsCommander)
			m_kCommander = kUnit;
    }
    /// <summary>
    /// Ticks the units first, then places the effect and snaps the soldiers using the commander's
    /// updated pose.
    /// </summary>
    public void Update(float fDelta)
    {
        foreach (UnitInBuzhen kUnit in m_lsUnits)
        {
            kUnit.Update(fDelta);
        }

        updateEffect();

		UpdateFormationPosition();
	}
	/// <summary>
	/// Moves the formation to the commander's position and direction, then places unit i in slot i
	/// starting at 1. The commander at index 0 is skipped, and both the target and the current
	/// position are set, so soldiers jump to their slots.
	/// </summary>
	public void UpdateFormationPosition()
	{
		if (m_eMySide == ESide.SIDE_Neutral || m_kFormation == null)
			return;

		m_kFormation.SetCammanderPosAndDir(m_kCommander.GetPos(), m_kCommander.GetDir());

		//update formation position
		for (int i = 1; i < m_lsUnits.Count; i++)
		{
			m_lsUnits[i].SetTargetPos(m_kFormation.GetPosG(i));
			m_lsUnits[i].SetPos(m_kFormation.GetPosG(i));
		}
	}
	/// <summary>
	/// Uses the commander, so it needs the first coroutine stage to have run and ReleaseResource
	/// not to have been called.
	/// </summary>
	public Vector3 GetPos()
	{
		return m_kCommander.GetPos();
	}
	public void SetPos(Vector3 vec)
	{
		m_kCommander.SetPos(vec);
	}
	public WarriorData GetData()
	{
		return m_kData;
	}
	public int GetCSVID()
	{
		return m_nCsvID;
	}
	/// <summary>
	/// Destroys every unit's game object and the group effect, and drops the references, so later
	/// Update calls loop over an empty list.
	/// </summary>
	public void ReleaseResource()
	{
		for (int i = 0; i < m_lsUnits.Count; i++)
		{
			GameObject.Destroy(m_lsUnits[i].GetGameObject());
		}
		m_lsUnits.Clear();

		m_kCommander = null;
        GameObject.Destroy(m_kGroupEffect);
		m_kGroupEffect = null;
        m_kGroupTransform = null;
	}

	/// <summary>
	/// Only GongBing model types get a GongAnimEvent, set to one arrow fired by an animation event.
	/// </summary>
	private void SetUnitMilitype(GameObject unitGO, EMiliType type)
	{
		if (CSVUtility.GetModelType(type) == EMiliType.MT_GongBing)	//set GongbingAnimEvent for only Gongbing
		{
			GongAnimEvent gongCom = unitGO.AddComponent<GongAnimEvent>();
			gongCom.m_eMili = type;
			gongCom.m_nArrowCount = 1;
			gongCom.m_bShotByAnimation = true;
		}
	}

	/// <summary>
	/// Stops the first Animation found under the object and sets the playback speed of each of its
	/// states.
	/// </summary>
	private void SetUnitAnimationSpeed(GameObject unitGO, float speed = 1.0f)
	{
		Animation anim = unitGO.GetComponentInChildren<Animation>();
		anim.Stop();
		foreach (AnimationState state in anim)
		{
			state.speed = speed;
		}
	}

	/// <summary>
	/// Reloads the effect under the name built from nIndex, so an old effect is replaced only if it
	/// was made with the same index. The stored zhanfa and the path arrows are then updated for the
	/// red side, whatever side this warrior is on.
	/// </summary>
	public void SetZhanfaId(int nZhanfaId, int nIndex)
	{
		m_kData.m_nZhanfa = nZhanfaId;
		loadEffect(nIndex);

		Singleton<SYSBuzhen>.Instance().UpdateWarriorZhanfaInBuzhen(ESide.SIDE_Red, m_nCsvID, nZhanfaId);
		Game.Instance().GetBattleBuzhen().GetWarriors().initPathArrow(ESide.SIDE_Red);
	}
}

public class WarriorList
{
    /// <summary>
    /// Counts only groups loaded by _Load whose model type is at or below MT_Zhanche; AddWarrior
    /// leaves it unchanged.
    /// </summary>
    private int m_nWarriorCount;
    public float m_fMorale;
    private List<Warrior> m_lsGroups = new List<Warrior>();

    /// <summary>
    /// Keyed by global id; adding an id that is already present throws ArgumentException.
    /// </summary>
    public Dictionary<int, Warrior> m_Warriors = new Dictionary<int, Warrior>();

    public WarriorList(MilitaryDesc kDef, ESide eMySide)
    {
        IsInitialized = false;
        Game.Instance().StartCoroutine(_Load(kDef, eMySide));
    }

    public bool IsInitialized { get; private set; }

    /// <summary>
    /// Pairs the i-th group desc with the i-th id of this side, so the shorter of the two lists
    /// sets how many warriors are made.
    /// </summary>
    private System.Collections.IEnumerator _Load(MilitaryDesc kDef, ESide side)
    {
        List<int> ids = Singleton<SYSBattleSystem>.Instance().GetSideGids(side);

        m_nWarriorCount = 0;
        for (int i = 0; i < kDef.GetGroupDefCount() && i < ids.Count; i++)
        {
            WarriorDesc kGroupDef = kDef.GetGroupDefAt(i);

            Warrior kGroup = null;
                kGroup = new Warrior(kGroupDef, false, this, side, ids[i]);


            m_Warriors.Add(ids[i], kGroup);
            if (CSVUtility.GetModelType(kGroupDef.m_eMiliType) <= EMiliType.MT_Zhanche) //只计算步兵骑兵战车
                m_nWarriorCount++;
        }
        // Set before the only yield, so the whole loop runs in the coroutine's first step.
        IsInitialized = true;
        yield return null;
    }

    /// <summary>
    /// Uses a different Warrior constructor from _Load and does not change the warrior count.
    /// </summary>
    public void AddWarrior(int gid, ESide side, WarriorDesc wdesc, bool bWarrior)
    {
        Warrior group = new Warrior(wdesc, side, gid, bWarrior);
        m_Warriors.Add(gid, group);
    }

    public void Update(float fDelta)
    {
        foreach (Warrior each in m_Warriors.Values)
        {
            each.Update(fDelta);
        }
    }

    public int GetWarriorCount()
    {
        return m_nWarriorCount;
    }

    /// <summary>
    /// Walks the dictionary's enumeration order to the nIndex-th entry. An index at or past Count
    /// returns null, and a negative index never matches, so it also returns null.
    /// </summary>
    public Warrior GetWarriorAt(int nIndex)
    {
        Warrior warrior = null;
        int nCount = 0;

        if (m_Warriors.Count > nIndex)
        {
            foreach (KeyValuePair<int, Warrior> kv in m_Warriors)
            {
                if (nCount == nIndex)
                {
                    warrior = kv.Value;
                    break;
                }
                nCount++;
            }
        }

        return warrior;
    }

    /// <summary>
    /// The argument is used as the dictionary key, not as a position; an id that is not present
    /// returns null.
    /// </summary>
    public Warrior GetWarriorByGlobalID(int nIndex)
    {
        Warrior warrior = null;
        if (m_Warriors.TryGetValue(nIndex, out warrior))
        {
            return warrior;
        }

        return null;
    }

    public void Pause()
    {
        foreach (Warrior group in m_Warriors.Values)
        {
            group.Pause();
        }
    }

    public void Resume()
    {
        foreach (Warrior group in m_Warriors.Values)
        {
            group.Resume();
        }
    }

    public void ClearAllSkillCircle()
    {
        foreach (Warrior group in m_Warriors.Values)
        {
            group.SetSkillRangeCircle(false);
        }
    }

    /// <summary>
    /// Shows the circle only on the group whose global index equals index and hides it on all the
    /// others.
    /// </summary>
    public void SetSkillCircle(int index, SkillTargetCircle.Color color, float fRadius)
    {
        foreach (Warrior group in m_Warriors.Values)
        {
            if (group.GetGlobalIndex() == index)
            {
                group.SetSkillRangeCircle(true, color, fRadius);
            }
            else
            {
                group.SetSkillRangeCircle(false);
            }
        }
    }

    public void ClearSelfState()
    {
        foreach (Warrior group in m_Warriors.Values)
        {
            group.ClearSelfState();
        }
    }

    public void ReleaseResource()
    {
        foreach (Warrior group in m_Warriors.Values)
        {
            group.ReleaseResource();
        }
    }
}
