using System.Collections.Generic;

/// <summary>
/// Holds the states of one FSMControl. The default state is entered on the first update; each
/// update runs the current state, then moves to the state its CheckTransitions names.
/// </summary>
public class FSMMachine
{
    private Dictionary<StateID, FSMState> m_kStates = new Dictionary<StateID, FSMState>();
    private FSMState m_kDefaultState;
    private FSMState m_kCurState;

    public void AddState(FSMState kState)
    {
        m_kStates[kState.GetID()] = kState;
    }

    public void SetDefaultState(FSMState kState)
    {
        m_kDefaultState = kState;
    }

    public StateID GetCurrentStateID()
    {
        if (m_kCurState == null)
            return StateID.UNIT_SID_NULL;
        return m_kCurState.GetID();
    }

    public void UpdateMachine(float fDelta)
    {
        if (m_kCurState == null)
        {
            if (m_kDefaultState == null)
                return;
            m_kCurState = m_kDefaultState;
            m_kCurState.Enter();
        }

        m_kCurState.Update(fDelta);

        FSMState kNext;
        StateID eNext = m_kCurState.CheckTransitions();
        if (eNext != m_kCurState.GetID() && m_kStates.TryGetValue(eNext, out kNext))
        {
            m_kCurState.Exit();
            m_kCurState = kNext;
            m_kCurState.Enter();
        }
    }
}
