/*
 * Pools effect GameObjects by resource name and tracks effects requested for warriors, keyed by
 * global ID, and for scene positions. Add calls only queue FxInfo records. ShowFx then gets a
 * pooled or newly loaded object for each inactive record, positions it through its own parent, and
 * activates it. Update keeps position-following warrior effects on their commander each rendered
 * frame. Each battle-frame message counts lifetimes down and returns expired or self-finished
 * effects to the pool, and an effect with a life of 0 is removed only once its object has gone
 * inactive.
 */
using UnityEngine;
using System.Collections.Generic;

//---------------------------------------------------------------
// 特效池
//---------------------------------------------------------------

public class FXPool : MonoBehaviour
{
	/// <summary>
	/// Counter appended to the names of newly loaded effect objects.
	/// </summary>
	private int id;
	/// <summary>
	/// For each name, holds the objects loaded under that name whether active or not. A free one is
	/// recognised by being inactive.
	/// </summary>
	private Dictionary<string, List<GameObject>>		m_kFxPool = new Dictionary<string, List<GameObject>>();
	private Dictionary<int, List<FxInfo>>				m_kWarriorFxs = new Dictionary<int, List<FxInfo>>();
	/// <summary>
	/// Keyed by exact Vector3 value, so only requests with equal vectors share a list.
	/// </summary>
	private Dictionary<Vector3, List<FxInfo>>			m_kSceneFxs = new Dictionary<Vector3, List<FxInfo>>();	
	
	/// <summary>
	/// One requested effect. m_Fx is assigned in ShowFx, and m_CurLifeRound counts down from
	/// m_LifeRound once per battle frame.
	/// </summary>
	class FxInfo
	{
		public FxInfo(string name, bool bMute, bool bUpdatePos, int lifeRound)
		{
			m_Actived = false;
			m_strFxName = name;
			m_bMute = bMute;
			m_LifeRound = lifeRound;
			m_UpdatePos = bUpdatePos;
			m_CurLifeRound = m_LifeRound;
		}
		public string	m_strFxName;
		public bool		m_Actived;
		public bool 	m_bMute;
		public bool		m_UpdatePos;
		public int		m_CurLifeRound;
		public int 		m_LifeRound;
		public GameObject m_Fx;
	}
	private static string m_strFxRootName = "FxRoot";

	void Awake()
	{
		id = 0;
		
		// Lifetimes advance on battle frame messages, not on rendered frames.
		MessageHelper.AddListener<int>(MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
	}
	
	/// <summary>
	/// The mute flag enables or disables the audio source, which is played only if not already
	/// playing. Particles and animation are then restarted from the beginning.
	/// </summary>
	void Active(GameObject kGo, bool bMute)
	{
		kGo.SetActive(true);
		if (kGo.audio != null)
		{
			if (bMute)
			{
				kGo.audio.enabled = false;
			}
			else
			{
				kGo.audio.enabled = true;
			}
			
			if (!kGo.audio.isPlaying)
			{
			   kGo.audio.Play();
			}
		}
		ResourceMgr.StartParticleEmitters(kGo);
		ResourceMgr.ReplayAnimatioinForwards(kGo,1.0f);
	}
	
	/// <summary>
	/// Takes the last inactive object in the name's list. If there is none, it loads a new one,
	/// names it with the counter, gives it a fresh parent object named FxRoot, and adds it to the
	/// pool inactive. Returns null if loading fails. ShowFx and Update move that parent.
	/// </summary>
	protected GameObject GetFreeFx(string name)
	{
		if (!m_kFxPool.ContainsKey(name))
		{
			m_kFxPool.Add(name, new List<GameObject>());
		}
		
		List<GameObject> inactiveFx = m_kFxPool[name];

		GameObject fxGo = null;
		
		for (int i = 0; i < inactiveFx.Count; i++)
		{
			if (!inactiveFx[i].activeSelf)
			{
				fxGo = inactiveFx[i];
			}
		}
		
		if (fxGo == null)
		{
			fxGo = ResourceMgr.LoadResources(name);
			if (fxGo != null)
			{
				fxGo.name = name + (id++);
				fxGo.transform.parent = new GameObject(m_strFxRootName).transform;
				inactiveFx.Add(fxGo);
				fxGo.SetActive(false);
			}
		}
		return fxGo;
	}
	
	/// <summary>
	/// Deactivating the object is what makes GetFreeFx treat it as free again.
	/// </summary>
	private void ReturnFx(string name, GameObject fx)
	{
		fx.SetActive(false);

		if (!m_kFxPool.ContainsKey(name))
		{
			m_kFxPool.Add(name, new List<GameObject>());
		}
		
		m_kFxPool[name].Add(fx);
	}

	/// <summary>
	/// Only records the request; nothing appears until ShowFx runs.
	/// </summary>
	public void AddWarriorFx(int warriorid, string fxName, bool bMute, bool bUpdatePos, int lifeRound=0)
	{		
		if (!m_kWarriorFxs.ContainsKey(warriorid))
		{
			m_kWarriorFxs.Add(warriorid, new List<FxInfo>());
		}
		m_kWarriorFxs[warriorid].Add(new FxInfo(fxName, bMute, bUpdatePos, lifeRound));
	}
	
	public void AddSceneFx(Vector3 pos, string fxName, bool bMute, bool bUpdatePos, int lifeRound=0)
	{		
		if (!m_kSceneFxs.ContainsKey(pos))
		{
			m_kSceneFxs.Add(pos, new List<FxInfo>());
		}
		m_kSceneFxs[pos].Add(new FxInfo(fxName, bMute, bUpdatePos, lifeRound));
	}

	/// <summary>
	/// Returns every object recorded for the warrior to the pool and empties its list. The key
	/// itself stays in the dictionary.
	/// </summary>
	public void RemoveWarriorFx(int warriorid)
	{
		if (!m_kWarriorFxs.ContainsKey(warriorid))
		{
			return;
		}
		// @brief 当unit死亡时，所有特效设置为null
		m_kWarriorFxs[warriorid].RemoveAll(info =>
		{ 
			if (info.m_Fx != null)
			{
				ReturnFx(info.m_strFxName , info.m_Fx);
			}
			return true;
		});
	}
	
	public void RemoveSceneFx(Vector3 pos, string fxName)
	{
		if (!m_kSceneFxs.ContainsKey(pos))
		{
			return;
		}
		
		List<FxInfo> infos = m_kSceneFxs[pos];
		// Removes only the first effect with that name, returning its object to the pool.
		for (int i = 0, count = infos.Count; i < count; i++)
		{
			if (infos[i].m_strFxName == fxName)
			{
				if (infos[i].m_Fx != null)
				{
					ReturnFx(infos[i].m_strFxName, infos[i].m_Fx);
				}
				// Breaking right after RemoveAt keeps the cached count from running past the
				// shortened list.
				infos.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// Records already active are skipped, so repeated calls start only newly queued effects. A
	/// record whose object could not be obtained, or whose warrior is not found, stays inactive and
	/// is tried again on the next call.
	/// </summary>
	public void ShowFx()
	{
		foreach (KeyValuePair<int, List<FxInfo>> pair in m_kWarriorFxs)
		{
			Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(pair.Key);
			if (warrior == null)
			{
				continue;
			}
			Unit leader = warrior.GetCommander();
			
			for (int i = 0; i < pair.Value.Count; i++)
			{
				FxInfo info = pair.Value[i];
				if (info.m_Actived)
				{
					continue;
				}
				info.m_Actived = true;
				if (info.m_Fx == null)
				{
					info.m_Fx = GetFreeFx(info.m_strFxName);
				}
				
				if (info.m_Fx == null)
				{
					info.m_Actived = false;
					continue;
				}
				// 父物体用来记录位置信息 控制父物体的位置
				info.m_Fx.transform.parent.position = leader.GetTransform().position;
				// The effect sits 0.5 above its parent, which is placed on the commander.
				info.m_Fx.transform.localPosition = new Vector3(0f,0.5f,0f);             
				Active(info.m_Fx, info.m_bMute);
			}
		}
		
		foreach (KeyValuePair<Vector3,List<FxInfo>> pair in m_kSceneFxs)
		{
			for (int i = 0; i < pair.Value.Count; i++)
			{
				FxInfo info = pair.Value[i];
				if (info.m_Actived)
				{
					continue;
				}
				info.m_Actived = true;
				if (info.m_Fx == null)
				{
					info.m_Fx = GetFreeFx(info.m_strFxName);
				}
				if (info.m_Fx == null)
				{
					info.m_Actived = false;
					continue;
				}
				// With the parent at the origin, the local position equals the world position, so
				// the effect appears exactly at the key.
				info.m_Fx.transform.parent.position = Vector3.zero;
				info.m_Fx.transform.localPosition = pair.Key;
				
				Active(info.m_Fx, info.m_bMute);
			}
		}
	}

	/// <summary>
	/// Destroys each pooled object together with its FxRoot parent.
	/// </summary>
	void OnDestroy()
	{
		m_kWarriorFxs.Clear();
		foreach(KeyValuePair<string, List<GameObject>> pair in m_kFxPool)
		{
			foreach(GameObject go in pair.Value)
			{
				if (go != null && go.transform.parent != null)
				{
					Destroy(go.transform.parent.gameObject);
				}

				Destroy(go);
			}
		}
		m_kFxPool.Clear();
	}
	
	/// <summary>
	/// Only records that have an object and asked for position updates follow their commander.
	/// </summary>
	void Update()
	{
		foreach (KeyValuePair<int, List<FxInfo>> pair in m_kWarriorFxs)
		{
			Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(pair.Key);
			if (warrior == null)
			{
			   continue;
			}
			Unit leader = warrior.GetCommander();
			
			for (int i = 0; i < pair.Value.Count; i++)
			{
				FxInfo info = pair.Value[i];
				if (info.m_Fx != null && info.m_UpdatePos)
				{
					info.m_Fx.transform.parent.position = leader.GetTransform().position;
				}
			}
		}
	}
	//每一帧刷新特效的持续时间
	private void UpdateRound()
	{
		// Every record is decremented first, then the removal rule runs. A life of 90 expires on
		// the 90th battle frame after being queued. A life of 0 goes negative and never reaches 0
		// again, so it leaves only when its object has become inactive.
		foreach (KeyValuePair<int, List<FxInfo>> pair in m_kWarriorFxs)
		{
            pair.Value.ForEach((FxInfo info) =>
                { info.m_CurLifeRound--; });

            pair.Value.RemoveAll((FxInfo info) =>
            {
                bool bRet = (info.m_CurLifeRound == 0 && info.m_LifeRound !=0) || 
                        (info.m_LifeRound == 0 && info.m_Fx != null && !info.m_Fx.activeSelf);

                if (bRet)
                {
                    ReturnFx(info.m_strFxName, info.m_Fx);
                    info.m_Fx = null;
                }
                return bRet;
            });
		}
		
		foreach (KeyValuePair<Vector3,List<FxInfo>> pair in m_kSceneFxs)
		{
            pair.Value.ForEach((FxInfo info) =>
                { info.m_CurLifeRound--; });

            pair.Value.RemoveAll((FxInfo info) =>
            {
                bool bRet = (info.m_CurLifeRound == 0 && info.m_LifeRound !=0) || 
                        (info.m_LifeRound == 0 && info.m_Fx != null && !info.m_Fx.activeSelf);
                        
                if (bRet)
                {
                    ReturnFx(info.m_strFxName, info.m_Fx);
                    info.m_Fx = null;
                }
                return bRet;
            });
		}
	}

	private void OnMSGBattleFrameChanged(int nCurFrame)
	{
		// Each battle frame message advances every lifetime by one.
		UpdateRound();
	}
}
