using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Effects of warriors' passive skills, kept by warrior id. ShowTime names the moments a warrior
/// records in its self state (WarriorData.m_bSelfState) for them.
/// </summary>
public class PassiveSkillFxPool : MonoBehaviour
{
    public enum ShowTime
    {
        PS_ShootNormal,
        PS_ReadyToShoot,
        PS_BeAttack,
        PS_BeNormalAttack,
        PS_BeAttackSkill,
        PS_Count,
    }

    private Dictionary<int, List<GameObject>> m_kFx = new Dictionary<int, List<GameObject>>();

    public void RemovePassiveSkillFx(int nGID)
    {
        List<GameObject> kList;
        if (!m_kFx.TryGetValue(nGID, out kList))
            return;
        foreach (GameObject kGo in kList)
            Destroy(kGo);
        m_kFx.Remove(nGID);
    }
}
