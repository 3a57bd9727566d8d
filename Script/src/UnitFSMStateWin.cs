/// <summary>
/// Terminal state: entering plays the idle1 clip, and CheckTransitions always keeps its own state
/// id.
/// </summary>
public class UnitFSMStateWin : FSMState
{
    public UnitFSMStateWin(StateID eID, FSMControl kControl) : base(eID, kControl)
    {
    }

    public override StateID CheckTransitions()
    {
        return m_eID;
    }

    public override void Enter()
    {
        Unit kUnit = (Unit)m_kControl;
        kUnit.PlayAnim("idle1");

        base.Enter();
    }
}
