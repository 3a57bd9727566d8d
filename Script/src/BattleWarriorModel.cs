/*
 * Holds a warrior's mesh animation. When given a military type, it sets the animation's prefab and
 * attaches the animation helper that type needs.
 */
using UnityEngine;
using sanguoprotocol;

public class BattleWarriorModel : MonoBehaviour
{
    public MeshAnimation m_kMeshAnimation;
    
    public MeshAnimation GetMeshAnimation()
    {
        return m_kMeshAnimation;
    }

    public void SetMilitype(EMiliType eMilitype)
    {
		if (m_kMeshAnimation != null)
		{
			m_kMeshAnimation.SetPrefab(eMilitype);
		}
        
        // Archer model types get one arrow, towers get ten and start paused, and turrets get a
        // turret animation. AddComponent attaches a new component on each call.
        if (CSVUtility.GetModelType(eMilitype) == EMiliType.MT_GongBing)
        {
            GongAnimEvent gongAnimEvent = gameObject.AddComponent<GongAnimEvent>();
            gongAnimEvent.m_eMili = eMilitype;
            gongAnimEvent.m_nArrowCount = 1;
        }
        else if (eMilitype == EMiliType.MT_Tower)
        {
            GongAnimEvent gongAnimEvent = gameObject.AddComponent<GongAnimEvent>();
            gongAnimEvent.m_eMili = eMilitype;
            gongAnimEvent.m_nArrowCount = 10;
            gongAnimEvent.Pause();
        }else if (eMilitype == EMiliType.MT_Turret)
        {
            gameObject.AddComponent<TurretAnim>();
        }
    }
}
