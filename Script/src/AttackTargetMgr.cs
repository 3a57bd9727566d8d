/*
 * Assigns each unit of one warrior an enemy unit to attack and reports that enemy unit's position.
 * AttackTargetMgr only forwards to a nested Target. For each unit of the target warrior, Target
 * keeps a list of the attacker units assigned to it. SetTargetWarrior must run first to build
 * those lists. After that, GetUnitAttackTarget returns an attacker's existing assignment, or picks
 * the nearest enemy unit that has fewer than three attackers. Target listens for soldier-death
 * messages to empty a dead enemy's list or drop a dead attacker, and Release removes that
 * listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackTargetMgr
{
    public AttackTargetMgr(Warrior kWarrior)
    {
        // The Target subscribes to death messages in its constructor, so Release must be called
        // when this manager is discarded or the handler stays registered.
        m_kTarget = new Target(kWarrior);
    }

    /// <summary>
    /// 设定攻击目标
    /// </summary>
    /// <param name="nWarrior"></param>
    public void SetTargetWarrior(int nWarrior)
    {
        m_kTarget.SetTargetWarrior(nWarrior);
    }

    /// <summary>
    /// 获取自己的攻击目标
    /// </summary>
    /// <param name="nUnitAttack"></param>
    /// <returns></returns>
    public bool GetUnitAttackTarget(int nUnitAttack, out Vector3 kTargetPos)
    {
        // Returns false with Vector3.zero when no enemy unit can take another attacker.
        return m_kTarget.GetMyTarget(nUnitAttack, out kTargetPos);
    }

    public void Release()
    {
        m_kTarget.Release();
    }

    /// <summary>
    /// 负责单个部队的目标分配，部队攻击里有设定
    /// 目标用部队类型与部队实体序列号表示
    /// </summary>
    public class Target
    {
        /// <summary>
        /// Subscribes to soldier deaths to free target slots, until Release.
        /// </summary>
        public Target(Warrior kWarrior)
        {
            // The attacking warrior is kept so distances can be measured from its units and so
            // death messages about its own units can be told apart from the target's.
            m_kWarrior = kWarrior;
            MessageHelper.AddListener<int, int>(MessageName.MN_SoldireDead, OnMSGSoldireDead);
        }

        public void Release()
        {
            MessageHelper.RemoveListener<int, int>(MessageName.MN_SoldireDead, OnMSGSoldireDead);
        }

        /// <summary>
        /// 设定攻击目标
        /// </summary>
        /// <param name="nTarget"></param>
        public void SetTargetWarrior(int nTarget)
        {
            m_nTargetWarriorGID = nTarget;

            int nCount = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(m_nTargetWarriorGID).GetUnitCount();
            // This replaces every earlier assignment with one empty attacker list per unit of the
            // target warrior, indexed by that unit's position. Until this runs m_kTarget is null,
            // so GetMyTarget must not be called before SetTargetWarrior.
            m_kTarget = new List<int>[nCount];
            for (int i = 0; i < nCount; ++i)
            {
                m_kTarget[i] = new List<int>();
            }
        }

        //获取某个单位应该攻击的目标,返回目标部队类型以及目标部队内的单位编号
        public bool GetMyTarget(int nUnitAttacker, out Vector3 kTargetPos)
        {
            //已经分配有目标的，给出对应地址
            if (findExitTarget(nUnitAttacker, out kTargetPos))
            {
                // An attacker that is already listed keeps its target, so repeated calls for the
                // same unit return the same enemy until that enemy's list is cleared.
                return true;
            }

            //如果没有对应目标的，则给一个目标
            if (!assignATarget(nUnitAttacker, out kTargetPos))
            {
		        kTargetPos = Vector3.zero;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断目标部队目标实体是否存活
        /// </summary>
        /// <param name="nTargetUnit"></param>
        /// <returns></returns>
        private bool targetIsAlive(int nTargetUnit)
        {
            return true;
        }

        private Vector3 getTargetPos(int nTargetUnit)
        {
            Warrior kWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(m_nTargetWarriorGID);
            // The position is read fresh on each call, so a moving enemy unit yields its current
            // position.
            return kWarrior.GetUnitAt(nTargetUnit).GetPos();
        }

        /// <summary>
        /// 判断某个单位是否已经获取了目标
        /// </summary>
        /// <param name="nUnitAttacker"></param>
        /// <returns></returns>
        private bool findExitTarget(int nUnitAttacker, out Vector3 kTarget)
        {
            // An attacker appears in at most one list, because assignATarget only adds units that
            // this search did not find.
            for (int i = 0; i < m_kTarget.Length; ++i)
            {
                //如果该部队不可攻击跳过
                if (!targetIsAlive(i))
                {
                    continue;
                }

                foreach (int j in m_kTarget[i])
                {
                    if (nUnitAttacker == j)
                    {
                        kTarget = getTargetPos(i);
                        return true;
                    }
                }
            }

            kTarget = Vector3.zero;
            return false;
        }

        //给某个部队单位找一个最近的可攻击目标
        private bool assignATarget(int nUnitAttacker, out Vector3 kTarget)
        {
            int nTarget = -1;

            if (!findClosestAttackableTarget(nUnitAttacker, out nTarget))
            {
                kTarget = Vector3.zero;
                return false;
            }

            // Recording the attacker here lets findExitTarget return the same target on later
            // calls, and it counts toward the three-attacker cap.
            m_kTarget[nTarget].Add(nUnitAttacker);
            kTarget = getTargetPos(nTarget);
            return true;
        }

        //获取最近可攻击的目标
        private bool findClosestAttackableTarget(int nUnitAttacker, out int nTarget)
        {
            float fDist = float.MaxValue;
            int nClosest = -1;
            for (int i = 0; i < m_kTarget.Length; ++i)
            {
                //如果该部队不可攻击跳过
                if (!targetIsAlive(i))
                {
                    continue;
                }

                // 该目标已经有3个攻击者了，跳过它
                if (m_kTarget[i].Count < 3)
                {
                    // Only enemy units with fewer than three attackers are candidates. Example:
                    // unit 0 at distance 2 with three attackers and unit 1 at distance 5 with one
                    // attacker gives unit 1. Because the comparison is strict, ties keep the lower
                    // index.
                    float tempDist = getDistToUnit(nUnitAttacker, i);
                    if (tempDist < fDist)
                    {
                        nClosest = i;
                        fDist = tempDist;
                    }
                }
            }

            // nClosest stays -1 only when every list already holds three attackers or the target
            // warrior has no units.
            if (nClosest == -1)//没有可攻击目标
            {
                nTarget = -1;
                return false;
            }

            nTarget = nClosest;
            return true;
        }

        /// <summary>
        /// 某个部队单位到目标部队单位的位置距离
        /// </summary>
        /// <param name="nUnitAttacker"></param>
        /// <param name="nTargetUnit"></param>
        /// <returns></returns>
        private float getDistToUnit(int nUnitAttacker, int nTargetUnit)
        {
            Vector3 kPos = m_kWarrior.GetUnitAt(nUnitAttacker).GetPos();
            Vector3 kTargetPos = getTargetPos(nTargetUnit);

            return (kPos - kTargetPos).magnitude;
        }

        
        public void SetAttackerDeath(int nAttackUnit)
        {
            for (int i = 0; i < m_kTarget.Length; ++i)
            {
                //如果该部队不可攻击跳过
                if (!targetIsAlive(i))
                {
                    continue;
                }

                foreach (int j in m_kTarget[i])
                {
                    if (nAttackUnit == j)
                    {
                        // Returning right after Remove ends the foreach before the changed list is
                        // enumerated again. Removing only the first match is enough, since an
                        // attacker sits in at most one list.
                        m_kTarget[i].Remove(j);
                        return;
                    }
                }
            }
        }

        void OnMSGSoldireDead(int nWarriorGlobalIndex, int nUnit)
        {
            if (m_kTarget == null)
            {
                return;
            }

            // A death in the target warrior clears that unit's list, so its attackers get a new
            // target on their next GetMyTarget. A death in the attacking warrior removes that
            // attacker from whichever list holds it. Deaths in any other warrior are ignored.
            if (nWarriorGlobalIndex == m_nTargetWarriorGID)
            {
                for (int i = 0; i < m_kTarget.Length; ++i)
                {
                    //如果该部队不可攻击跳过
                    if (!targetIsAlive(i))
                    {
                        continue;
                    }

                    // This loop amounts to clearing index nUnit when it is in range; an
                    // out-of-range unit index changes nothing.
                    if (nUnit == i)
                    {
                        m_kTarget[i].Clear();
                        return;
                    }
                }
            }
            else if (nWarriorGlobalIndex == m_kWarrior.GetGlobalIndex())
            {
                SetAttackerDeath(nUnit);
            }
        }
        
        private List<int>[] m_kTarget;

        private Warrior m_kWarrior;
        private int m_nTargetWarriorGID;       
    }

    private Target m_kTarget;
}
