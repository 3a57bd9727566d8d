/*
 * Builds and runs one battlefield troop: a commander unit plus soldier units, created from a
 * WarriorDesc inside a coroutine started on Game.Instance(). Either constructor fills WarriorData,
 * creates the commander as a BOSS at list index 0 and the soldiers as NPCs after it, then sets
 * formation and per-soldier HP, loads effects and audio, subscribes to fade and frame messages,
 * and sets IsInitialized last. Later, damage drains shield then HP, and SomeBodyDeath kills units
 * from the end of the list so the living count follows HP. ReleaseResource destroys the created
 * objects and unsubscribes through Dispose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sanguoprotocol;

public class Warrior : MiliBase
{
	/// <summary>
	/// Stays false until the init coroutine reaches its last step, so callers must check it before
	/// using units, the commander or the formation.
	/// </summary>
	public bool IsInitialized
	{
		get;
		private set;
	}


	/// <summary>
	/// Index 0 is always the commander because it is added first; soldiers follow in creation
	/// order, which UpdateFormationPosition and setDeath depend on.
	/// </summary>
	private List<Unit> m_lsUnits = new List<Unit>(); 
	private Unit m_kCommander;
	/// <summary>
	/// Holds HP, shield, stats, names and the per-frame damage and cure records that
	/// OnMSGFrameChange ages.
	/// </summary>
	private WarriorData m_kData = new WarriorData();
	private Formation m_kFormation;
	/// <summary>
	/// Only the second constructor sets this; after the battle constructor GetMilitary returns
	/// null.
	/// </summary>
	private WarriorList m_kMiliInfo;
	private AttackTargetMgr m_kAttackMgr;
	
	
	private GameObject m_kWarriorObj = null;
	private SoldireAudio m_kSoldireAudio = null;
	/// <summary>
	/// Last frame number received through MN_BattleFrameChanged, used to stamp the start frame of
	/// damage and cure records.
	/// </summary>
	private int m_nCurFrame = 0;
	/// <summary>
	/// Initial HP divided by the unit count; SomeBodyDeath divides current HP by it to decide how
	/// many units stay alive.
	/// </summary>
	private float m_fHPPerSoldire = 0;
	
	//CSV Data
	public int m_nCsvID = 0;
	/// <summary>
	/// When set, and the zhanfa row has neither the Guanshe nor the Jianluan passive, arrows use
	/// the AC_Super colour.
	/// </summary>
	private bool m_bHasMatchWeapon = false;									// 是否有擅长的兵器
	/// <summary>
	/// Set by SetAllDeath; while set, OnMSGFrameChange stops counting down m_nLifeRound.
	/// </summary>
	public bool m_bWarriorDead = false;
	
	//生摩士兵
	private bool m_bSummon = false;
	
	/// <summary>
	/// Selects golem naming and life rounds at init, render-switch colouring in SetMaterial, and
	/// the destroy effect in loadEffect.
	/// </summary>
	private bool m_bCreature;
	//Group effect
	private bool m_bGroupEffect = false;
	/// <summary>
	/// Cached result of IsBoss; only refreshed from the level table when the warrior is on the blue
	/// side.
	/// </summary>
	private bool m_bIsBoss = false;
	/// <summary>
	/// Shared effect object found or created by name in loadEffect; updateEffect shows it only
	/// while the group is moving.
	/// </summary>
	private GameObject m_kGroupEffect = null;
	private Transform m_kGroupTransform = null;
	private GameObject m_kDestoryEffect = null;
	private GameObject m_kSkillRangeCircleObj = null;
	private SkillTargetCircle _skillTargetCircle = null;
	private GameObject m_kCombinedMeshObj = null;
	/// <summary>
	/// Starts at GA_IDLE (value 0) until SetAction is first called.
	/// </summary>
	private eGroupAction m_eCurrentAction;
	/// <summary>
	/// Default local scale for units; GetSoldireScale swaps in the doubled team scale for elite
	/// boss warriors.
	/// </summary>
	private Vector3 m_kSoldireScale = new Vector3(1.4f, 1.4f, 1.4f);
	private Vector3 m_kTeamSoldireScale = new Vector3(2.8f, 2.8f, 2.8f);
	
	/// <summary>
	/// bWarrior chooses between a dedicated parent object with scaled, skinned units that are later
	/// mesh-combined, and units placed straight under the soldier root using BattleWarriorModel and
	/// MeshAnimation.
	/// </summary>
	public Warrior(WarriorDesc kDef, ESide eMySide, int nIndex , bool bWarrior):
		base(eMySide, nIndex)
	{
		IsInitialized = false;
		// Units are built later in the coroutine, so immediately after construction the unit list
		// is empty.
		Game.Instance().StartCoroutine(_InitBattleWarrior(kDef, eMySide, nIndex, bWarrior));
	}
	
	/// <summary>
	/// Variant that keeps the WarriorList and reuses any existing
	/// "warrior&lt;index&gt;&lt;side&gt;" object and its children instead of loading new models.
	/// </summary>
	public Warrior(WarriorDesc kDef, bool bIsPlayer, WarriorList kMiliInfo, ESide eMySide, int nIndex)
		:base(eMySide, nIndex)
    {
		IsInitialized = false;
		Game.Instance().StartCoroutine(_Initialize(kDef, bIsPlayer, kMiliInfo, eMySide, nIndex));
	}

	/// <summary>
	/// Yields only once, after all units and listeners exist and before the mesh combine, so nearly
	/// all work happens in the first frame.
	/// </summary>
	IEnumerator _InitBattleWarrior(WarriorDesc kDef, ESide eMySide, int nIndex , bool bWarrior)
	{
		float attackHeight = 0;
		this.m_kAttackMgr = new AttackTargetMgr(this);

        // Loaded hidden; SetSkillRangeCircle and Update show it and keep it on the commander.
        m_kSkillRangeCircleObj = ResourceMgr.LoadResources("Battlefield/skillCirclePrefab");
        m_kSkillRangeCircleObj.SetActive(false);
        _skillTargetCircle = m_kSkillRangeCircleObj.GetComponent<SkillTargetCircle>();
        
        m_kData.m_fHP = kDef.m_fHP;
        m_kData.m_fHPInit = kDef.m_fHP;
        m_kData.m_eMiliType = kDef.m_eMiliType;
        m_kData.m_nZhanfa = kDef.m_nZhanfa;
        m_kData.m_nSkillId = kDef.m_nSkillID;
        m_kData.m_nLifeRound = 0;
        m_kData.m_nJoinRound = kDef.m_nJoinRound;
        m_kData.m_nController = kDef.m_nController;

        // For creatures the golem table gives attack height and life rounds; the life value is
        // multiplied by frames per second, e.g. 10 at 30 fps gives 300 frames counted down by
        // OnMSGFrameChange. A missing row leaves height 0 and life 0.
        if (kDef.m_bCreature)
        {
        	m_kData.m_strName = CSVUtility.GetGolemName(kDef.m_csvid);
            CSVEquipmentGolem.Item equipCsv = CSVEquipmentGolem.Instance().GetItem(kDef.m_csvid);
            if (equipCsv != null)
            {
            	attackHeight = equipCsv.fAttackHeight;
                m_kData.m_nLifeRound = equipCsv.nLifeRound * LogicDllInterface.GetFramesPerSecond();
            }
        }
        else
        {			
        	// Non-creature warriors use a fixed arrow attack height of 1.8.
        	attackHeight = 1.8f;
        	m_kData.m_strName = CSVUtility.GetWarriorName(kDef.m_csvid);
            m_kData.m_strBigIcon = CSVUtility.GetWarriorBitIcon(kDef.m_csvid);
        }
        
        m_kData.m_nAdvLevel = kDef.m_nAdvLevel;
        m_kData.m_nLevel = kDef.m_nLevel;
        m_bHasMatchWeapon = kDef.m_bHasMatchWeapon;
        m_bCreature = kDef.m_bCreature;
        // Must be set before GetSoldireScale runs, since that looks up the level table by this id.
        m_nCsvID = kDef.m_csvid;
        // Any nonzero join round marks the warrior as summoned.
        m_bSummon = kDef.m_nJoinRound == 0 ? false : true;

        
		GameObject kRoot = Game.Instance().GetBattlefield().m_kSoldrieRoot;
        
        m_kWarriorObj = null; 
		
		List<SkinnedMeshRenderer> unitRenderers = new List<SkinnedMeshRenderer>(); 
		GameObject kCommanderObj = null;
		if(bWarrior)
		{
        	// The name combines index and side; _Initialize searches the root for exactly this
        	// name to reuse the object.
        	m_kWarriorObj = new GameObject("warrior"+nIndex.ToString() + m_eMySide); 
        	m_kWarriorObj.transform.parent = kRoot.transform;
		} 
		
  		kCommanderObj = ResourceMgr.LoadResources(kDef.m_strCommanderModel);
  		kCommanderObj.transform.parent = bWarrior ? m_kWarriorObj.transform : kRoot.transform;
		this.SetMaterial(kCommanderObj, m_eMySide);
		if(bWarrior)
		{
			kCommanderObj.transform.localScale = GetSoldireScale();
    		unitRenderers.AddRange(kCommanderObj.GetComponentsInChildren<SkinnedMeshRenderer>());
	    	this.SetUnitMilitype(kCommanderObj, kDef.m_eMiliType);
	    	SetUnitAnimationSpeed(kCommanderObj);
		}
		else
		{
			kCommanderObj.GetComponent<BattleWarriorModel>().SetMilitype(kDef.m_eMiliType);
		}
		// Arrow colour: red by default and when the zhanfa row is missing; red for Guanshe or
		// Jianluan passives; super for a matched weapon; blue otherwise. Towers are forced to
		// super below regardless.
		BattlefieldArrowPool.eArrowColor eArrowClr = BattlefieldArrowPool.eArrowColor.AC_RED;
		
		CSVZhanfa.Item rItem = CSVZhanfa.Instance().GetItem(m_kData.m_nZhanfa);
		if(rItem != null)
		{
			if (CSVUtility.HasPassive(EPassiveSkill.ES_Guanshe, rItem.strPassives) ||
                CSVUtility.HasPassive(EPassiveSkill.ES_Jianluan, rItem.strPassives))
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_RED;
			}
			else if (m_bHasMatchWeapon)
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_Super;
			}
			else 
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_BLUE;
			}
		}
		
		
		if(m_kData.m_eMiliType == EMiliType.MT_Tower)
		{
			eArrowClr = BattlefieldArrowPool.eArrowColor.AC_Super;
		}
		
		BOSS kCommanderUnit = null;
		int nUnitIndex = 0;
	 	
		// The commander takes unit index 0, so soldiers get indices 1 to nSoldires-1.
		kCommanderUnit = new BOSS(kCommanderObj, this, nUnitIndex++, kDef.m_eMiliType);
		
		kCommanderObj.transform.position = kDef.m_kSpawnPoint;
		// AddUnit sets m_kCommander and the unit list, which SetFormation and CaculateHpPerSoldire
		// read, so it has to run before them.
		AddUnit(kCommanderUnit, true);
		kCommanderUnit.SetTargetPos(kDef.m_kSpawnPoint);
		kCommanderUnit.SetArrow(eArrowClr, attackHeight);
		
		// Neutral warriors get only the commander, hidden by AddUnit, with no soldiers, formation,
		// effects, audio or message listeners.
		if (m_eMySide != ESide.SIDE_Neutral)
		{
			// nSoldires counts the commander too. With a base count of 30, Medium quality gives
			// RoundToInt(15) = 15 units (14 soldiers); Low gives RoundToInt(7.5) = 8. For the
			// single-unit case Medium gives RoundToInt(0.5) = 0 under round-half-to-even, and the
			// loop then creates nothing.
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
			
			if(Singleton<QualityManager>.Instance().CurrentQualityLevel == QualityLevel.Medium)
			{
				nSoldires = Mathf.RoundToInt(nSoldires * 0.5f);
			}
			else if(Singleton<QualityManager>.Instance().CurrentQualityLevel == QualityLevel.Low)
			{
				nSoldires = Mathf.RoundToInt(nSoldires * 0.25f);
			}
			
			// Runs nSoldires-1 times because the commander already fills one slot; a count of 0 or
			// 1 creates no soldiers.
			for (int i = 0; i < nSoldires - 1 ; ++i)
			{
				GameObject kSoldire = ResourceMgr.LoadResources(kDef.m_strUnitModel);
				kSoldire.transform.parent = bWarrior ? m_kWarriorObj.transform : kRoot.transform;
				kSoldire.transform.position = kDef.m_kSpawnPoint;	
				this.SetMaterial(kSoldire, m_eMySide);
				if(bWarrior)
				{	
					kSoldire.transform.localScale = GetSoldireScale();
		        	this.SetUnitMilitype(kSoldire, kDef.m_eMiliType);
		        	// A random speed between 0.8 and 1.2 keeps soldiers from animating in
		        	// lockstep.
		        	SetUnitAnimationSpeed(kSoldire, Random.Range(0.8f, 1.2f));
					unitRenderers.AddRange(kSoldire.GetComponentsInChildren<SkinnedMeshRenderer>());
				}
				else 
				{
					kSoldire.GetComponent<MeshAnimation>().SetSpeedScale(Random.Range(0.8f, 1.2f));
					kSoldire.GetComponent<BattleWarriorModel>().SetMilitype(kDef.m_eMiliType);
				}
				
				Unit kUnit = new NPC(kSoldire, this, nUnitIndex++, kDef.m_eMiliType);
				kUnit.SetArrow(eArrowClr, attackHeight);
				AddUnit(kUnit, false);
			}
			
			// Receives the full count including the commander, matching the unit list length for
			// non-neutral warriors.
			SetFormation(nSoldires);
			CaculateHpPerSoldire();
			

			loadEffect(nIndex);

			loadSoldireAudio();

			// Both listeners stay registered until ReleaseResource calls Dispose.
			MessageHelper.AddListener<FadeBlackCtrl.FadeOP>(MessageName.MN_ObjectFadeBlack, OnMSGObjectFadeBlack);
			MessageHelper.AddListener<int>(MessageName.MN_BattleFrameChanged, OnMSGFrameChange);
		}
		// One frame passes before combining so the units spawned above exist for a frame before
		// their renderers are merged.
		yield return null;
		
		//Create Static Mesh
		if(bWarrior)
        {	
	        // Relies on enum order: only types from QiBing to GongBing and from Muniu to Julu are
	        // combined into one static mesh.
	        if((kDef.m_eMiliType >= EMiliType.MT_QiBing && kDef.m_eMiliType <= EMiliType.MT_GongBing)||
	        	(kDef.m_eMiliType >= EMiliType.MT_Muniu && kDef.m_eMiliType <= EMiliType.MT_Julu))
	        {
	        	// Merges every collected skinned renderer into one object with fixed bounds
	        	// centred at (0,1,0) and sized 160 by 5 by 160, then casts planar shadows from it.
	        	m_kCombinedMeshObj = SkinnedMeshCombiner.Combine(unitRenderers, new Bounds(new Vector3(0,1,0),new Vector3(160,5,160)));
				m_kCombinedMeshObj.transform.parent = m_kWarriorObj.transform;
				PlanarShadows.SetShadowParam(new Vector3(-0.12f, -0.2f, -0.15f),new Color(0,0,0,0.5f));
	    	    PlanarShadows.EnableShadowOnGameObject(m_kCombinedMeshObj, true);
	        }
        }
        
        // Set last so IsInitialized means every unit, effect and listener is in place.
        IsInitialized = true;
	}
	
	/// <summary>
	/// Spreads the work over frames: yields after the attack manager, after the skill circle, after
	/// every tenth soldier, after effects and after audio.
	/// </summary>
	IEnumerator _Initialize(WarriorDesc kDef, bool bIsPlayer, WarriorList kMiliInfo, ESide eMySide, int nIndex)
	{
		int nUnitIndex = 0;
		float attackHeight = 0;
		
		m_kMiliInfo = kMiliInfo;
		this.m_kAttackMgr = new AttackTargetMgr(this);
		yield return null;
		
		m_kSkillRangeCircleObj = ResourceMgr.LoadResources("Battlefield/skillCirclePrefab");
		m_kSkillRangeCircleObj.SetActive(false);
		_skillTargetCircle = m_kSkillRangeCircleObj.GetComponent<SkillTargetCircle>();
		yield return null;
		
		m_kData.m_fHP = kDef.m_fHP;
		m_kData.m_fHPInit = kDef.m_fHP;
		m_kData.m_eMiliType = kDef.m_eMiliType;
		m_kData.m_nZhanfa = kDef.m_nZhanfa;
		m_kData.m_nSkillId = kDef.m_nSkillID;
		m_kData.m_nLifeRound = 0;
		m_kData.m_nJoinRound = kDef.m_nJoinRound;
		m_kData.m_nController = kDef.m_nController;
		
		if (kDef.m_bCreature)
		{
			m_kData.m_strName = CSVUtility.GetGolemName(kDef.m_csvid);
            CSVEquipmentGolem.Item equipCsv = CSVEquipmentGolem.Instance().GetItem(kDef.m_csvid);
            if(equipCsv != null)
    		{
    			attackHeight = equipCsv.fAttackHeight;
                // As in the battle initialiser, the table value is converted to frames.
                m_kData.m_nLifeRound = equipCsv.nLifeRound * LogicDllInterface.GetFramesPerSecond();
    		}
		}
		else
		{
			attackHeight = 1.8f;
			m_kData.m_strName = CSVUtility.GetWarriorName(kDef.m_csvid);
            m_kData.m_strBigIcon = CSVUtility.GetWarriorBitIcon(kDef.m_csvid);
		}
		
		m_kData.m_nAdvLevel = kDef.m_nAdvLevel;
		m_kData.m_nLevel = kDef.m_nLevel;
		m_bHasMatchWeapon = kDef.m_bHasMatchWeapon;
		m_bCreature = kDef.m_bCreature;
		m_nCsvID = kDef.m_csvid;
		m_bSummon = kDef.m_nJoinRound == 0 ? false : true;
		
		GameObject kRoot = Game.Instance().GetBattlefield().m_kSoldrieRoot;
		m_kWarriorObj = null; 
		bool bWarriorObjExist = false;
		
		// An existing object with the same "warrior<index><side>" name is reused, which also
		// suppresses the mesh combine below.
		if(kRoot.transform.childCount > 0)
		{ 
			foreach (Transform child in kRoot.transform)
			{
				if(child.name == "warrior"+nIndex.ToString() + m_eMySide)
				{
					m_kWarriorObj = child.gameObject;
					bWarriorObjExist = true;
					break;
				}
			}
		}
		if(m_kWarriorObj == null)
		{
			m_kWarriorObj = new GameObject("warrior"+nIndex.ToString() + m_eMySide); 
			m_kWarriorObj.transform.parent = kRoot.transform;
		}
		
		List<SkinnedMeshRenderer> unitRenderers = new List<SkinnedMeshRenderer>(); 
		
		GameObject kCommanderObj = null;
		// Child 0 of the parent is taken as the commander; soldier i is taken from child i+1 when
		// it exists.
		if(m_kWarriorObj.transform.childCount > 0)
		{
			kCommanderObj = m_kWarriorObj.transform.GetChild(0).gameObject;
		}
		if(kCommanderObj == null)
		{
			kCommanderObj = ResourceMgr.LoadResources(kDef.m_strCommanderModel);
			kCommanderObj.transform.parent = m_kWarriorObj.transform;
		}
		// The commander always gets militype components, material and animation speed, whether
		// reused or newly loaded.
		unitRenderers.AddRange(kCommanderObj.GetComponentsInChildren<SkinnedMeshRenderer>());
    	SetUnitMilitype(kCommanderObj,kDef.m_eMiliType);
    	SetMaterial(kCommanderObj,m_eMySide);
    	SetUnitAnimationSpeed(kCommanderObj);
		BattlefieldArrowPool.eArrowColor eArrowClr = BattlefieldArrowPool.eArrowColor.AC_RED;
		
		CSVZhanfa.Item rItem = CSVZhanfa.Instance().GetItem(m_kData.m_nZhanfa);
		if(rItem != null)
		{
			if (CSVUtility.HasPassive(EPassiveSkill.ES_Guanshe, rItem.strPassives) ||
                CSVUtility.HasPassive(EPassiveSkill.ES_Jianluan, rItem.strPassives))
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_RED;
			}
			else if (m_bHasMatchWeapon)
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_Super;
			}
			else 
			{
				eArrowClr = BattlefieldArrowPool.eArrowColor.AC_BLUE;
			}
		}
		if(m_kData.m_eMiliType == EMiliType.MT_Tower)
		{
			eArrowClr = BattlefieldArrowPool.eArrowColor.AC_Super;
		}
		
		BOSS kCommanderUnit = null;
		
	 	kCommanderUnit = new BOSS(kCommanderObj, this, nUnitIndex++, kDef.m_eMiliType);
		kCommanderObj.transform.position = kDef.m_kSpawnPoint;
		AddUnit(kCommanderUnit, true);
		kCommanderUnit.SetTargetPos(kDef.m_kSpawnPoint);
		kCommanderUnit.SetArrow(eArrowClr, attackHeight);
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
			
			if(Singleton<QualityManager>.Instance().CurrentQualityLevel == QualityLevel.Medium)
			{
				nSoldires = Mathf.RoundToInt(nSoldires * 0.5f);
			}
			else if(Singleton<QualityManager>.Instance().CurrentQualityLevel == QualityLevel.Low)
			{
				nSoldires = Mathf.RoundToInt(nSoldires * 0.25f);
			}
			
			for (int i = 0; i < nSoldires - 1 ; ++i)
			{
				GameObject kSoldire = null;
				if(i+1 < m_kWarriorObj.transform.childCount)
				{
					kSoldire = m_kWarriorObj.transform.GetChild(i+1).gameObject;
				}
				// Only newly loaded soldiers get material, militype and a random speed; reused
				// children keep what they already have.
				if(kSoldire == null)
				{
					kSoldire = ResourceMgr.LoadResources(kDef.m_strUnitModel);
					kSoldire.transform.parent = m_kWarriorObj.transform;
					this.SetMaterial(kSoldire, m_eMySide);
					SetUnitMilitype(kSoldire,kDef.m_eMiliType);
					SetUnitAnimationSpeed(kSoldire, Random.Range(0.8f, 1.2f));
				}
				// Every soldier, reused or new, is moved to the spawn point and its renderers are
				// collected for the combine.
				kSoldire.transform.position = kDef.m_kSpawnPoint;
				unitRenderers.AddRange(kSoldire.GetComponentsInChildren<SkinnedMeshRenderer>());
				
				Unit kUnit = new NPC(kSoldire, this, nUnitIndex++, kDef.m_eMiliType);
				kUnit.SetArrow(eArrowClr, attackHeight);
				AddUnit(kUnit, false);
				// True for i = 9, 19, 29 and so on, yielding one frame after each batch of ten
				// soldiers.
				if(i % 10 == 9)
				{
					yield return null;
				}
			}		
			
			SetFormation(nSoldires);
			CaculateHpPerSoldire();
			
			loadEffect(nIndex);
			yield return null;
			
			loadSoldireAudio();
			yield return null;
			
			MessageHelper.AddListener<FadeBlackCtrl.FadeOP>(MessageName.MN_ObjectFadeBlack, OnMSGObjectFadeBlack);
			MessageHelper.AddListener<int>(MessageName.MN_BattleFrameChanged, OnMSGFrameChange);
		}
		
		// Mesh combining only happens when the parent object was created here, not when an
		// existing one was reused.
		if(!bWarriorObjExist)
		{
	        //Create Static Mesh
	        if((kDef.m_eMiliType >= EMiliType.MT_QiBing && kDef.m_eMiliType <= EMiliType.MT_GongBing)||
	        	(kDef.m_eMiliType >= EMiliType.MT_Muniu && kDef.m_eMiliType <= EMiliType.MT_Julu))
	        {
	        	m_kCombinedMeshObj = SkinnedMeshCombiner.Combine(unitRenderers, new Bounds(new Vector3(0,1,0),new Vector3(160,5,160)));
				m_kCombinedMeshObj.transform.parent = m_kWarriorObj.transform;
				
				PlanarShadows.SetShadowParam(new Vector3(-0.12f, -0.2f, -0.15f),new Color(0,0,0,0.5f));
	   			PlanarShadows.EnableShadowOnGameObject(m_kCombinedMeshObj, true);
	        }
        }
        
		IsInitialized = true;
	}



	/// <summary>
	/// Returns 1.4 per axis normally and 2.8 when the battle is an Elite team type and the level
	/// row for m_nCsvID has a nonzero boss value.
	/// </summary>
	private Vector3 GetSoldireScale()
	{	
		Vector3 rResult = m_kSoldireScale;
		if(Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(CSVCopy.eType.Elite))
		{
			CSVLevelWarriors.Item rWarriorItem = CSVLevelWarriors.Instance().GetItem(m_nCsvID);
			if (rWarriorItem != null)
			{
				if (rWarriorItem.nBoss != 0)
				{
					rResult = m_kTeamSoldireScale;	
				}
			}
		}
		return rResult;
	}
	
	/// <summary>
	/// Removes both message listeners and releases the attack manager; it is only reached through
	/// ReleaseResource.
	/// </summary>
	private void Dispose()
	{
		Debug.Log("warrior " + this.m_nGlobalIndex + " is destructed");
		MessageHelper.RemoveListener<FadeBlackCtrl.FadeOP>(MessageName.MN_ObjectFadeBlack, OnMSGObjectFadeBlack);
		MessageHelper.RemoveListener<int>(MessageName.MN_BattleFrameChanged, OnMSGFrameChange);
		m_kAttackMgr.Release();
	}
		
	public void SetForce(float fForce)
	{
		m_kData.m_fForce = fForce;
	}
	
	public void SetIntel(float fIntel)
	{
		m_kData.m_fIntel = fIntel;
	}
	
	public void SetSpeed(float fSpeed)
	{
		m_kData.m_fSpeed = fSpeed;
	}
	
	/// <summary>
	/// Records the action, which updateEffect reads to show or hide the group effect, plays the
	/// matching sound and animations, and raises self-state flags that GetSelfState reports until
	/// ClearSelfState.
	/// </summary>
	public void SetAction(eGroupAction eAction)
	{
		m_eCurrentAction = eAction;
		if (eAction == eGroupAction.GA_GONGBING_SHEJI)
		{
			// Creatures replay "attack" on every unit, adding the tower sound for towers;
			// non-creatures only play the bow sound.
			if (IsCreature())
			{
				if (m_kData.m_eMiliType == EMiliType.MT_Tower)
				{
					m_kSoldireAudio.PlaySound(SoldireAudio.AudioType.AT_Tower);
				}
				
				foreach(Unit unit in m_lsUnits)
				{
					ResourceMgr.CrossfadeAnimation(unit.GetGameObject(), "attack", true);
				}
			}
			else
			{
				m_kSoldireAudio.PlaySound(SoldireAudio.AudioType.AT_BOW);
			}
			
			m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_ShootNormal] = true;
		}
		else if (eAction == eGroupAction.GA_HAND2HAND_ATTACK)
		{
			m_kSoldireAudio.PlaySound(SoldireAudio.AudioType.AT_SPEAR_FIGHTING);
			
			if(m_kData.m_eMiliType == EMiliType.MT_Muniu)
			{
				foreach(Unit unit in m_lsUnits)
				{
					ResourceMgr.CrossfadeAnimation(unit.GetGameObject(), "attack", true);
				}
			}
			// Hand-to-hand attacks raise the same PS_ShootNormal flag as shooting.
			m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_ShootNormal] = true;
		}
		else if (eAction == eGroupAction.GA_MOVE)
		{
			m_kSoldireAudio.PlaySound(SoldireAudio.AudioType.AT_CAVALRY_MOVE);
			// Towers and turrets idle while the group moves; Muniu and Renche loop "run"; other
			// types only play the move sound.
			if(m_kData.m_eMiliType == EMiliType.MT_Tower || m_kData.m_eMiliType == EMiliType.MT_Turret)
			{
				foreach (Unit unit in m_lsUnits)
				{
					unit.Idle();
				}
			}
			else if(m_kData.m_eMiliType == EMiliType.MT_Muniu || m_kData.m_eMiliType == EMiliType.MT_Renche)
			{
				foreach(Unit unit in m_lsUnits)
				{
					ResourceMgr.CrossfadeAnimation(unit.GetGameObject(), "run", true);
				}
			}
			m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_ReadyToShoot] = true;
		}
		else if(eAction == eGroupAction.GA_TOWER_SHEJI)
		{
			m_kSoldireAudio.PlaySound(SoldireAudio.AudioType.AT_Tower);
			foreach (Unit unit in m_lsUnits)
			{
				ResourceMgr.CrossfadeAnimation(unit.GetGameObject(), "attack", true);
			}
		}
		else if(eAction == eGroupAction.GA_TURRET_SHEJI)
		{
			foreach (Unit unit in m_lsUnits)
			{
				ResourceMgr.CrossfadeAnimation(unit.GetGameObject(), "attack", true);
			}
		}
		else if (eAction == eGroupAction.GA_TUJI)
		{
		}
		else if (eAction == eGroupAction.GA_YINGJI)
		{
		}
		else if (eAction == eGroupAction.GA_WIN)
		{
			// Only creatures react to a win, switching each unit to looping idle.
			if (IsCreature())
			{
				foreach (Unit unit in m_lsUnits)
				{
					ResourceMgr.CrossfadeAnimation(unit.GetGameObject(), "idle", true);
					unit.Idle();
				}
			}
		}
		else if (eAction == eGroupAction.GA_QIANGJIAN)
		{
		}
	}
	
	public eGroupAction GetAction()
	{
		return m_eCurrentAction;
	}
	
	/// <summary>
	/// The audio object lives under the battlefield audio root, not under the warrior, so
	/// ReleaseResource destroys it separately.
	/// </summary>
	private void loadSoldireAudio()
	{	
		if (m_eMySide == ESide.SIDE_Neutral)
			return;
		
		GameObject kSoundClipObj = ResourceMgr.LoadResources("SoldireAudioPrefab");
		kSoundClipObj.transform.parent = Game.Instance().GetBattlefield().m_kAudioRoot.transform;
		m_kSoldireAudio = kSoundClipObj.GetComponent<SoldireAudio>();
	}
	
	/// <summary>
	/// Spear, archer and cavalry model types get a formation centred on the commander facing
	/// forward; other types get no formation and only turn the commander toward -X on the blue side
	/// or +X otherwise.
	/// </summary>
	private void SetFormation(int nSoldires)
	{
		if (m_eMySide == ESide.SIDE_Neutral)
			return;
		
		if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_QiangBing)
		{
			m_kFormation = new Formation(Formation.eFormationType.FT_QIANG, m_kCommander.GetPos(), Vector3.forward, nSoldires, false);
		}
		else if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_GongBing)
		{
			m_kFormation = new Formation(Formation.eFormationType.FT_GONG, m_kCommander.GetPos(), Vector3.forward, nSoldires, false);
		}
		else if (CSVUtility.GetModelType(m_kData.m_eMiliType) == EMiliType.MT_QiBing)
		{
			m_kFormation = new Formation(Formation.eFormationType.FT_QI, m_kCommander.GetPos(), Vector3.forward, nSoldires, false);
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
	/// Creatures get a hidden destroy effect; warriors whose zhanfa row has a normal effect get a
	/// group effect named "Group_&lt;index&gt;_&lt;side&gt;", reused when found and filled with the
	/// normal effect only when it has no child yet.
	/// </summary>
	private void loadEffect(int nWarriorIndex)
	{
		if (m_eMySide == ESide.SIDE_Neutral)
			return;
		
		if(IsCreature())
		{
			m_kDestoryEffect = GameObject.Find("Effect/Zzgf/Fx_QX_Die_prefab");
			if(m_kDestoryEffect == null)
			{
				m_kDestoryEffect = ResourceMgr.LoadResources("Effect/Zzgf/Fx_QX_Die_prefab");
				m_kDestoryEffect.SetActive(false);
			}
		}
		
		CSVZhanfa.Item zhanfaItem = CSVZhanfa.Instance().GetItem(m_kData.m_nZhanfa);
		if (zhanfaItem != null)
		{
			if (!string.IsNullOrEmpty(zhanfaItem.strFxNormal))
			{
				m_kGroupEffect = GameObject.Find("Group_" + nWarriorIndex + "_" + m_eMySide);
				
				if (m_kGroupEffect == null)
				{
					m_kGroupEffect = new GameObject();
					m_kGroupEffect.name = "Group_" + nWarriorIndex + "_" + m_eMySide;
				}
				
				if(m_kGroupEffect.transform.childCount > 0)
				{
					GameObject specialEffect = m_kGroupEffect.transform.GetChild(0).gameObject;	
					specialEffect.name = "Effect_" + nWarriorIndex + "_" + m_eMySide;
				}
				else
				{
					GameObject normalEffect = ResourceMgr.LoadResources(zhanfaItem.strFxNormal);	
					normalEffect.name = "Effect_" + nWarriorIndex + "_" + m_eMySide;
					normalEffect.transform.parent = m_kGroupEffect.transform;
				}
			}
			
			// Enables updateEffect; it is set whenever the group object exists, and stays off when
			// the zhanfa row is missing or has no normal effect.
			if (m_kGroupEffect != null)
			{
				m_kGroupTransform = m_kGroupEffect.transform;
				m_bGroupEffect = true;
			}
		}
	}
	
	/// <summary>
	/// Creatures switch UT_RenderSwitch to 0 on red and 1 otherwise. Other units get texture
	/// "soldiers_&lt;red|blue&gt;_&lt;level&gt;", with the level taken from the attack tech on red
	/// and the defence tech otherwise.
	/// </summary>
	private void SetMaterial(GameObject kObj, ESide eMySide)
	{
		if (eMySide == ESide.SIDE_Neutral)
			return;
		
		TechRestraint tech = null;
		if (m_eMySide == ESide.SIDE_Red)
			tech = Singleton<SYSBattleSystem>.Instance().m_kBattleData.attack.tech;
		else
			tech = Singleton<SYSBattleSystem>.Instance().m_kBattleData.defence.tech;
		
		if (IsCreature())
		{
			UT_RenderSwitch[] kRenderSwitchArray = kObj.GetComponentsInChildren<UT_RenderSwitch>(true);
			foreach(UT_RenderSwitch kRenderSwitch in kRenderSwitchArray)
			{
				kRenderSwitch.Switch( (eMySide == ESide.SIDE_Red) ? 0 : 1 );				
			}
		}
		else
		{
			int nLevel = 1;
			double nCurrent = 0.0;
			double target = 0.0;
			switch (CSVUtility.GetModelType(m_kData.m_eMiliType))
			{
			case EMiliType.MT_QiBing:
				nLevel = tech.QiLevel;
				break;
			case EMiliType.MT_QiangBing:
				nLevel = tech.QiangLevel;
				break;
			case EMiliType.MT_GongBing:
				nLevel = tech.GongLevel;
				break;
			}
			// With no positive level, the attack tech's restraint value minus 1 becomes the
			// target; bonuses of table rows whose key/1000 - 1 equals the mili type are summed
			// until the total approximately matches, and that row's hundreds digit is the level,
			// e.g. key 2300 gives type 1 and level 3.
			if (nLevel <= 0)
			{
				tech = Singleton<SYSBattleSystem>.Instance().m_kBattleData.attack.tech;
				switch (CSVUtility.GetModelType(m_kData.m_eMiliType))
				{
				case EMiliType.MT_QiBing:
					target = tech.fQiToGong - 1.0F;
					break;
				case EMiliType.MT_QiangBing:
					target = tech.fQiangToQi - 1.0F;
					break;
				case EMiliType.MT_GongBing:
					target = tech.fGongToQiang - 1.0F;
					break;
				}
				foreach (KeyValuePair<int, CSVTechLevel.Item> iter in CSVTechLevel.Instance().m_kItems)
				{
					if ((int)m_kData.m_eMiliType == iter.Key / 1000 - 1)
					{
						nCurrent += iter.Value.fResBonus;
						if (Mathf.Approximately((float)nCurrent, (float)target))
						{
							nLevel = (iter.Key % 1000) / 100;
							break;
						}
					}
				}
			}
			
			string sTextuer = "soldiers_";
			// Clamps the level into 1 to 4: 5 or more becomes 4, and 0 or less becomes 1.
			if (nLevel >= 5) nLevel = 4;
			if (nLevel <= 0) nLevel = 1;
			if (eMySide == ESide.SIDE_Red)
            {
                sTextuer += "red_" + nLevel;
            }
            else
            {
                sTextuer += "blue_" + nLevel;
            }
			// Types from Muniu to Julu ignore the level and use a fixed per-side texture.
			if (m_kData.m_eMiliType >= EMiliType.MT_Muniu && m_kData.m_eMiliType <= EMiliType.MT_Julu)
			{
				if (eMySide == ESide.SIDE_Red)
					sTextuer = "bzzf_soldier_red";
				else
					sTextuer = "bzzf_soldier_blue";
			}
			Renderer[] renderers = kObj.GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in renderers)
			{
				// The texture is loaded again for each renderer; a missing texture only logs an
				// error and leaves that renderer unchanged.
				Texture2D sNew = (Texture2D)Resources.Load(sTextuer);
				if (sNew != null)
				{
					renderer.material.mainTexture = sNew;
				}
				else
				{
					Debug.LogError("can't find texture '" + sTextuer + "'");
				}
			}
		}
	}
	
	/// <summary>
	/// Only acts on the blue side: textures whose name contains "red" are replaced by the same name
	/// with "blue"; textures without "red" or renderers without a texture are skipped.
	/// </summary>
	private void ChageMaterial(GameObject kObj, ESide eMySide)
	{				
		if (eMySide == ESide.SIDE_Blue) // 蓝方时分情况转换贴图
		{
			Renderer[] renderers = kObj.GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in renderers)
			{
				if(null == renderer.material.mainTexture)
				{
					continue;
				}
				string nowSheet = renderer.material.mainTexture.name;
				if(!nowSheet.Contains("red"))
				{
					continue;
				}
				nowSheet = nowSheet.Replace("red", "blue");
				
				Texture2D sNew = (Texture2D)Resources.Load(nowSheet);
				if (sNew != null)
				{
					renderer.material.mainTexture = sNew;
				}
				else
				{
					Debug.LogError("can't find texture '" + nowSheet + "'");
				}
			}
		}		
	}
			
	public void PlayTrapEffect()
	{
		Game.Instance().GetBattlefield().GetUIHPMgr().PlayFx(m_nGlobalIndex, "Effect/Battle/fx_xianjing_zi");
	}
	
	/// <summary>
	/// Does nothing unless loadEffect created a destroy effect, which only happens for creatures.
	/// </summary>
	public void PlayDestroyEffect()
	{
		if(m_kDestoryEffect == null)
		{
			return;
		}
		
		// Turns the effect to face along the camera's forward direction before placing it at the
		// commander.
		Quaternion rot = Quaternion.FromToRotation(Vector3.forward, Camera.main.transform.forward);
		m_kDestoryEffect.transform.rotation = rot;
		m_kDestoryEffect.transform.position = m_kCommander.GetPos();
		
		m_kDestoryEffect.SetActive(true);
		ResourceMgr.ReplayAnimation(m_kDestoryEffect);
		
		// Every unit is paused, plays "die" once, and hides any child named "zzgf_qi".
		foreach(Unit unit in m_lsUnits)
		{
			unit.Pause();
			unit.PlayAnim("die", false, false);	
									
			List<Transform> result = new List<Transform>();
			CSVUtility.FindInChild(unit.GetGameObject().transform, "zzgf_qi", result);
			foreach(Transform qi in result)
			{
				if(qi != null)
				{
					qi.gameObject.SetActive(false);
				}
			}	
		}
	}
	
	/// <summary>
	/// Damage types outside the listed cases leave the path empty and pass that to PlayFx.
	/// </summary>
	public void PlayAttackEffect(EDamageType eDmg)
	{
		string strEffectPath = string.Empty;
		switch (eDmg)
		{
		case EDamageType.DT_Qiangjian:
			strEffectPath = "Effect/Battle/fx_qiangji_zi";
			break;
		case EDamageType.DT_Zhanpo:
			strEffectPath = "Effect/Battle/fx_zhanpo_zi";
			break;
		case EDamageType.DT_Yingji:
			strEffectPath = "Effect/Battle/fx_yingji_zi";
			break;
		case EDamageType.DT_Guanchuansheji:
			strEffectPath = "Effect/Battle/fx_guanshe_zi";
			break;
		case EDamageType.DT_Jianluan:
			strEffectPath = "Effect/Battle/fx_jianluan_zi";
			break;
		case EDamageType.DT_Tuji:
			strEffectPath = "Effect/Battle/fx_tuji_zi";
			break;
		case EDamageType.DT_Chongfeng:
			strEffectPath = "Effect/Battle/fx_chongfeng_zi";
			break;
		}
	
		Game.Instance().GetBattlefield().GetUIHPMgr().PlayFx(m_nGlobalIndex, strEffectPath);
	}
	
	/// <summary>
	/// Hides the group effect once the commander is dead; otherwise shows it only during GA_MOVE
	/// and keeps it 3 units ahead of the commander with the commander's rotation.
	/// </summary>
	private void updateEffect()
	{
		if (!m_bGroupEffect)
		{
			return;
		}
		
		if (m_kCommander != null && m_kCommander.GetDeath())
		{
			if (m_kGroupEffect != null && m_kGroupEffect.activeSelf)
			{
				m_kGroupEffect.SetActive(false);
			}
			return;
		}
		
		if (m_eCurrentAction == eGroupAction.GA_MOVE)
		{
			if (!m_kGroupEffect.activeSelf)
			{
				m_kGroupEffect.SetActive(true);
			}
		}
		else
		{
			if (m_kGroupEffect.activeSelf)
			{
				m_kGroupEffect.SetActive(false);
			}
		}
		
		m_kGroupTransform.position = m_kCommander.GetPos() + m_kCommander.GetTransform().forward * 3;
		m_kGroupTransform.rotation = m_kCommander.GetTransform().rotation;
	}

	private void updateForce()
	{
	}

	/// <summary>
	/// The commander is also at index 0 of m_lsUnits, so it receives this call twice.
	/// </summary>
	public void SetTargetTower(bool bTower)
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.SetTargetTower(bTower);
		}
		m_kCommander.SetTargetTower(bTower);
	}
	
	/// <summary>
	/// On the neutral side non-commander units are dropped and the commander is hidden, leaving a
	/// one-unit list.
	/// </summary>
	private void AddUnit(Unit kUnit, bool bIsCommander)
	{
		if(m_eMySide == ESide.SIDE_Neutral && !bIsCommander)
		{
			return;
		}
		m_lsUnits.Add(kUnit);
		if (bIsCommander)
		{
			m_kCommander = kUnit;
			if(m_eMySide == ESide.SIDE_Neutral)
			{
				m_kCommander.Hide();
			}
		}
	}

	/// <summary>
	/// Velocity is displacement over time, e.g. from (0,0,0) to (10,0,0) over 2 gives (5,0,0).
	/// </summary>
	public void CommanderGoto(Vector3 kNewPos, float fTime)
	{
		m_kCommander.SetTargetPos(kNewPos);
		Vector3 kDiff = (kNewPos - m_kCommander.GetPos()) / fTime;
		m_kCommander.SetVel(kDiff);
	}

	/// <summary>
	/// Neutral warriors leave m_fHPPerSoldire at its initial 0.
	/// </summary>
	void CaculateHpPerSoldire()
	{	
		if(m_eMySide == ESide.SIDE_Neutral)
		{
			return;
		}
		// Initial HP is shared equally among every unit, including the commander. Integer count 0 would
		// divide to infinity, so this must run after AddUnit.
		m_fHPPerSoldire = m_kData.m_fHPInit / m_lsUnits.Count;
	}
	
	public int GetUnitCount()
	{
		return m_lsUnits.Count;
	}

	/// <summary>
	/// Index 0 is the commander; neutral warriors always return null.
	/// </summary>
	public Unit GetUnitAt(int nIndex)
	{
		if (m_eMySide == ESide.SIDE_Neutral)
		{
			return null;
		}
		return m_lsUnits[nIndex];
	}

	/// <summary>
	/// Neutral warriors skip all updates. Otherwise units tick first, then the group effect; area
	/// equipment reads its range from the golem table once, caching it in m_fAreaRange, and shows a
	/// red or blue circle.
	/// </summary>
	public void Update(float fDelta)
	{
		if (m_eMySide == ESide.SIDE_Neutral)
			return;
		
		foreach (Unit kUnit in m_lsUnits)
		{
			kUnit.Update(fDelta);
		}
		
		updateEffect();
		updateBuffFx();
		
		if (m_eMySide == ESide.SIDE_Red)
		{
			if (Game.Instance().GetBattlefield().GetPathArrow() != null)
			{
				if (CSVUtility.GetModelType(m_kData.m_eMiliType) <= EMiliType.MT_GongBing)
				{
				}
			}
		}
		
		Vector3 skillAreaOffset = Vector3.zero;
		if(Singleton<SYSBattleSystem>.Instance().IsAreaEquipment(this))
		{
			if(m_fAreaRange == 0.0f)
			{
				CSVEquipmentGolem.Item equipmentItem = CSVEquipmentGolem.Instance().GetItem(GetCSVID());
				m_fAreaRange = equipmentItem.nAttackRange;
			}
			skillAreaOffset = new Vector3(0.0f, 0.4f, 0.0f);
			SkillTargetCircle.Color circleColor = SkillTargetCircle.Color.RED;
			if (m_eMySide == ESide.SIDE_Blue)
				circleColor = SkillTargetCircle.Color.Blue;
			SetSkillRangeCircle(true, circleColor, m_fAreaRange);	
		}
		
		// The circle follows the commander, lifted 0.4 upward only for area equipment.
		if (m_kSkillRangeCircleObj != null)
		{
			Vector3 pos = GetCommander().GetPos() + skillAreaOffset;	
			m_kSkillRangeCircleObj.transform.position = pos;
		}
	}
	
	public Unit GetCommander()
	{
		return m_kCommander;
	}
	
	
	/// <summary>
	/// Moves the formation to the commander and assigns slot i to unit i; index 0 is skipped
	/// because it is the commander itself.
	/// </summary>
	public void UpdateFormationPosition()
	{
		if(m_eMySide == ESide.SIDE_Neutral || m_kFormation == null)
		{
			return;
		}
		m_kFormation.SetCammanderPosAndDir(m_kCommander.GetPos(), m_kCommander.GetDir());
		for (int i = 1; i < m_lsUnits.Count; ++i)
		{
			m_lsUnits[i].SetTargetPos(m_kFormation.GetPosG(i));
		}
	}
	
	/// <summary>
	/// Scans forward from nStart inclusive and returns null when every later unit is dead.
	/// </summary>
	public Unit FindFirstAliveUnit(int nStart)
	{
		for (int i = nStart; i < m_lsUnits.Count; ++i)
		{
			if (!m_lsUnits[i].GetDeath())
			{
				return m_lsUnits[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Scans backward from nStart inclusive toward the commander at index 0.
	/// </summary>
	public Unit FindFirstAliveUnitReverse(int nStart)
	{
		if (m_eMySide == ESide.SIDE_Neutral)
		{
			return null;
		}
		for (int i = nStart; i >= 0; i--)
		{
			if (!m_lsUnits[i].GetDeath())
			{
				return m_lsUnits[i];
			}
		}
		return null;
	}
	

	public WarriorList GetMilitary()
	{
		return m_kMiliInfo;		
	}
	
	
	public bool IsCreature()
    {
        return m_bCreature;
    }

   
    
    /// <summary>
    /// Damage is forced negative and taken from the shield first, e.g. shield 30 and damage 50
    /// leave shield -20, so HP drops by 20 and the shield resets to 0.
    /// </summary>
    public void HpChangeDecrese(float fChange, EDamageType eType, bool bOnce, bool isCDamageChanged = false)
    {
        if (fChange > 0)
            fChange = -fChange;
       
        m_kData.m_fShieldPoint += fChange;
        if(m_kData.m_fShieldPoint < 0)
        {
        	m_kData.m_fHP += m_kData.m_fShieldPoint;
        	m_kData.m_fShieldPoint = 0;
        }
        
        SomeBodyDeath(fChange);
        // The recorded amount is the full damage, including the part the shield absorbed.
        float fTemp = Mathf.Abs(fChange);
        
        ESkillUIEffectType showType = CSVUtility.GetDamageNumShowType(eType);
        if (showType == ESkillUIEffectType.SUI_NoramlAttack)
        {
            m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_BeAttack] = true;
            m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_BeNormalAttack] = true;

        }
        else if (showType == ESkillUIEffectType.SUI_Skill)
        {
            m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_BeAttack] = true;
            m_kData.m_bSelfState[(int)PassiveSkillFxPool.ShowTime.PS_BeAttackSkill] = true;       	
        }
        // Damage adds up per show type; the first hit stamps the start frame, and a zero hit
        // pushes the start frame one later.
        WarriorData.DamageData data = m_kData.GetDamageData(showType, bOnce);
        if (data != null)
        {
            data.fDamage += fTemp;
            data.SetCDamageChanged(isCDamageChanged);
            if (data.nStartFrame <= 0)
            {
                data.nStartFrame = m_nCurFrame;
            }
            if(Mathf.Approximately(0, fTemp))
            {
                data.nStartFrame++;
            }
        }
    }
    
    
    /// <summary>
    /// Negative input is logged and flipped positive; HP is not capped at the initial value here.
    /// </summary>
    public void HpChangeIncrease(float fChange, bool bOnce)
    {
        if (fChange < 0)
        {
            Debug.LogError("HpChageIncrease can't accept a nagtive value ");
            fChange = -fChange;
        }
      
        m_kData.m_fHP += fChange;
        WarriorData.CureData data = m_kData.GetCureData(bOnce);
        if (data != null)
        {
            data.fCure += fChange;
            if (data.nStartFrame <= 0)
            {
                data.nStartFrame = m_nCurFrame;
            }
        }
        // HP per soldier stays based on the initial HP divided by all units,
        // both alive and dead.
        CaculateHpPerSoldire();
    }
	
	/// <summary>
	/// Units that should live = ceil(HP / per-unit HP), e.g. initial 1000 over 10 units gives 100
	/// each, and HP 450 gives ceil(4.5) = 5, so with 10 alive 5 die. A larger count never revives
	/// units.
	/// </summary>
	void SomeBodyDeath(float fDecrase)
	{	
		int nTotalAlive = Mathf.Max(0, Mathf.CeilToInt(m_kData.m_fHP / m_fHPPerSoldire));
		int nCountToDeath = GetAliveCount() - nTotalAlive;
				
		if (nCountToDeath < 0)
			nCountToDeath = 0;
				
		setDeath(nCountToDeath);
	}

	public void SetLongDistanceAttackTarget(Vector3 kTarget)
	{
		foreach (Unit kUnit in m_lsUnits)
		{
			if (kUnit.GetDeath())
			{
				continue;
			}
			kUnit.LongDistanceAttack(kTarget);
		}
	}

	int GetAliveCount()
	{
		int nAlive = 0;
		foreach (Unit kUnit in m_lsUnits)
		{
			if (!kUnit.GetDeath())
			{
				nAlive++;
			}
		}
		return nAlive;
	}

	/// <summary>
	/// Walks from the end of the list, so soldiers die before the commander at index 0; each death
	/// broadcasts MN_SoldireDead with this warrior's index and the unit index.
	/// </summary>
	void setDeath(int nCount)
	{
		int nCounter = nCount;
		for (int i = m_lsUnits.Count - 1; i >= 0; i--)
		{
			if (nCounter == 0)
			{
				break;
			}
			if (!m_lsUnits[i].GetDeath())
			{
				m_lsUnits[i].SetDeath();
				MessageHelper.Broadcast(MessageName.MN_SoldireDead, this.m_nGlobalIndex, i);
				nCounter--;
			}
		}
	}

	/// <summary>
	/// Hides the combined mesh after 30 seconds, stops the group effect, clears this warrior's fx,
	/// buffs, passive fx and HP bar, then marks the warrior dead.
	/// </summary>
	public void SetAllDeath()
	{	
		if(m_kCombinedMeshObj)
		{
			putOffDisableCombinedMeshObj(30.0f);
		}

		if (m_kGroupEffect != null)
		{
			showFx(false);	
		}
		
		Game.Instance().GetBattlefield().GetFxPool().RemoveWarriorFx(this.m_nGlobalIndex);
		Game.Instance().GetBattlefield().GetSkillBuffFxManager().RemoveWarriorSkillBuff(this.m_nGlobalIndex);
        Game.Instance().GetBattlefield().GetPassiveSkillFxManager().RemovePassiveSkillFx(this.m_nGlobalIndex);
        Game.Instance().GetBattlefield().GetUIHPMgr().SetInUse(this.m_nGlobalIndex, false);
		m_bWarriorDead = true;			
	}

	public void Pause()
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.Pause();
		}
	}

	public void Resume()
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.Resume();
		}
	}

	public void Idle()
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.Idle();
		}
	}

	private void updateBuffFx()
	{
	}

	public AttackTargetMgr GetAttackTargetMgr()
	{
		return m_kAttackMgr;
	}

	/// <summary>
	/// SetAction handles these values; GA_IDLE, GA_SUFFER_TUJI and GA_GUANSHE have no branch there
	/// and only change the stored action.
	/// </summary>
	public enum eGroupAction
    {
        GA_IDLE = 0,        
        GA_MOVE = 1,
		GA_HAND2HAND_ATTACK = 2,
		GA_GONGBING_SHEJI = 3,
		GA_TOWER_SHEJI = 4,
		GA_TURRET_SHEJI = 5,
		GA_TUJI = 6,	
		GA_YINGJI = 7,	
		GA_WIN = 8,
    	GA_SUFFER_TUJI = 9,
		GA_QIANGJIAN = 10,
		GA_GUANSHE = 11,
    }
    
    private void showFx(bool bShow)
    {
    	if(m_kGroupEffect == null)
    	{
    		return;
    	}
    	if (bShow)
		{
			ResourceMgr.StartParticleEmitters(m_kGroupEffect);
			m_kGroupEffect.SetActive(true);
		}
		else
		{
			ResourceMgr.StopParticleEmitters(m_kGroupEffect);
			m_kGroupEffect.SetActive(false);
		}
    }
    
    public void SetWin()
    {
    }

	public void SetSufferTrap(Vector3 kTujiDir)
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.SetSufferTrap(true);
            unit.SetSufferTrapDir(kTujiDir);
		}
	}
	
	public void SetSufferTuji(Vector3 kTujiDir)
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.SetSufferTuji(true);
            unit.SetSufferTujiDir(kTujiDir);
		}
	}
	
	public void SetSufferYingji()
	{
		foreach (Unit unit in m_lsUnits)
		{
			unit.SetSufferYingji(true);
		}
	}
	
	/// <summary>
	/// Units without a FadeBlackCtrl are skipped.
	/// </summary>
	public void SetRecvFadeMSG(bool bRecv)
	{
		foreach(Unit kUnit in m_lsUnits)
		{
			if(kUnit.m_kFadeBlackCtrl != null)
			{
				kUnit.m_kFadeBlackCtrl.SetRecieveMSG(bRecv);
			}
		}
	}

	/// <summary>
	/// Fading to dark stops and hides the group effect, and fading back restarts it.
	/// </summary>
	void OnMSGObjectFadeBlack(FadeBlackCtrl.FadeOP eFadeOp)
	{
		if (eFadeOp == FadeBlackCtrl.FadeOP.FS_NORMAL_TO_DARK)
		{
			showFx(false);
		}
		else if (eFadeOp == FadeBlackCtrl.FadeOP.FS_DARK_TO_NORMAL)
		{
			showFx(true);
		}
	}
	
	/// <summary>
	/// Counts down life rounds while alive. Repeating damage and cure records become dirty once a
	/// second of frames has passed, e.g. start 100 at 30 fps flags at frame 130, then reset to -1;
	/// one-off damage flags every frame while nonzero and started, one-off cure flags once and
	/// resets.
	/// </summary>
	void OnMSGFrameChange(int nCurFrame)
	{	
		m_nCurFrame = nCurFrame;
		if (!m_bWarriorDead)
		{
			if (m_kData.m_nLifeRound > 0)
			{
				m_kData.m_nLifeRound--;
			}
		}
		
		foreach (ESkillUIEffectType showType in System.Enum.GetValues(typeof(ESkillUIEffectType)))
		{
			foreach (WarriorData.DamageData data in m_kData.m_DamageData[showType])
			{
				if (data.nStartFrame > 0)
				{
					if (!data.bOnce)
					{
						if(m_nCurFrame - data.nStartFrame >= Singleton<SYSBattleSystem>.Instance().m_nFramesPerSecond)
						{
							data.nDirty++;
							data.nStartFrame = -1;
						}
					}
					else
					{
						if (!Mathf.Approximately(0, data.fDamage))
						{
							data.nDirty++;
						}
					}
				}
			}
		} 
		
		foreach (WarriorData.CureData data in m_kData.m_CureData)
		{
			if (data.nStartFrame > 0)
			{
				if (!data.bOnce)
				{
					if (m_nCurFrame - data.nStartFrame >= Singleton<SYSBattleSystem>.Instance().m_nFramesPerSecond)
					{
						data.nDirty++;
						data.nStartFrame = -1;
					}
				}
				else
				{
					data.nDirty++;
					data.nStartFrame = -1;
				}
			}
		}
	}
	
	private bool m_bTargetTower = false;

	/// <summary>
	/// Zero means the area range has not yet been read from the golem table.
	/// </summary>
	private float m_fAreaRange = 0;
	public void SetFadeType(FadeBlackCtrl.FadeOP eType)
	{
		foreach(Unit kUnit in m_lsUnits)
		{
			if(kUnit.m_kFadeBlackCtrl != null)
			{
				kUnit.m_kFadeBlackCtrl.SetFadeOp(eType);
			}		
		}
	}
	
	/// <summary>
	/// Hides or shows without a colour; colour and range are only applied when show is true, here
	/// UNKNOWN with range 0.
	/// </summary>
	public void SetSkillRangeCircle(bool show)
	{
		SetSkillRangeCircle(show, SkillTargetCircle.Color.UNKNOWN, 0);
	}
	
	public void SetSkillRangeCircle(bool show, SkillTargetCircle.Color color, float fRange)
	{
		if(show && _skillTargetCircle != null)
		{
			_skillTargetCircle.SetColor(color, fRange);
		}
		
		if (m_kSkillRangeCircleObj != null)
		{
			m_kSkillRangeCircleObj.SetActive(show);
		}
	}
	
	public string GetName()
	{
		return m_kData.m_strName;
	}
	
	public string GetCardTexture()
	{
		return m_kData.m_strBigIcon;
	}
	
	public int GetSkillID()
	{
		return m_kData.m_nSkillId;
	}
	
	public float GetHP()
	{
		return m_kData.m_fHP;
	}

	public float GetHPInit()
	{
		return m_kData.m_fHPInit;
	}
	
	public float GetShieldPoint()
	{
		return m_kData.m_fShieldPoint;
	}
	
	public float GetForce()
	{
		return m_kData.m_fForce;
	}
	
	public float GetIntel()
	{
		return m_kData.m_fIntel;
	}
	
	public Vector3 GetPos()
	{
		return m_kCommander.GetPos();
	}
	
	/// <summary>
	/// Current over initial HP, e.g. 450 over 1000 gives 0.45; healing above the initial value
	/// gives more than 1.
	/// </summary>
	public float GetHPPercent()
	{
		return m_kData.m_fHP / m_kData.m_fHPInit;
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
	/// Destroys the skill circle, the audio object, every unit object, the group and destroy
	/// effects, clears the unit list and commander, then calls Dispose to unsubscribe.
	/// </summary>
	public void ReleaseResource()
	{	
		Object.Destroy(m_kSkillRangeCircleObj);
		m_kSkillRangeCircleObj = null;
		
		if (m_kSoldireAudio != null)
		{
			Object.Destroy(m_kSoldireAudio.gameObject);
			m_kSoldireAudio = null;
		}
		else
		{
			m_kSoldireAudio = null;
		}
		
		for(int i = 0; i < m_lsUnits.Count; ++ i)
		{
			Object.Destroy(m_lsUnits[i].GetGameObject());
		}
		
		m_lsUnits.Clear();
		m_kCommander = null;
		
		
		Object.Destroy(m_kGroupEffect);
		m_kGroupEffect = null;
		m_kGroupTransform = null;
	
		Object.Destroy(m_kDestoryEffect);
		m_kDestoryEffect = null;

		Object.Destroy(m_kSkillRangeCircleObj);
        m_kSkillRangeCircleObj = null;
        _skillTargetCircle = null;
      
        Dispose();
	}

    public bool GetSelfState(PassiveSkillFxPool.ShowTime st)
    {
        return m_kData.m_bSelfState[(int)st];
    }
    
    /// <summary>
    /// Resets every self-state flag up to PS_Count, typically after the flags raised by SetAction
    /// and HpChangeDecrese have been read.
    /// </summary>
    public void ClearSelfState()
    {
		for(int i = 0; i < (int)PassiveSkillFxPool.ShowTime.PS_Count; ++i)
		{
			m_kData.m_bSelfState[i] = false;
		}
    }

    /// <summary>
    /// Blue warriors refresh the flag from the level table; other sides keep the cached value,
    /// false unless set earlier.
    /// </summary>
    public bool IsBoss()
    {
    	if(m_eMySide == ESide.SIDE_Blue)
    	{
    		CSVLevelWarriors.Item rWarriorItem = CSVLevelWarriors.Instance().GetItem(m_nCsvID);
			if (rWarriorItem != null)
			{
				m_bIsBoss = rWarriorItem.nBoss != 0;
			}
    	}
    	
    	return m_bIsBoss;
    }
    
    /// <summary>
    /// Archer model types fire one arrow timed by animation, towers fire ten and start paused,
    /// turrets get TurretAnim; other types get nothing.
    /// </summary>
    private void SetUnitMilitype(GameObject unitGO, EMiliType type)
    {
    	if(CSVUtility.GetModelType(type) == EMiliType.MT_GongBing)
    	{
    		GongAnimEvent attr = unitGO.AddComponent<GongAnimEvent>();
    		attr.m_eMili = type;
    		attr.m_nArrowCount = 1;
    		attr.m_bShotByAnimation = true;
    	}
    	else if(type == EMiliType.MT_Tower)
    	{
    		GongAnimEvent attr = unitGO.AddComponent<GongAnimEvent>();
    		attr.m_eMili = type;
    		attr.m_nArrowCount = 10;
    		
    		attr.Pause();
    	}
    	else if(type == EMiliType.MT_Turret)
    	{
    		unitGO.AddComponent<TurretAnim>();
    	}
    }
	
    /// <summary>
    /// Stops the first Animation found in children and sets every state's speed; objects without
    /// one are left alone.
    /// </summary>
    private void SetUnitAnimationSpeed(GameObject unitGO, float speed = 1.0f)
    {
		Animation anim = unitGO.GetComponentInChildren<Animation>();
		if(!anim)
		{
			return;
		}
		
		anim.Stop();
		
		foreach(AnimationState state in anim)
		{
			state.speed = speed;
		}
    }
    
    /// <summary>
    /// Positive values raise both totals; negative values lower the total and clamp the current
    /// shield to it, e.g. total 100 and current 80 with -50 give 50 and 50.
    /// </summary>
    public void ChangeTotalSheildPoint(float value)
    {
    	if(value >= 0)
    	{
			m_kData.m_fTotalShieldPoint += value;
			m_kData.m_fShieldPoint += value;
    	}
    	else
    	{
    		m_kData.m_fTotalShieldPoint += value;
    		if(m_kData.m_fShieldPoint > m_kData.m_fTotalShieldPoint)
    		{
				m_kData.m_fShieldPoint = m_kData.m_fTotalShieldPoint;
    		}
    	}
    	
    }
    
    private void putOffDisableCombinedMeshObj(float delayTime)
    {
		Game.Instance().StartCoroutine(disableCombinedMeshObj(delayTime));	
    }

	/// <summary>
	/// Polls Time.time each frame until the delay passes, then disables the combined mesh if it
	/// still exists.
	/// </summary>
	private IEnumerator disableCombinedMeshObj(float delayTime)
	{
		float beginTime = Time.time;
		while (Time.time - beginTime < delayTime) 
		{
			yield return null;
		}
		
		if(m_kCombinedMeshObj)
		{
			m_kCombinedMeshObj.SetActive(false);
		}			
	}
}
