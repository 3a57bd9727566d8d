using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of flying arrows for archers and towers. Up to ARROW_COUNT arrows of model ARROW_RES are
/// made as needed and reused once they land; both are set before the pool's prefab loads.
/// </summary>
public class BattlefieldArrowPool : MonoBehaviour
{
    public enum eArrowColor
    {
        AC_RED,
        AC_BLUE,
        AC_Super,
    }

    private class Arrow
    {
        public GameObject m_kGo;
        public Vector3 m_kFrom;
        public Vector3 m_kTo;
        public float m_fHeight;
        public float m_fElapse;
    }

    public static int ARROW_COUNT;
    public static string ARROW_RES;
    private const float FLY_TIME = 0.6f;

    private List<Arrow> m_kArrows = new List<Arrow>();

    /// <summary>
    /// Sends a free arrow from kFrom to kTo over an arc fHeight high; does nothing when all
    /// ARROW_COUNT arrows are flying.
    /// </summary>
    public void Shoot(Vector3 kFrom, Vector3 kTo, float fHeight, eArrowColor eClr)
    {
        Arrow kArrow = m_kArrows.Find(a => !a.m_kGo.activeSelf);
        if (kArrow == null)
        {
            if (m_kArrows.Count >= ARROW_COUNT)
                return;
            kArrow = new Arrow();
            kArrow.m_kGo = new GameObject(ARROW_RES);
            kArrow.m_kGo.transform.parent = transform;
            m_kArrows.Add(kArrow);
        }
        kArrow.m_kGo.name = ARROW_RES + "_" + eClr;
        kArrow.m_kFrom = kFrom;
        kArrow.m_kTo = kTo;
        kArrow.m_fHeight = fHeight;
        kArrow.m_fElapse = 0;
        kArrow.m_kGo.transform.position = kFrom;
        kArrow.m_kGo.SetActive(true);
    }

    void Update()
    {
        foreach (Arrow kArrow in m_kArrows)
        {
            if (!kArrow.m_kGo.activeSelf)
                continue;
            kArrow.m_fElapse += Time.deltaTime;
            float t = Mathf.Clamp01(kArrow.m_fElapse / FLY_TIME);
            kArrow.m_kGo.transform.position = Vector3.Lerp(kArrow.m_kFrom, kArrow.m_kTo, t) + Vector3.up * (4 * kArrow.m_fHeight * t * (1 - t));
            if (t >= 1)
                kArrow.m_kGo.SetActive(false);
        }
    }
}
