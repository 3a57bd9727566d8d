/*
 * Wraps one soldier GameObject for the formation view and moves it by a stored velocity. The
 * constructor caches the transform, the Animation, an animation-event component and a shadow
 * component, and merges the skinned meshes' bounds. Each Update call moves the object on x and z
 * by velocity times the given delta, then turns it to face that velocity. PlayAnim and Idle drive
 * animation, and a die clip played with bDie set freezes both movement and turning.
 */
using System;
using System.Linq;
using UnityEngine;

public class UnitInBuzhen : FSMControl
{
    protected GameObject m_kGameObject = null;
    protected Transform m_kTransform = null;

    public MeshAnimation m_kMeshAnimation;
    public Animation m_kAnimation;
    AnimationState m_kNowAnimState;
    Bounds m_kBounds;
    public GongAnimEvent m_kAE;

    FakeShadow m_kFakeShadow;

    private Vector3 m_kVel;
    protected Vector3 m_kTargetPos;
    private Quaternion m_kQtRotation = new Quaternion();

    EMiliType m_eMilitype = EMiliType.MT_Count;

    bool m_bPlayingDieAnim = false;

    public UnitInBuzhen(GameObject kGo, WarriorInBuzhen kGroup, int nIndex, EMiliType miliType)
    {
        m_kGameObject = kGo;
        m_eMilitype = miliType;
        m_kTransform = m_kGameObject.transform;
        m_kVel = Vector3.zero;

        m_kAnimation = m_kGameObject.GetComponentInChildren<Animation>();

        // A default Bounds is centred at the origin with zero size, so the merged box always
        // contains the origin; each mesh's bounds are in that mesh's own local space.
        m_kBounds = new Bounds();
        {
            SkinnedMeshRenderer[] kSRs = m_kGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer kSR in kSRs)
            {
                m_kBounds.Encapsulate(kSR.sharedMesh.bounds);
            }
        }

        m_kAE = m_kGameObject.GetComponentInChildren<GongAnimEvent>();

        m_kFakeShadow = m_kGameObject.GetComponent<FakeShadow>();
        if (m_kFakeShadow != null)
        {
            m_kFakeShadow.SetMiliType(miliType);
        }
    }

    public GameObject GetGameObject()
    {
        return m_kGameObject;
    }
    public Transform GetTransform()
    {
        return m_kTransform;
    }

    /// <summary>
    /// Does nothing when no GongAnimEvent was found in the children.
    /// </summary>
    public void SetArrow(BattlefieldArrowPool.eArrowColor color, float height)
    {
        if (m_kAE != null)
        {
            m_kAE.m_eClr = color;
            m_kAE.ArrowHeigth = height;
        }
    }

    public virtual void Update(float fDelta)
    {
        UpdateMove(fDelta);
        UpdateRotation(fDelta);
    }

    public virtual void UpdateMove(float fDelta)
    {
        if (m_bPlayingDieAnim)
            return;

        // Inactive objects and units in a die animation keep their position; y is never changed
        // here, so height stays as set elsewhere.
        if (!m_kGameObject.activeSelf)
            return;

        Vector3 position = m_kTransform.position;
        position.z += GetVel().z * fDelta;
        position.x += (GetVel().x * fDelta);
        m_kTransform.position = position;
    }

    public virtual void UpdateRotation(float fDelta)
    {
        if (m_bPlayingDieAnim)
            return;

        if (!m_kGameObject.activeSelf)
            return;

        Vector3 direction = Vector3.zero;

        Vector3 velocity = GetVel();
        direction.x = velocity.x;
        direction.z = GetVel().z;

        // Normalize yields zero for a near-zero vector, so the check below fails only when there
        // is no horizontal velocity, and the last facing is kept.
        direction.Normalize();

        if (direction.magnitude > 0.01)
        {
            m_kQtRotation.SetLookRotation(direction);
            m_kTransform.rotation = m_kQtRotation;
        }
    }

    public Vector3 GetPos()
    {
        return m_kTransform.position;
    }

    public void SetPos(Vector3 vec)
    {
        m_kTransform.position = vec;
    }

    public Vector3 GetDir()
    {
        return m_kTransform.forward;
    }

    public void SetTargetPos(Vector3 kPos)
    {
        m_kTargetPos = kPos;
    }
    public Vector3 GetTargetPos()
    {
        return m_kTargetPos;
    }

    public Vector3 GetVel()
    {
        return m_kVel;
    }

    public void PlayAnim(string strAnim, bool bDie = false, bool bRemoteAttack = false)
    {
        // Any clip whose name contains die turns the unit by a random yaw of 1 to 360 degrees on
        // top of its current rotation; bDie then sets or clears the freeze flag, so passing false
        // for a die clip leaves movement running.
        if (strAnim.Contains("die"))
        {
            float degree = UnityEngine.Random.Range(1f, 360f);
            Quaternion qt = Quaternion.Euler(0f, degree, 0f);
            m_kTransform.rotation *= qt;

            m_bPlayingDieAnim = bDie;
        }

        // The rotation above is applied even when no Animation exists.
        if (m_kAnimation == null)
        {
            Debug.LogError(m_kGameObject + "'s has no animation component when playing animation(" + strAnim + ")!");
            return;
        }

        m_kNowAnimState = m_kAnimation[strAnim];
        m_kAnimation.CrossFade(strAnim);
    }

    public void Idle()
    {
        // With zero velocity, UpdateMove adds nothing and UpdateRotation has no direction to face,
        // so the unit halts with its last heading; the event component is paused too.
        m_kVel = Vector3.zero;

        ResourceMgr.CrossfadeAnimation(m_kGameObject, "idle", true);
        if (m_kAE != null)
        {
            m_kAE.Pause();
        }
    }
}
