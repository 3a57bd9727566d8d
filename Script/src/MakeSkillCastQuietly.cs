/*
 * Lists which skills are cast "quietly" and reorders battle actions to match. A lazily created
 * singleton copies the CSVSkillCastQuietly rows into a dictionary keyed by nSkillID.
 * RearrangeActions then moves each listed skill action behind the warrior-skill actions that
 * follow it.
 */
using UnityEngine;
using System.Collections.Generic;

using sanguoprotocol;

class MakeSkillCastQuietly
{
    static private MakeSkillCastQuietly s_Instance;
    private Dictionary<int, CSVSkillCastQuietly.Item> m_mSkills;

    private MakeSkillCastQuietly()
    {
    }

    public static MakeSkillCastQuietly Instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new MakeSkillCastQuietly();
            s_Instance.Initialize();
        }
        return s_Instance;
    }

    public void RearrangeActions(ref List<SCBattleResult.Action> actions)
    {
        // The moved action is checked again at i+1, so it passes a whole run of warrior skills.
        // Example: [S, W1, W2] with S listed gives [W1, S, W2], then [W1, W2, S].
        for (int i = 0; i < actions.Count - 1; ++i)
        {
            SCBattleResult.Action action = actions[i];
            if (action.actionType == (int)SCBattleResult.ActionType.ACTION_SKILL &&
                actions[i + 1].actionType == (int)SCBattleResult.ActionType.ACTION_WARRIORSKILL)
            {
                if (!IsNeedCastQuietly(action.actionValue))
                    continue;

                var tempAction = actions[i];
                actions[i] = actions[i + 1];
                actions[i + 1] = tempAction;
            }
            else
                continue;
        }
    }

    public bool IsNeedCastQuietly(int skillId)
    {
        return m_mSkills.ContainsKey(skillId);
    }

    public string GetSkillTopIcon(int skillId)
    {
        // Indexes the dictionary directly, so an unlisted id throws KeyNotFoundException. Call
        // IsNeedCastQuietly first.
        return m_mSkills[skillId].strTopIcon;
    }

    public string GetSkillRightIcon(int skillId)
    {
        return m_mSkills[skillId].strRightIcon;
    }

    private void Initialize()
    {
        if (m_mSkills != null)
            return;

        m_mSkills = new Dictionary<int, CSVSkillCastQuietly.Item>();

        foreach (KeyValuePair<int, CSVSkillCastQuietly.Item> s in CSVSkillCastQuietly.Instance().m_kItems)
        {
            int skillID = s.Value.nSkillID;
            // When rows share an nSkillID, the last one enumerated wins.
            m_mSkills[skillID] = s.Value;
        }
    }
}
