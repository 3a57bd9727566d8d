using UnityEngine;

/// <summary>
/// Another player walking in the main city: moves to the positions the server reports and carries
/// a name bar. Robots get a random name for their avatar.
/// </summary>
public class RemoteCityPlayer : MonoBehaviour
{
    public static float S_fShadowAngle = 40.0f;
    public static float S_fShadowXScale = 1.0f;
    public static float S_fShadowZScale = 1.0f;

    private NavMeshAgent m_kNavAgent;
    private UIPlayerNameBarItem m_kNameItem;

    void Awake()
    {
        m_kNavAgent = gameObject.AddComponent<NavMeshAgent>();
        m_kNavAgent.speed = 8;
        m_kNavAgent.radius = 0.01f;
    }

    void OnDestroy()
    {
        if (m_kNameItem != null)
            UIPlayerNameBarMgr.Instance.Release(m_kNameItem);
    }

    public void SetDestination(Vector3 dest, int npcId)
    {
        if (CityHelper.GetHorizontalDistance(dest, m_kNavAgent.destination) > CityHelper.m_fValidDestinaionDistance)
        {
            m_kNavAgent.destination = dest;
            if (transform.animation != null)
                transform.animation.CrossFade("run");
        }
    }

    public void SetPlayerInfo(int avatarId)
    {
        SetPlayerInfo(1, SYSNameSystem.Instance().GetRandomName(avatarId));
    }

    public void SetPlayerInfo(int zhanLevel, string strName)
    {
        if (m_kNameItem == null)
            m_kNameItem = UIPlayerNameBarMgr.Instance.GetFreeNameBar();
        if (m_kNameItem != null)
            m_kNameItem.SetName(strName, transform, zhanLevel, string.Empty);
    }
}
