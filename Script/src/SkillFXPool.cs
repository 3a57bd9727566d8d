/*
 * Keeps pooled instances of skill effect prefabs, keyed by resource name, and plays them over
 * warriors' commanders. On Awake it preloads one instance for each distinct effect of skill index
 * 0 and 1, taken from the initial warriors of the red, blue and neutral sides. During battle
 * AddSkillTarget queues effects per warrior global id, and ShowFx then places, activates and
 * drains those queues. Each pooled instance sits under its own root object, which ShowFx moves and
 * rotates, and OnDestroy destroys both.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class SkillFXPool : MonoBehaviour
{
    /// <summary>
    /// Maps an effect name to every instance loaded for it; an instance counts as free while it is
    /// inactive.
    /// </summary>
    Dictionary<string, List<GameObject>> m_kFxPool = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Maps a warrior global id to the effects waiting for the next ShowFx; ShowFx empties the
    /// lists but leaves the keys.
    /// </summary>
    Dictionary<int, List<WarriorFxInfo>> m_kWarriorFxs = new Dictionary<int, List<WarriorFxInfo>>();

    class WarriorFxInfo
    {
        public string m_strFxName;
        public ESide m_eSide;
        public bool m_bMute;
        public WarriorFxInfo(string name, ESide side, bool bMute)
        {
            m_strFxName = name;
            m_eSide = side;
            m_bMute = bMute;
        }
    }

    static string m_strFxRootName = "SkillFxRoot";

	void Awake()
	{
        //需要使用缓存池的有：
        //武将大招的特效：根据玩家不同的阵容
        prepareFXPool(0);
        prepareFXPool(1);
    }

    void prepareFXPool(int nSkillIndex)
    {
        loadFxOnSide(ESide.SIDE_Red, nSkillIndex);
        loadFxOnSide(ESide.SIDE_Blue, nSkillIndex);
        loadFxOnSide(ESide.SIDE_Neutral, nSkillIndex);
    }

    /// <summary>
    /// Skips names already in the pool, so each effect name is loaded once here even when several
    /// warriors or sides share it; GetFreeFx adds the key before loading, so a name whose load
    /// failed is not retried by this preload.
    /// </summary>
    void loadFxOnSide(ESide side, int nSkillIndex)
    {
        var cards = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(side, null);
        if (cards == null)
            return;

        foreach (var card in cards)
        {
            var cardId = card.nSkillID;
            var item = Singleton<SYSBattleSystem>.Instance().GetSkill(cardId, nSkillIndex);
            if (item != null)
            {
                if (!m_kFxPool.ContainsKey(item.strFX))
                {
                    GetFreeFx(item.strFX, side);
                }
            }
        }
    }

    /// <summary>
    /// Audio is enabled exactly when bMute is false, and an object with no audio component is only
    /// activated; particles and animation are then started again through ResourceMgr.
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
        }

        ResourceMgr.StartParticleEmitters(kGo);
        ResourceMgr.ReplayAnimatioinForwards(kGo, 1f);
    }

    /// <summary>
    /// Returns an inactive pooled instance, or loads a new one when none is free. The scan has no
    /// break, so the last inactive entry wins. A loaded instance is parented to a new root, added
    /// to the pool and deactivated, so the caller must activate it; names shorter than two
    /// characters are never loaded and yield null.
    /// </summary>
    protected GameObject GetFreeFx(string name, ESide side)
    {
        if (!m_kFxPool.ContainsKey(name))
        {
            m_kFxPool.Add(name, new List<GameObject>());
        }

        var pool = m_kFxPool[name];

        GameObject freeGo = null;
        for (int i = 0; i < pool.Count; ++i)
        {
            var go = pool[i];
            if (!go.activeSelf)
            {
                freeGo = go;
            }
        }

        if (freeGo == null && name.Length > 1)
        {
            freeGo = ResourceMgr.LoadResources(name);
            if(freeGo != null)
            {
                // There is one root per instance: ShowFx positions and rotates this parent, and
                // the effect keeps a fixed local offset under it.
                GameObject rootGo = new GameObject(m_strFxRootName);
                freeGo.transform.parent = rootGo.transform;
                pool.Add(freeGo);                
                freeGo.SetActive(false);
            }
        }

        return freeGo;
    }

    /// <summary>
    /// Queues one effect for warrior kWarriorIds; nothing is shown until ShowFx runs.
    /// </summary>
    public void AddSkillTarget(int nSkillId, int nSkillIndex, int kWarriorIds, int nWarriorFire)
    {
        var skill = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, nSkillIndex);
        if (skill == null)
        {
            Debug.LogError(string.Format("Skill id is not found: {0}", nSkillId));
            return;
        }

        if (!m_kWarriorFxs.ContainsKey(kWarriorIds))
        {
            m_kWarriorFxs.Add(kWarriorIds, new List<WarriorFxInfo>());
        }

        // The side comes from the range of nWarriorFire: 9999 gives red, 10000 gives blue and
        // 20000 gives neutral.
        ESide side;
        if (nWarriorFire < 10000)
        {
            side = ESide.SIDE_Red;
        }
        else if (nWarriorFire < 20000)
        {
            side = ESide.SIDE_Blue;
        }
        else
        {
            side = ESide.SIDE_Neutral;
        }

        // Only skill index 0 plays its sound; any other index queues a muted effect.
        m_kWarriorFxs[kWarriorIds].Add(new WarriorFxInfo(skill.strFX, side, nSkillIndex != 0));        
    }

    bool HasFxRoot(GameObject kGo)
    {
        return true;
    }

    /// <summary>
    /// GetFreeFx is called for each entry after the previous one was activated, so two queued
    /// entries with the same effect get two separate instances.
    /// </summary>
    public void ShowFx()
    {
        foreach (var pair in m_kWarriorFxs)
        {
            var card = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(pair.Key);
            if (card != null)
            {
                var commander = card.GetCommander();
                for (int i = 0; i < pair.Value.Count; ++i)
                {
                    var info = pair.Value[i];
                    GameObject go = GetFreeFx(info.m_strFxName, info.m_eSide);
                    if (go == null)
                        continue;
                    // The root moves to the commander, blue effects turn 180 degrees about Y while
                    // the rest reset to zero rotation, and the effect then sits 0.5 units above
                    // the root.
                    go.transform.parent.position = commander.GetTransform().position;

                    if (info.m_eSide == ESide.SIDE_Blue)
                    {
                        go.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
                    }
                    else
                    {
                        go.transform.parent.localEulerAngles = new Vector3(0, 0, 0);
                    }

                    go.transform.localPosition = new Vector3(0, 0.5f, 0);

                    Active(go, info.m_bMute);
                }
            }
            
            // Cleared even when the warrior was not found, so those queued effects are dropped.
            pair.Value.Clear();
        }        
    }

    /// <summary>
    /// Destroys each pooled instance along with its root object.
    /// </summary>
    void OnDestroy()
    {
        m_kWarriorFxs.Clear();

        foreach (var pair in m_kFxPool)
        {
            foreach (var go in pair.Value)
            {
                if (go != null && go.transform.parent != null) Destroy(go.transform.parent.gameObject);
                Destroy(go);
            }
        }
        m_kFxPool.Clear();
    }
}
