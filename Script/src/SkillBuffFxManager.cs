/*
 * Shows one effect object at each warrior, chosen from that warrior's timed buffs. The Add methods
 * append buffs per warrior ID. On each battle-frame message, UpdateRound ages every buff by one
 * tick, drops expired ones and takes the most recently added survivor as the warrior's current
 * buff. Effect objects come from a per-type pool and are hidden and returned when the buff type
 * changes or the warrior is removed, while Update moves each held effect to its commander every
 * frame. The two warrior dictionaries gain and lose keys together, which UpdateRound relies on
 * when indexing them.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillBuffFxManager : MonoBehaviour {
	
	//核心思路是用字典维护每个武将所有类型的技能buff状态,根据战斗回合情况更新技能状态;然后播放具体的特效; 回合推进的时候状态及状态机数据的变化会影响特效
	//更换特效的方式是,发现某个武将的技能BUFF状态变化不一样,则为其更换特效.
	
	public SkillBuffFxManager() //构造顺序 静态,非静态成员变量初始化, 派生类构造函数
	{
		// Paired with the RemoveListener call in OnDestroy, which stops frame messages from
		// reaching this instance.
		MessageHelper.AddListener< int >( MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
	}

	/// <summary>
	/// The numeric values are used as indices into m_kSkillBuffFxNames, so the two must stay in the
	/// same order.
	/// </summary>
	private enum SKILLBUFFFX
	{
		SBF_NONE = 0,
		SBF_STRENGTHEN,
		SBF_WEAKEN,
		SBF_FIRE,
		SBF_POISON,
		SBF_HOT,
		SPF_SHIELDPOINT,
		SPF_VULNERABLE,
		SBF_COUNT
	}
	
	//技能文本系统对应的技能特效
	private static SKILLBUFFFX[] m_kSkillTextToFx = 
	{
		SKILLBUFFFX.SBF_NONE,//"",  ST_NONE
		SKILLBUFFFX.SBF_STRENGTHEN,//"物攻↑",  ST_PHYATKPLUS
		SKILLBUFFFX.SBF_WEAKEN,//"物攻↓",ST_PHYATKMINUS
		SKILLBUFFFX.SBF_HOT,//"灼烧", ST_HOT
		SKILLBUFFFX.SBF_FIRE,//"伤害加深", ST_FIRE
		SKILLBUFFFX.SBF_NONE,//"能量药强化", ST_ADDPOWER
		SKILLBUFFFX.SBF_STRENGTHEN,//"战鼓增益",ST_PHYATKGUTALENT
		SKILLBUFFFX.SBF_STRENGTHEN,//"战鼓BUFF",ST_PHYATKGUBUFF
		SKILLBUFFFX.SBF_POISON,//"术攻↓",ST_SKILLATKMINUS
		SKILLBUFFFX.SBF_NONE,//"霓裳初赞",ST_MANUAL
		SKILLBUFFFX.SBF_NONE,//"霓裳嘉赞",ST_COMPLETEMANUAL
		SKILLBUFFFX.SBF_NONE,//"伤害加深",ST_ADDMAGIC
		SKILLBUFFFX.SBF_NONE,//"昏迷无法行动", ST_FAINT
		SKILLBUFFFX.SBF_NONE,//"禁锢无法行动",ST_CONTROLED
		SKILLBUFFFX.SBF_NONE,//"无法前进",ST_ADVANCE
		SKILLBUFFFX.SBF_NONE,//"无法后退",ST_BACKWARD
		SKILLBUFFFX.SBF_NONE,//无敌ST_INVINCIBLE
		SKILLBUFFFX.SPF_SHIELDPOINT,		//护盾值
		SKILLBUFFFX.SPF_VULNERABLE		//易伤
	};
	
	/// <summary>
	/// The null entry for SBF_NONE makes getAvailableSkillBuff return null, so buffs mapped to no
	/// effect show nothing.
	/// </summary>
	private static string[] m_kSkillBuffFxNames = 
	{
		null,
		"Battlefield/skillfxStrengthenState_Prefab",
		"Battlefield/skillfxWeakenState_Prefab",
		"Battlefield/skillfxFireState_Prefab",
		"Battlefield/skillfxPoisonState_Prefab",
		"Battlefield/skillfxCureState_Prefab",
		"Battlefield/SkillfxShieldPointState_Prefab",
		"Battlefield/SkillfxVulnerableState_Prefab"
	};
	
	private class SkillBuffState
	{
		public readonly SKILLBUFFFX m_eType;
		public readonly int m_nSkillID;
		public readonly int m_nSkillIndex;
		/// <summary>
		/// Number of ticks the buff survives; the tick count below starts at zero and rises by one
		/// per UpdateRound.
		/// </summary>
		private int m_nLifeRound;
		private int m_nLifeRoundTick;
		public SkillBuffState( int nLifeRound, SKILLTEXT eType, int skillID, int skillIndex )
		{
			m_nLifeRound = nLifeRound;
			// The display type is looked up by the SKILLTEXT value, so the text-to-effect table
			// needs one entry per SKILLTEXT value, in enum order.
			m_eType = m_kSkillTextToFx[(int)eType];
			m_nSkillID = skillID;
			m_nSkillIndex = skillIndex;
		}
		public void Update()
		{
			m_nLifeRoundTick += 1;
		}
		
		public void AddLifeRound( int round )
		{
			m_nLifeRound += round;
		}
		
		public int GetRoundTick()
		{
			return m_nLifeRoundTick;
		}
		
		/// <summary>
		/// With a life of 2, the buff stays through ticks 1 and 2 and is removed after tick 3.
		/// </summary>
		public bool Finished() { return m_nLifeRoundTick > m_nLifeRound; }
		
		public int GetLeftTick()
		{
			return m_nLifeRound - m_nLifeRoundTick;
		}
		
		/// <summary>
		/// Pushes the tick past the life so that Finished is true; the buff is dropped in the next
		/// UpdateRound, after one more tick.
		/// </summary>
		public void ForceExpire()
		{
			m_nLifeRoundTick = m_nLifeRound +1;
		}
	}
	
	private class FxState
	{
		public GameObject m_kFx;
		public readonly SKILLBUFFFX m_eType;
		/// <summary>
		/// True while a warrior holds the object; getAvailableSkillBuff reuses only entries where
		/// this is false.
		/// </summary>
		public bool m_bInUse;
		public FxState( SKILLBUFFFX type )
		{
			m_eType = type;
		}
	}
	
	/// <summary>
	/// Buffs per warrior ID in the order they were added; the last entry decides which effect
	/// shows.
	/// </summary>
	Dictionary<int, List<SkillBuffState> > m_kWarriorsSkillBuffState = new Dictionary<int, List<SkillBuffState>>();
	/// <summary>
	/// The effect held by each warrior ID, or null when there is none.
	/// </summary>
	Dictionary<int, FxState> m_kWarriorsFxState = new Dictionary<int, FxState>();
	/// <summary>
	/// Every effect object loaded so far, grouped by type; OnDestroy destroys them all from here.
	/// </summary>
	Dictionary<SKILLBUFFFX, List<FxState> > m_kFxPool = new Dictionary<SKILLBUFFFX, List<FxState> >();
	
	public void OnDestroy()
	{
		MessageHelper.RemoveListener< int >( MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
		foreach(var keypair in m_kFxPool )
		{
			foreach(var state in keypair.Value )
			{
				Destroy(state.m_kFx);
				state.m_kFx = null; //kind of pre-premature optimization
			}
		}
		m_kFxPool.Clear();

		m_kWarriorsFxState.Clear();
		m_kWarriorsSkillBuffState.Clear();
	}
	
	/// <summary>
	/// Returns the first free pooled effect of that type; otherwise it loads a new inactive copy,
	/// marks it in use and adds it to the pool. For a type with no prefab name it returns null and
	/// adds nothing.
	/// </summary>
	FxState getAvailableSkillBuff( SKILLBUFFFX fxType )
	{
		if( !m_kFxPool.ContainsKey( fxType ) )
		{
			m_kFxPool.Add( fxType, new List<FxState>() );
		}
		List<FxState>fxStates = m_kFxPool[fxType];
		for(int i = 0; i < fxStates.Count; ++i)
		{
			if( !fxStates[i].m_bInUse) 
			{
				fxStates[i].m_bInUse = true;
				return fxStates[i];
			}
		}
		
		FxState fx = null;
		if( m_kSkillBuffFxNames[(int)fxType] != null )
		{
			fx = new FxState( fxType);
			fx.m_kFx = ResourceMgr.LoadResources( m_kSkillBuffFxNames[(int)fxType] );
			fx.m_kFx.SetActive(false);
			fx.m_bInUse = true;
			fxStates.Add(fx);
		}
		
		return fx;
	}
	
	/// <summary>
	/// Adding to a known warrior appends rather than replaces, so a newer buff's effect hides the
	/// older ones until it expires.
	/// </summary>
	public void AddWarriorSkillBuff( int nWarriorId, int nLifeRound, SKILLTEXT eType, int skillID, int skillIndex )
	{
		if(!m_kWarriorsSkillBuffState.ContainsKey(nWarriorId) )
		{
			m_kWarriorsSkillBuffState.Add(nWarriorId, new List<SkillBuffState>() );
			m_kWarriorsFxState.Add(nWarriorId, null);
		}
		m_kWarriorsSkillBuffState[nWarriorId].Add( new SkillBuffState( nLifeRound, eType, skillID, skillIndex ) );
	}
	
	/// <summary>
	/// Behaves the same as AddWarriorSkillBuff.
	/// </summary>
	public void AddWarriorSkillBuffEx( int nWarriorId, int nLifeRound, SKILLTEXT eType, int skillID, int skillIndex )
	{
		if(!m_kWarriorsSkillBuffState.ContainsKey(nWarriorId) )
		{
			m_kWarriorsSkillBuffState.Add(nWarriorId, new List<SkillBuffState>() );
			m_kWarriorsFxState.Add(nWarriorId, null);
		}
		m_kWarriorsSkillBuffState[nWarriorId].Add( new SkillBuffState( nLifeRound, eType, skillID, skillIndex ) );
	}
	
	/// <summary>
	/// Hides and frees the held effect so the pool can hand it to another warrior; an unknown ID
	/// changes nothing.
	/// </summary>
	public void RemoveWarriorSkillBuff( int nWarriorId )
	{
		m_kWarriorsSkillBuffState.Remove( nWarriorId );
		if(m_kWarriorsFxState.ContainsKey( nWarriorId) )
		{
			if( m_kWarriorsFxState[nWarriorId] != null)
			{
				m_kWarriorsFxState[nWarriorId].m_bInUse = false;
				m_kWarriorsFxState[nWarriorId].m_kFx.SetActive(false);
			}
			m_kWarriorsFxState.Remove(nWarriorId);
		}
	}
	
	void UpdateRound()
	{
		foreach( var keypair in m_kWarriorsSkillBuffState )
		{
			// Ticking comes before removal, so each buff is checked against its life after this
			// round's tick.
			keypair.Value.ForEach( kBuff => kBuff.Update() );
			keypair.Value.RemoveAll( kBuff=> kBuff.Finished());

			// Only the last surviving buff is shown; an empty list gives null, which frees the
			// warrior's effect while its keys stay in both dictionaries.
			SkillBuffState skillState = keypair.Value.Count <= 0 ? null : (keypair.Value[keypair.Value.Count-1] );
			FxState fxState = m_kWarriorsFxState[keypair.Key];

			if( fxState != null )
			{
				if(skillState == null || fxState.m_eType != skillState.m_eType )
				{
					fxState.m_kFx.SetActive(false);
					fxState.m_bInUse = false;
				}
			}
			
			//加载特效
			if(skillState == null)
			{
				fxState = null;
				m_kWarriorsFxState[keypair.Key] = fxState;
			}
			else if( fxState == null || fxState.m_eType != skillState.m_eType )
			{
				fxState = this.getAvailableSkillBuff( skillState.m_eType );
				m_kWarriorsFxState[keypair.Key] = fxState;
			}
			//! 这里有可能会是null.
			if( fxState != null && !fxState.m_kFx.activeSelf && skillState.GetRoundTick() >= 1)
			{
				fxState.m_kFx.SetActive(true);
			}
			
            // A shield buff is forced to expire once the warrior has no shield left; it disappears
            // in the next UpdateRound, not this one.
            if (skillState != null && skillState.m_eType == SKILLBUFFFX.SPF_SHIELDPOINT)
			{
				Warrior kWarrior= Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(keypair.Key);
				if(kWarrior.GetShieldPoint() <= 0 )
				{
					skillState.ForceExpire();
				}
				
			}
			
		}
	}
	
	public void Update()
	{
		// Every warrior ID is looked up, but only those holding an effect have it moved.
		foreach(var keypair in m_kWarriorsFxState)
		{
			Warrior kWarrior= Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(keypair.Key);
			if( keypair.Value != null )
			{
				keypair.Value.m_kFx.transform.position = kWarrior.GetCommander().GetPos();
			}
		}
	}
	
	void OnMSGBattleFrameChanged( int nCurFrame )
	{
		UpdateRound();
	}

    /// <summary>
    /// Builds text with [RRGGBB]...[-] colour tags that lists each (skill ID, skill index) pair
    /// once, with its largest remaining tick count; two entries of one skill with 1 and 3 ticks
    /// left show as 3. An unknown or negative ID returns only the header.
    /// </summary>
    public string GetWarrirorsBuffStateDebug(int nID)
    {
        string strText = "[FF0000]Buffs:[-]";
        List<SkillBuffState> bs = new List<SkillBuffState>();
        foreach( var keypair in m_kWarriorsSkillBuffState )
        if (keypair.Key == nID && nID >= 0 && keypair.Value.Count > 0)
        {  
            foreach (SkillBuffState skill in keypair.Value)
            {  
                if (bs.Count == 0) {
                    bs.Add(skill);
                } else {
                    bool bFound = false;
                    for(int i = 0; i < bs.Count; i++) {
                        if (bs[i].m_nSkillID == skill.m_nSkillID && bs[i].m_nSkillIndex == skill.m_nSkillIndex)
                        {
                            bFound = true;
                            if (bs[i].GetLeftTick() < skill.GetLeftTick())
                            {
                                bs.RemoveAt(i);
                                bs.Insert(i, skill);
                            }
                        }
                    }
                    if (!bFound) {
                        bs.Add(skill);
                    }
                }
            }
            for(int i = 0; i < bs.Count; i++) {
                // Skills with no row in the skill table are left out of the text.
                CSVSkill.Item skillItem = CSVSkill.Instance().GetItem(bs[i].m_nSkillID);
                if (skillItem != null)
                {
                    strText += "[" + skillItem.strName + " [00FF00]" + bs[i].GetLeftTick() + "[-]] ";
                }
            }
            return strText;
        }
        return strText;
    }

}
