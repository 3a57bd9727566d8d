/// <summary>
/// An object driven by a state machine (a unit, a battle); subclasses add their states to
/// m_kMachine and update it.
/// </summary>
public class FSMControl
{
    protected FSMMachine m_kMachine = new FSMMachine();
}
