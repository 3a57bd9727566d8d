/*
 * Keeps the skill target markers for one monitored warrior in step with the battle logic. Each
 * Update asks LogicDllInterface for two target states, indexes 0 and 1 stored as red and blue, and
 * redraws HP bar flags and target circles only when either state differs from the last pair drawn.
 * Pause hides everything and remembers the warrior so Resume can restore it. An id of -1 means
 * nothing is monitored, and Update then keeps the markers cleared.
 */
using System;
using UnityEngine;

public class SkillTargetsUpdater
{
    private int m_nMornitorWarrior = -1;
    private int m_nPauseWarrior = -1;
    public void SetMornitorWarriorID(int nId) { m_nMornitorWarrior = nId; }

    public void Pause() 
    {
        m_nPauseWarrior = m_nMornitorWarrior;
        m_nMornitorWarrior = -1;
        m_LastTarget.Clear();

        Game.Instance().GetBattlefield().GetUIHPMgr().ClearSkillTargetFlag();
        ClearAll();
    }
    

    /// <summary>
    /// Resume restores only what Pause saved; without an earlier Pause it sets the monitored id to
    /// -1.
    /// </summary>
    public void Resume() { m_nMornitorWarrior = m_nPauseWarrior; m_nPauseWarrior = -1; }
    public void Update()
    {
        if (-1 == m_nMornitorWarrior)
        {
            Game.Instance().GetBattlefield().GetUIHPMgr().ClearSkillTargetFlag();
            ClearAll();
            m_LastTarget.Clear();
            return;
        }

        _targetFlag stRed, stBlue;
        
        int iSide = 0, iMask = 0, centerid = -1, positive = 1;
        float fRadius = 0.0f;
        LogicDllInterface.GetRedSideSkillTagets(m_nMornitorWarrior, 0, ref iSide, ref iMask, ref centerid, ref positive, ref fRadius);
        stRed.iSide = iSide;
        stRed.iMask = iMask;
        stRed.centerid = centerid;
        stRed.positive = positive;
        stRed.fRadius = fRadius;

        // A center id of -1 means no circle and is stored as SIDE_Count so _setSkillCircle skips
        // it; below 10000 the center is a red warrior, otherwise a blue one.
        if (centerid == -1)
            stRed.centerSide = ESide.SIDE_Count;
        else if (centerid < 10000)
            stRed.centerSide = ESide.SIDE_Red;
        else
            stRed.centerSide = ESide.SIDE_Blue;

        // The same ref locals are reused, so every field must be copied out before this second
        // query overwrites them.
        LogicDllInterface.GetRedSideSkillTagets(m_nMornitorWarrior, 1, ref iSide, ref iMask, ref centerid, ref positive, ref fRadius);
        stBlue.iSide = iSide;
        stBlue.iMask = iMask;
        stBlue.centerid = centerid;
        stBlue.positive = positive;
        stBlue.fRadius = fRadius;
        if (centerid == -1)
            stBlue.centerSide = ESide.SIDE_Count;
        else if (centerid < 10000)
            stBlue.centerSide = ESide.SIDE_Red;
        else
            stBlue.centerSide = ESide.SIDE_Blue;

        // Equals here is the struct's field-by-field comparison, including centerSide, so markers
        // are rebuilt only when a state changes.
        if (!m_LastTarget.m_State[0].Equals(stRed) || !m_LastTarget.m_State[1].Equals(stBlue))
        {
            // Old markers are cleared first so flags from the previous mask don't remain.
            Game.Instance().GetBattlefield().GetUIHPMgr().ClearSkillTargetFlag();
            ClearAll();

            _setSkillFlag((ESide)stRed.iSide, stRed.iMask, stRed.positive);
            _setSkillCircle(stRed.centerSide, stRed.centerid, stRed.positive, stRed.fRadius);

            _setSkillFlag((ESide)stBlue.iSide, stBlue.iMask, stBlue.positive);
            _setSkillCircle(stBlue.centerSide, stBlue.centerid, stBlue.positive, stBlue.fRadius);

            m_LastTarget.m_State[0] = stRed;
            m_LastTarget.m_State[1] = stBlue;
        }
    }

    /// <summary>
    /// Circles are hidden by passing index -1, but flag calls with mask 0 draw nothing, so the HP
    /// flags depend on ClearSkillTargetFlag, which each caller runs first.
    /// </summary>
    public void ClearAll()
    {
        _setSkillCircle(ESide.SIDE_Red, -1, 0, 0.0f);
        _setSkillCircle(ESide.SIDE_Blue, -1, 0, 0.0f);

        _setSkillFlag(ESide.SIDE_Red, 0, 0);
        _setSkillFlag(ESide.SIDE_Blue, 0, 0);
    }

    /// <summary>
    /// Each set bit of idMask marks one warrior: bit n maps to id nStart + n, where nStart is 0 for
    /// the side whose enum value is 0 and 10000 otherwise. For example, mask 5 (binary 101) on base
    /// 10000 flags 10000 and 10002. A zero or negative mask flags nothing.
    /// </summary>
    private void _setSkillFlag(ESide side, int idMask, int nPositive)
    {
        int wID = idMask;
        int nStart = side == 0 ? 0 : 10000;
        while (wID > 0)
        {
            if (wID % 2 != 0)
            {
                Game.Instance().GetBattlefield().GetUIHPMgr().ShowSkillTagetFlag(side, nStart, true, 
                                                nPositive <= 0? UIHPBarItem.COLOR.GREEN : UIHPBarItem.COLOR.BLUE);
            }

            wID = wID >> 1;
            ++nStart;
        }
    }

    /// <summary>
    /// A non-positive nPositive draws a red circle and a positive one draws a green circle.
    /// </summary>
    private void _setSkillCircle(ESide side, int nIndex, int nPositive, float fRadius)
    {
        if (side == ESide.SIDE_Count)
            return;
        Game.Instance().GetBattlefield().GetWarriors().SetSkillCircle(side, nIndex, 
                                                                     nPositive <= 0 ? SkillTargetCircle.Color.RED : SkillTargetCircle.Color.GREEN, 
                                                                    fRadius);
    }
    private struct _targetFlag
    {
        public int iSide;
        public int iMask;
        public int positive;
        public ESide centerSide;
        public int centerid;
        public float fRadius;

        public void Clear()
        {
            iSide = 0;
            iMask = 0;
            positive = 0;
            centerid = 0;
            fRadius = 0.0f;
        }

        /// <summary>
        /// Compares like Equals, but ignores centerSide and treats radii within 0.0001 of each
        /// other as equal.
        /// </summary>
        public bool Equal(_targetFlag stFlag)
        {
            return 
                stFlag.iSide == iSide &&
                stFlag.iMask == iMask &&
                stFlag.positive == positive &&
                stFlag.centerid == centerid &&
                Mathf.Abs(stFlag.fRadius - fRadius) < 0.0001f;
        }
    }
    private class _targetState
    {
        public _targetFlag[] m_State = new _targetFlag[2];
        public void Clear()
        {
            m_State[0].Clear();
            m_State[1].Clear();
        }
    }
    
    /// <summary>
    /// Starts zeroed; Update redraws whenever a queried state differs from this stored pair.
    /// </summary>
    _targetState m_LastTarget = new _targetState();
}
