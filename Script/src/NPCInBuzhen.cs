/*
 * A unit whose state machine starts with only the NPC idle state, and which moves straight toward
 * its target without overshooting. Each move first turns it to face along the x axis toward x = 0:
 * units at negative x look toward +x, and all others toward -x.
 */
using UnityEngine;

public class NPCInBuzhen : UnitInBuzhen
{
    public NPCInBuzhen(GameObject kGo, WarriorInBuzhen kGroup, int nIndex, EMiliType miliType)
        : base(kGo, kGroup, nIndex, miliType)
    {
        NPCFSMStateIdle kIdleState = new NPCFSMStateIdle(StateID.UNIT_SID_IDLE, this);
        m_kMachine.AddState(kIdleState);
        m_kMachine.SetDefaultState(kIdleState);
    }

    public override void UpdateMove(float fDelta)
    {
        Vector3 kOriginalTranslate = Vector3.zero;
        Vector3 kCurPos = GetPos();

        if (kCurPos.x < 0)
            kOriginalTranslate = new Vector3(1, 0, 0);
        else
            kOriginalTranslate = new Vector3(-1, 0, 0);

        // Facing is set here and not from velocity; the base Update still calls UpdateRotation
        // after this.
        GetGameObject().transform.LookAt(GetPos() + kOriginalTranslate);

        Vector3 kTargetPos = GetTargetPos();
        Vector3 kDiff = kTargetPos - GetPos();

        // The step is the smaller of the distance left and speed × delta, so the unit stops
        // exactly on the target. For example, 0.3 left at speed 5 and delta 0.1 moves 0.3, not
        // 0.5; at the target, normalized is zero and nothing moves.
        Vector3 _Delta = Mathf.Min(kDiff.magnitude, GetVel().magnitude * fDelta) * kDiff.normalized;
        m_kTransform.Translate(_Delta, Space.World);
    }
}
