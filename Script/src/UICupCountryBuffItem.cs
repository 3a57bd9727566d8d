/*
 * Screen-space marker that shows one buff's icon and follows its team object. SetData loads the
 * icon and activates the marker, and Update repositions it every frame.
 */
using UnityEngine;

public class UICupCountryBuffItem : MonoBehaviour
{
    public UICupCountryBuffItemMrg m_kPanelMrg;
    public UIRoot m_kRoot;
    public UITexture m_kTexBuffIcon;
    private BuffItem m_kBuff;
    public void SetData(BuffItem team)
    {
        m_kBuff = team;
        gameObject.SetActive(true);
        RenderUtility.LoadUITexture(m_kTexBuffIcon, Singleton<SYSCupCountrySystem>.Instance().GetTeamBuffTexName(team.m_nBuffId));
    }

    void Update()
    {
        // Once the team object is destroyed, the marker unregisters from its manager and destroys
        // itself.
        if (m_kBuff.m_kTeam == null)
        {
            m_kPanelMrg.RemoveBuff(m_kBuff.m_nMainIndex, m_kBuff.m_nIndex);
            Object.Destroy(gameObject);
            return;
        }
        Vector3 vPos = m_kRoot.TransformToUIPos(Camera.main, m_kBuff.m_kTeam.transform.position);
        vPos.z = 0;
        gameObject.transform.localPosition = vPos;
    }	
}
