using UnityEngine;

/// <summary>
/// Shoots arrows for an archer or a tower at its target through the scene's arrow pool. Archers
/// shoot when their attack animation calls Callback; towers shoot on their own timer. SetTarget
/// starts shooting and Pause stops it.
/// </summary>
public class GongAnimEvent : MonoBehaviour
{
    private const float SHOOT_INTERVAL = 1.0f;

    public EMiliType m_eMili;
    public int m_nArrowCount = 1;
    public bool m_bShotByAnimation;
    public BattlefieldArrowPool.eArrowColor m_eClr;
    public float ArrowHeigth;
    private Vector3 m_kTarget;
    private bool m_bPaused;
    private float m_fElapse;

    public void SetTarget(Vector3 kTarget)
    {
        m_kTarget = kTarget;
        m_bPaused = false;
    }

    public void Pause()
    {
        m_bPaused = true;
    }

    public void Callback(int nParam)
    {
        if (m_bPaused)
            return;
        BattlefieldArrowPool kPool = null;
        if (Game.Instance().GetBattlefield() != null)
            kPool = Game.Instance().GetBattlefield().GetArrowPoolScript();
        else if (Game.Instance().GetBattleBuzhen() != null)
            kPool = Game.Instance().GetBattleBuzhen().GetArrowPoolScript();
        if (kPool == null)
            return;
        for (int i = 0; i < m_nArrowCount; i++)
            kPool.Shoot(transform.position, m_kTarget, ArrowHeigth, m_eClr);
    }

    void Update()
    {
        if (m_bShotByAnimation || m_bPaused)
            return;
        m_fElapse += Time.deltaTime;
        if (m_fElapse < SHOOT_INTERVAL)
            return;
        m_fElapse = 0;
        Callback(0);
    }
}
