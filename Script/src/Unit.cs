/*
 * Wraps one animated game object as an FSM-controlled unit that belongs to a Warrior group, and
 * holds its movement, targeting, hit and animation state. Update runs the state machine first,
 * then applies velocity to position, turns the object to face its velocity, and advances the
 * remote-attack timer that fires the animation event callback. States share data through the
 * setters and getters here: hit flags and directions are read and cleared by states, which also
 * set velocity and targets. Pause stops all of this until Resume.
 */
using UnityEngine;
using System;

/// <summary>
/// 单位（最小个体，如小兵，MOBA,ARPG）
/// </summary>
public class Unit : FSMControl
{
    public MeshAnimation m_kMeshAnimation;
    public Animation m_kAnimation;
    protected GameObject m_kGameObject;
    protected Transform m_kTransform;
    protected Warrior m_kWarrior;
    protected int m_nIndex;
    /// <summary>
    /// Speed of the first animation state found at construction; Resume restores the current clip
    /// to this value.
    /// </summary>
    private float m_fNormalAnimSpeed = 1;
    private AnimationState m_kNowAnimState;
    /// <summary>
    /// Clip-time point, in seconds, at which a remote attack fires the event callback.
    /// </summary>
    private const float m_fRemoteAttackCastingTime = 0.95f;
    /// <summary>
    /// True for military types in the two inclusive enum ranges tested in the constructor.
    /// </summary>
    private bool m_bSoldier;
    Quaternion m_kQtRotation = new Quaternion();
    /// <summary>
    /// Starts as a zero-size box at the origin, so the merged bounds always include the origin.
    /// </summary>
    private Bounds m_kBounds;
    private bool m_bRemoteAttacking;
    private float m_fRemoteAttackElapse;
    private float m_fRemoteAttackTotalTime;
    private EMiliType m_eMilitype = EMiliType.MT_Count;
    public GongAnimEvent m_kAE;
    public TurretAnim m_kTurretAnim;
    public FadeBlackCtrl m_kFadeBlackCtrl;
    private FakeShadow m_kFakeShadow;
    private bool m_bDeath;
    /// <summary>
    /// Set only through a die clip played with bDie true; it then stops UpdateMove and
    /// UpdateRotation, and nothing in this class clears it.
    /// </summary>
    private bool m_bPlayingDieAnim;
    /// <summary>
    /// World velocity; movement and facing use only its x and z.
    /// </summary>
    private Vector3 m_kVel;
    protected Vector3 m_kTargetPos;
    protected Vector3 m_kTargetDir;
    protected bool m_bTargetTower;
    protected Vector3 m_kKickBackPos;
    private bool m_bPaused;
    private bool m_bSufferTuji;
    private Vector3 m_kBeTujiDir;
    private bool m_bSufferTrap;
    private Vector3 m_kBeTrapDir;
    private bool m_bSufferYingji;

    public Unit(GameObject kGo, Warrior kGroup, int nIndex, EMiliType miliType)
    {
        m_kGameObject = kGo;
        m_eMilitype = miliType;
        m_kTransform = m_kGameObject.transform;
        m_kWarrior = kGroup;
        m_nIndex = nIndex;
        m_kVel = Vector3.zero;
        m_kAnimation = m_kGameObject.GetComponentInChildren<Animation>();
        if (m_kAnimation != null)
        {
            // Takes the speed of the first enumerated state only, then stops.
            foreach (AnimationState kState in m_kAnimation)
            {
                m_fNormalAnimSpeed = kState.speed;
                break;
            }
        }

        // && binds tighter than ||, so these are two separate inclusive ranges of enum values.
        if ((int)m_eMilitype >= (int)EMiliType.MT_BIGSWORD && (int)m_eMilitype <= (int)EMiliType.MT_SPEAR
            || (int)m_eMilitype >= (int)EMiliType.MT_BIGSWORDHERO && (int)m_eMilitype <= (int)EMiliType.MT_SNIPERHERO)
        {
            m_bSoldier = true;
        }

        m_kBounds = new Bounds();
        SkinnedMeshRenderer[] allSkinned = m_kGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer smr in allSkinned)
        {
            // Each mesh's own-space bounds are merged without applying the renderer's transform.
            m_kBounds.Encapsulate(smr.sharedMesh.bounds);
        }

        m_kAE = m_kGameObject.GetComponentInChildren<GongAnimEvent>();
        m_kTurretAnim = m_kGameObject.GetComponentInChildren<TurretAnim>();
        m_kFadeBlackCtrl = m_kGameObject.GetComponent<FadeBlackCtrl>();
        m_kFakeShadow = m_kGameObject.GetComponent<FakeShadow>();
        if (m_kFakeShadow != null)
            m_kFakeShadow.SetMiliType(miliType);
    }


    public GameObject GetGameObject()
    {
        return m_kGameObject;
    }
    public bool GetEnemyPos(out Vector3 kPos)
    {
        return m_kWarrior.GetAttackTargetMgr().GetUnitAttackTarget(m_nIndex, out kPos);
    }
    public Transform GetTransform()
    {
        return m_kTransform;
    }

    /// <summary>
    /// Order matters: the state machine sets velocity and targets first, so movement and rotation
    /// use them in the same frame.
    /// </summary>
    public virtual void Update(float fDelta)
    {
        if (m_bPaused)
            return;

        if (m_kMachine != null)
            m_kMachine.UpdateMachine(fDelta);
        UpdateMove(fDelta);
        UpdateRotation(fDelta);
        UpdateReomteAttack(fDelta);
    }

    private void UpdateFakeShadow(bool useRotation = true)
    {
        if (!m_bSoldier)
            return;

        Vector2 len = new Vector2(2 * m_kBounds.size.x, m_kBounds.size.z);
        Vector3 leftDown = new Vector3(-len.x, 0, -len.y);
        Vector3 midDown = new Vector3(0, 0, -len.y);
        Vector3 midUp = new Vector3(0, 0, len.y);
        Vector3 leftUp = new Vector3(-len.x, 0, len.y);

        Quaternion oldRot = m_kTransform.localRotation;
        if (!useRotation)
            m_kTransform.rotation = Quaternion.identity;

        leftDown = m_kTransform.TransformPoint(leftDown);
        midDown = m_kTransform.TransformPoint(midDown);
        midUp = m_kTransform.TransformPoint(midUp);
        leftUp = m_kTransform.TransformPoint(leftUp);

        if (!useRotation)
            m_kTransform.rotation = oldRot;

        m_kFakeShadow.SetPositions(leftDown, midDown, midUp, leftUp);
    }

    public virtual void UpdateMove(float fDelta)
    {
        if (m_bPlayingDieAnim)
            return;


        if (m_kGameObject.activeSelf == false)
            return;

        // Only x and z are integrated; y is never changed here.
        Vector3 vPos = m_kTransform.position;
        vPos.z += GetVel().z * fDelta;
        vPos.x += GetVel().x * fDelta;
        m_kTransform.position = vPos;
    }

    public virtual void UpdateRotation(float fDelta)
    {
        if (m_bPlayingDieAnim)
            return;

        if (m_kGameObject.activeSelf == false)
            return;

        Vector3 kDiff = Vector3.zero;
        Vector3 kVel = GetVel();
        kDiff.x = kVel.x;
        kDiff.z = GetVel().z;
        kDiff.Normalize();

        // Normalize leaves a zero vector at zero length, so a stopped unit keeps its last facing.
        if (kDiff.magnitude > 0.01)
        {
            m_kQtRotation.SetLookRotation(kDiff);
            m_kTransform.rotation = m_kQtRotation;
        }
    }

    public void SetDeath()
    {
        m_bDeath = true;
    }

    public bool GetDeath()
    {
        return m_bDeath;
    }
    public Vector3 GetPos()
    {
        return m_kTransform.position;
    }
    public Vector3 GetDir()
    {
        return m_kTransform.forward;
    }
    /// <summary>
    /// Returns false with a distance of 0 when the group's attack-target manager has no target for
    /// this unit's index.
    /// </summary>
    public bool GetDistToAttackTarget(out float fDist)
    {
        Vector3 kPos;
        if (m_kWarrior.GetAttackTargetMgr().GetUnitAttackTarget(m_nIndex, out kPos))
        {
            fDist = (kPos - m_kTransform.position).magnitude;
            return true;
        }
        fDist = 0;
        return false;
    }

    public void Hide()
    {
        m_kGameObject.SetActive(false);

        if (m_kFakeShadow != null)
            m_kFakeShadow.HideShadow();
    }

    public void SetTargetPos(Vector3 kPos)
    {
        m_kTargetPos = kPos;
    }

    public Vector3 GetTargetPos()
    {
        return m_kTargetPos;
    }

    public void SetTargetTower(bool bTower)
    {
        m_bTargetTower = bTower;
    }

    public bool GetTargetTower()
    {
        return m_bTargetTower;
    }

    public void SetKickBackTarget(Vector3 kPos)
    {
        m_kKickBackPos = kPos;
    }

    public Vector3 GetKickBackTArget()
    {
        return m_kKickBackPos;
    }

    public Vector3 GetTargetDir()
    {
        return m_kTargetDir;
    }

    public void SetTargetDir(Vector3 kDir)
    {
        m_kTargetDir = kDir;
    }

    public Vector3 GetVel()
    {
        return m_kVel;
    }

    /// <summary>
    /// The arguments are (vertical, horizontal), mapped to z and x with y forced to 0; for example,
    /// SetVel(3, -1) gives (-1, 0, 3).
    /// </summary>
    public virtual void SetVel(float fVert, float fHori)
    {
        m_kVel.Set(fHori, 0, fVert);
    }

    public virtual void SetVel(Vector3 kVel)
    {
        m_kVel = kVel;
    }

    public void PlayAnim(string strAnim, bool bDie = false, bool bRemoteAttack = false)
    {
        // Creature groups only crossfade through ResourceMgr, which skips the die rotation, the
        // movement freeze and remote-attack timing.
        if (m_kWarrior.IsCreature())
        {
            ResourceMgr.CrossfadeAnimation(m_kGameObject, strAnim, true);
            
        }
        else
        {
            if (strAnim.Contains("die"))
            {
                // Any clip whose name contains "die" turns the body by a random 1 to 360 degrees
                // around the vertical axis.
                float fv = UnityEngine.Random.Range(1f, 360f);
                Quaternion kq = Quaternion.Euler(0, fv, 0);
                m_kTransform.rotation *= kq;

                // The freeze flag takes bDie as given, so a die clip played with bDie false
                // rotates the body but leaves movement running.
                m_bPlayingDieAnim = bDie;
            }

            if (m_kAnimation == null)
            {
                Debug.LogError(m_kGameObject + "'s has no animation component when playing animation("+ strAnim +")!");
                return;
            }
            // The state is looked up by name before the crossfade; Pause and Resume act on this
            // stored state.
            m_kNowAnimState = m_kAnimation[strAnim];
            m_kAnimation.CrossFade(strAnim);

            m_bRemoteAttacking = bRemoteAttack;
            if (bRemoteAttack)
            {
                // The timer starts at the clip's current time, so the 0.95 cast point is measured
                // in clip seconds.
                m_fRemoteAttackElapse = m_kNowAnimState.time;
                m_fRemoteAttackTotalTime = m_kNowAnimState.length;
            }
        }
    }

    public Warrior GetWarrior()
    {
        return m_kWarrior;
    }

    public bool ArriveTarget()
    {
        // Uses full 3D distance, including y, against a 0.2 threshold.
        if ((m_kTransform.position - m_kTargetPos).magnitude < 0.2f)
            return true;
        return false;
    }

    public StateID GetCurrentStateID()
    {
        return m_kMachine.GetCurrentStateID();
    }


    private void SetAnimSpeed(GameObject kGo, float fSpeed)
    {
        if (kGo.animation == null)
            return;

        foreach (AnimationState kState in kGo.animation)
        {
            // Each state gets the speed times a random 0.75 to 1, so a speed of 0 stays 0 while a
            // speed of 1 gives slightly different rates per clip.
            kState.speed = fSpeed * UnityEngine.Random.Range(0.75f, 1f);
        }
    }

    public void Pause()
    {
        m_bPaused = true;
        if (m_kAE != null)
            m_kAE.Pause();
        if (m_kTurretAnim != null)
            m_kTurretAnim.Pause();
        // Whole-object animation is stopped only for model types 2 or below; the stored current
        // state is stopped in every case.
        if ((int)CSVUtility.GetModelType(m_eMilitype) <= 2)
            SetAnimSpeed(m_kGameObject, 0f);
        if (m_kNowAnimState != null)
            m_kNowAnimState.speed = 0f;
    }

    public void Resume()
    {
        m_bPaused = false;

        if (m_kGameObject != null)
            SetAnimSpeed(m_kGameObject, 1f);
        // After SetAnimSpeed randomises every state, this puts the current clip back to the stored
        // normal speed.
        if (m_kNowAnimState != null)
            m_kNowAnimState.speed = m_fNormalAnimSpeed;
    }

    public void Idle()
    {
        // Stops motion and plays idle directly, without going through the state machine.
        m_kVel = Vector3.zero;
        ResourceMgr.CrossfadeAnimation(m_kGameObject, "idle", true);
        if (m_kAE != null)
            m_kAE.Pause();
    }

    public void SetSufferTrap(bool bTrue)
    {
        m_bSufferTrap = bTrue;
    }

    public void SetSufferTrapDir(Vector3 kDir)
    {
        m_kBeTrapDir = kDir;
    }

    public bool GetSufferTrap()
    {
        return m_bSufferTrap;
    }

    public Vector3 GetSufferTrapDir()
    {
        return m_kBeTrapDir;
    }

    public void SetSufferTuji(bool bTure)
    {
        m_bSufferTuji = bTure;
    }
    
    public void SetSufferTujiDir(Vector3 kDir)
    {
        m_kBeTujiDir = kDir;
    }

    public Vector3 GetSufferTujiDir()
    {
        return m_kBeTujiDir;
    }

    public bool GetSufferTuji()
    {
        return m_bSufferTuji;
    }

    public void SetSufferYingji(bool bTrue)
    {
        m_bSufferYingji = bTrue;
    }

    public bool GetSufferYingji()
    {
        return m_bSufferYingji;
    }

    public bool IsHand2HandAttacking()
    {
        return m_kWarrior.GetAction() == Warrior.eGroupAction.GA_HAND2HAND_ATTACK;
    }

    public bool IsShotting()
    {
        return m_kWarrior.GetAction() == Warrior.eGroupAction.GA_GONGBING_SHEJI;
    }

    public void LongDistanceAttack(Vector3 pos)
    {
        // Spreads the aim point by up to 2 units on x and 2.5 on z around the given position.
        Vector3 offset = new Vector3(UnityEngine.Random.Range(-2f, 2f), 0, UnityEngine.Random.Range(-2.5f, 2.5f));
        Vector3 trueTarget = pos + offset;
        if (m_kAE != null)
            m_kAE.SetTarget(trueTarget);
        if (m_kTurretAnim != null)
            m_kTurretAnim.SetTarget(trueTarget);
    }

    public void SetArrow(BattlefieldArrowPool.eArrowColor color, float height)
    {
        if (m_kAE != null)
        {
            m_kAE.m_eClr = color;
            m_kAE.ArrowHeigth = height;
        }
    }

    private void UpdateReomteAttack(float deltaTime)
    {
        if (m_bRemoteAttacking)
        {
            float animSpeed = m_kNowAnimState.speed;
            // Fires once each time the scaled elapsed time crosses 0.95. For example, elapsed 0.9,
            // delta 0.1 and speed 1 give 0.9 < 0.95 < 1.0, so it fires.
            if (m_fRemoteAttackElapse < m_fRemoteAttackCastingTime &&
                m_fRemoteAttackElapse + deltaTime * animSpeed > m_fRemoteAttackCastingTime)
            {
                if (m_kAE != null)
                    m_kAE.Callback(0);
            }

            m_fRemoteAttackElapse += deltaTime * animSpeed;
            // Past the clip length the timer wraps to 0, so a looping clip fires again on its next
            // pass.
            if (m_fRemoteAttackElapse > m_fRemoteAttackTotalTime)
                m_fRemoteAttackElapse = 0;
        }
    }
}
