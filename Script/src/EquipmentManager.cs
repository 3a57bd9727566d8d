/*
 * Keeps the equipment placed on the battlefield, keyed by ID, each item built from an EquipInfo
 * supplied by SYSBattleSystem. Start creates every known item and loads its model and range
 * circles, and AddEquip adds one more later by ID while rejecting duplicates. Triggering an item
 * at a position hides its model and circles and queues scene effects in the battlefield's FX pool.
 * Triggering it on warriors queues per-warrior effects instead, and both paths then call ShowFx so
 * the queued effects appear. Over destroys the loaded objects, and OnDestroy runs it for every
 * entry before clearing the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentManager : MonoBehaviour
{
	private Dictionary<int, Equip> m_Equips = new Dictionary<int, Equip>();

	#region Equip Class

	/// <summary>
	/// One placed item. It owns its model and circle objects, and the FX pool owns the effects it
	/// requests.
	/// </summary>
	public class Equip
	{
		/// <summary>
		/// A lifeRound above 1 is converted to frames with the logic frame rate; for example, 3 at
		/// 30 frames per second becomes 90. Values of 1 or less are kept as given. The FX pool
		/// treats a lifetime of 0 as lasting until the effect object deactivates itself.
		/// </summary>
		public Equip(int id,int lifeRound, float triggerRange, float effectRange, Vector3 position, bool visible, int circleType, string model, 
					string triggerTrapFx, string triggerTroopFx, string lastedTrapFx, string lastedTroopFx, int nEffectCSVId, int nEquipCSVId = 0)
		{
			this.mID = id;
			this.mTriggerRange = triggerRange;
			this.mEffectRange = effectRange;

			if (lifeRound>1)
			{
				this.mLifeRound = lifeRound * LogicDllInterface.GetFramesPerSecond();
			}
			else
			{
				this.mLifeRound = lifeRound;
			}
			
			this.mPosition = position;
			this.mVisible = visible;
			this.mCircleType = circleType;
			this.mModelName = model;
			this.mTriggerTrapFxName = triggerTrapFx;
			this.mTriggerTroopFxName = triggerTroopFx;
			this.mLastedTrapFxName = lastedTrapFx;
			this.mLastedTroopFxName = lastedTroopFx;
			this.m_nEffectCSVID = nEffectCSVId;
			this.m_nEquipCSVID = nEquipCSVId;
		}

		private int 			mID;
		private	int				mLifeRound;
		private Vector3			mPosition; 
		private float			mTriggerRange;
		private float			mEffectRange;
		private bool			mVisible;
		private int				mCircleType;
		
		private int             m_nEffectCSVID ;
		private int             m_nEquipCSVID;

		// Model
		private GameObject 		mModelGo;
		private string 			mModelName = string.Empty;
		
		// Circle
		private GameObject 		mTriggerCircle;
		private GameObject 		mEffectCircle;
		
		// FX
		private string 			mTriggerTrapFxName = string.Empty;
		private string 			mTriggerTroopFxName = string.Empty;
		private string 			mLastedTrapFxName = string.Empty;
		private string 			mLastedTroopFxName = string.Empty;
		
		/// <summary>
		/// Scale of the circle prefab per unit of range; the ring's local scale is this vector
		/// multiplied by the trigger or effect range.
		/// </summary>
		private UnityEngine.Vector3 scaleNormal = new Vector3(0.159f, 0.159f, 0.0159f);

		/// <summary>
		/// Must run before Trigger or Over for there to be objects to hide or destroy. The model is
		/// loaded whenever a name is set but only activated if visible. Circles are loaded only for
		/// visible items.
		/// </summary>
		public void Start() 
		{
			// Load Model
			if (!string.IsNullOrEmpty(mModelName))
			{
				mModelGo = ResourceMgr.LoadResources(mModelName);
				mModelGo.transform.localPosition = mPosition;
				mModelGo.SetActive(mVisible);
			}

			if (mVisible)
			{
				// For non-negative values, an odd circle type gives a trigger circle and a value
				// of 2 or more gives an effect circle. So 1 gives only the trigger circle, 2 only
				// the effect circle, and 3 both.
				bool hasTriggerCircle = (mCircleType%2 != 0);
				bool hasEffectCircle = (mCircleType/2 != 0);
				if (hasTriggerCircle)
				{
					mTriggerCircle = ResourceMgr.LoadResources("Battlefield/trapCirclePrefab");
					// Raised 0.2 above the item so the ring sits above the ground.
					mTriggerCircle.transform.position =  mPosition + new UnityEngine.Vector3(0, 0.2f, 0);
					mTriggerCircle.transform.localScale = scaleNormal * mTriggerRange;
				}
				if (hasEffectCircle)
				{
					mEffectCircle = ResourceMgr.LoadResources("Battlefield/trapCirclePrefab");
					mEffectCircle.transform.position =  mPosition + new UnityEngine.Vector3(0, 0.2f, 0);
					mEffectCircle.transform.localScale = scaleNormal * mEffectRange;
				}
			}
		}

		/// <summary>
		/// Only x and z of the stored position change, and y keeps its earlier value. The model and
		/// circles are hidden rather than destroyed, so Over can still destroy them. The trigger
		/// effect gets lifetime 0, while the lasting effect gets the item's life in frames.
		/// </summary>
		public void Trigger(float posx, float posy)
		{
			mPosition.x = posx;
			mPosition.z = posy;

			// Delete Model
			if (mModelGo != null && mModelGo.activeSelf)
			{
				mModelGo.SetActive(false);
			}
			// Delete Circle
			if (mTriggerCircle != null)
			{
				mTriggerCircle.SetActive(false);
			}
			if (mEffectCircle != null)
			{
				mEffectCircle.SetActive(false);
			}
			// Add Scene Fx
			if (!string.IsNullOrEmpty(mTriggerTrapFxName)) 
			{
				Game.Instance().GetBattlefield().GetFxPool().AddSceneFx(mPosition, mTriggerTrapFxName, false, false, 0);
			}
			if (!string.IsNullOrEmpty(mLastedTrapFxName)) 
			{
				Game.Instance().GetBattlefield().GetFxPool().AddSceneFx(mPosition, mLastedTrapFxName, false, false, mLifeRound);
			}
			
			Game.Instance().GetBattlefield().GetFxPool().ShowFx();
		}

		/// <summary>
		/// For each target warrior ID, this queues the troop trigger effect and the lasting troop
		/// effect. The lasting one follows the warrior because its position-update flag is true.
		/// ShowFx runs once after all effects are queued, and also when the list is empty.
		/// </summary>
		public void Trigger(List<int> tarWarrior)
		{
			for (int i = 0; i < tarWarrior.Count; i++) 
			{
				if (!string.IsNullOrEmpty(mTriggerTroopFxName)) 
				{
					Game.Instance().GetBattlefield().GetFxPool().AddWarriorFx(tarWarrior[i], mTriggerTroopFxName, false, false, 0);
				}
				if (!string.IsNullOrEmpty(mLastedTroopFxName)) 
				{
					Game.Instance().GetBattlefield().GetFxPool().AddWarriorFx(tarWarrior[i], mLastedTroopFxName, false, true, mLifeRound);
				}
			}
			Game.Instance().GetBattlefield().GetFxPool().ShowFx();
		}

		/// <summary>
		/// Each reference is nulled after being destroyed, so calling this again does nothing.
		/// </summary>
		public void Over()
		{
			if (mModelGo != null)
			{
				mModelGo.SetActive(false);
				GameObject.Destroy(mModelGo);
				mModelGo = null;
			}
			if (mTriggerCircle != null)
			{
				GameObject.Destroy(mTriggerCircle);
				mTriggerCircle = null;
			}
			if (mEffectCircle != null)
			{
				GameObject.Destroy(mEffectCircle);
				mEffectCircle = null;
			}
		}

		/// <summary>
		/// Over will destroy whatever object is set here.
		/// </summary>
		public void SetModeGo(GameObject kGo)
		{
			mModelGo = kGo;
		}

		/// <summary>
		/// Puts the stored position on the ground at y 0. The model and trigger circle follow only
		/// when a model exists, and the effect circle is not moved.
		/// </summary>
		public void SetPos(float posx, float posy)
		{
			mPosition = new Vector3(posx, 0, posy);
			if (mModelGo == null)
			{
				return;
			}
			mModelGo.transform.localPosition = mPosition;
			if (mTriggerCircle == null)
			{
				return;
			}
			mTriggerCircle.transform.position =  mPosition + new UnityEngine.Vector3(0, 0.2f, 0);
		}

		public Vector3 GetPos()
		{
			return mPosition;
		}
		
		public int GetEffectCSVID()
        {
            return this.m_nEffectCSVID;
        }
		
		public string GetModelPath()
		{
			return mModelName;
		}
		
		public int GetID()
		{
			return mID;
		}
		
		public int GetCircleType()
		{
			return mCircleType;
		}
		
		public float GetTriggerRange()
		{
			return mTriggerRange;
		}
		public float GetEffectRange()
		{
			return mEffectRange;
		}
		public int GetEquipCSVID()
		{
			return m_nEquipCSVID;
		}
	}

	#endregion

	/// <summary>
	/// Unity Start. Null infos are skipped, and items created here keep an equip CSV ID of 0
	/// because none is passed.
	/// </summary>
	void Start()
	{
		foreach (var pair in Singleton<SYSBattleSystem>.Instance().GetEquips())
		{
			int id = pair.Key;
			EquipInfo info = pair.Value;
			
			if (info == null)
			{
				continue;
			}
			Equip equip = new Equip(id, info.lifeRound, info.triggerRange, info.effectRange, info.position, info.visible, info.circleType, 
				info.model, info.modelTriggerFx, info.troopTriggerFx, info.modelLastedFx, info.troopLastedFx,info.csvid);
			equip.Start();
			m_Equips.Add(id, equip);
		}

	}

	/// <summary>
	/// Logs an error and returns null for an ID already present. Also returns null when the battle
	/// system has no info for the ID.
	/// </summary>
	public Equip AddEquip(int id)
	{
		if (m_Equips.ContainsKey(id))
		{
			Debug.LogError("Dup Equip:" + id);
			return null;
		}
		
		EquipInfo info = Singleton<SYSBattleSystem>.Instance().GetEquipInfo(id);
		if (info != null)
		{
			Equip equip = new Equip(id, info.lifeRound, info.triggerRange, info.effectRange, info.position, info.visible, info.circleType, 
					info.model, info.modelTriggerFx, info.troopTriggerFx, info.modelLastedFx, info.troopLastedFx, info.csvid);
			equip.Start();
			m_Equips.Add(id, equip);
			return equip;
		}
		return null;
	}

	void OnDestroy()
	{
		foreach (var pair in m_Equips)
		{
			pair.Value.Over();
		}
		m_Equips.Clear();
	}

	/// <summary>
	/// Unknown IDs are ignored without any message.
	/// </summary>
	public void TriggerEquip(int id, float posx, float posy)
	{
		if (!m_Equips.ContainsKey(id))
		{
			return;
		}
		m_Equips[id].Trigger(posx, posy);
	}

	public void TriggerWarrior(int id, List<int> tarWarriors)
	{
		if (!m_Equips.ContainsKey(id))
		{
			return;
		}
		m_Equips[id].Trigger(tarWarriors);
	}

	/// <summary>
	/// The entry stays in the dictionary after Over, so it can still be found and triggered.
	/// </summary>
	public void EnterOver(int id)
	{
		if (!m_Equips.ContainsKey(id))
		{
			return;
		}
		m_Equips[id].Over();
	}

	/// <summary>
	/// Returns the live dictionary, so changes made by the caller affect this manager.
	/// </summary>
	public Dictionary<int, Equip> GetEquipList()
	{
		return m_Equips;
	}

	/// <summary>
	/// A new list of the same Equip objects. Changing the list does not change the dictionary, but
	/// the items themselves are shared.
	/// </summary>
	public List<Equip> GetEquipDataList()
	{
		List<Equip> ret = new List<Equip>();
		foreach (int key in m_Equips.Keys)
		{
			ret.Add(m_Equips[key]);
		}
		return ret;
	}
	
	/// <summary>
	/// Linear search that returns the first match in dictionary enumeration order, or null when
	/// nothing matches.
	/// </summary>
	public Equip GetEquipDataByEffectCSVID(int nCSVID)
	{
		List<Equip> ret = GetEquipDataList();
		for (int i = 0; i < ret.Count; i++)
		{
			if (ret[i].GetEffectCSVID() == nCSVID)
			{
				return ret[i];
			}
		}
			
		return null;
	}
}
