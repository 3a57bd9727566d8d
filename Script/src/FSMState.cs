/// <summary>
/// One state of a unit or battle state machine; m_kControl is the object the machine runs for.
/// </summary>
public class FSMState
{
    protected StateID m_eID;
    protected FSMControl m_kControl;

    public FSMState(StateID eID, FSMControl kControl)
    {
        m_eID = eID;
        m_kControl = kControl;
    }

    public StateID GetID()
    {
        return m_eID;
    }

    // Returns the state to go to next; its own id to stay.
    public virtual StateID CheckTransitions()
    {
        return m_eID;
    }

    public virtual void Enter()
    {
    }

    public virtual void Exit()
    {
    }

    public virtual void Update(float fDelta)
    {
    }
}
