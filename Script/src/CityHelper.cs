/*
 * Static helpers that locate NPC scene objects and derive positions and facings around them.
 * InitialiseNpc must run first: it caches every object tagged NPC by name, and lookups go through
 * that cache, with GetNpcGo mapping an NPC table id to an object name. GetRandomPositionAroundNpc,
 * GetNpcPosition and AdjustPlayerOrientationToNpc resolve the NPC through GetNpcGo, while
 * GetNearbyNPC scans the whole cache. GetMovingMap separately groups move-position table rows by
 * map id and keeps the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class CityHelper
{
    private CityHelper() {}

    static Dictionary<int,List<int>> m_dictCSVMap;
    /// <summary>
    /// Keyed by GameObject name; DeinitialiseNpc only clears the flag and leaves these entries in
    /// place, and GetNpcGo still reads them.
    /// </summary>
    static Dictionary<string, GameObject> m_kNpcGo=new Dictionary<string, GameObject>();
    public static readonly float m_fValidDestinaionDistance = 0.1f;
    public static readonly float m_fValidNpcInteractDistance = 1.8f;
    public static readonly float m_fValidNpcInteractDistanceEx = 2.3f;
    static bool m_bNpcInitialized = false;

    public static void InitialiseNpc()
    {
        GameObject[] goNpcs = GameObject.FindGameObjectsWithTag("NPC");
        foreach (GameObject goNpc in goNpcs)
        {
            // When two tagged objects share a name, the one enumerated later replaces the earlier
            // entry.
            if (!m_kNpcGo.ContainsKey(goNpc.name))
            {
                m_kNpcGo.Add(goNpc.name, goNpc);
            }
            else
            {
                m_kNpcGo[goNpc.name] = goNpc; 
            }
        }
        m_bNpcInitialized = true;
    }

    public static void DeinitialiseNpc()
    {
        m_bNpcInitialized = false;
    }

    public static bool HasInitializedNpc()
    {
        return m_bNpcInitialized;
    }

    static Vector3 GetRandomPositionFromPoint(Vector3 pointPos, Vector3 orientation, float angle, float radius)
    {
        // The angle is a full spread width, made positive; the offset below spans half of it on
        // each side, so 180 gives a half-circle centred on the orientation.
        if (angle < 0)
            angle *= -1;

        float randomAngleOffset = UnityEngine.Random.Range(-angle / 2, angle / 2);
        // The distance comes from a fixed range of 0.7 up to the interact distance minus 0.1, i.e.
        // 0.7 to 1.7, so the point stays within interaction reach.
        float randomRadius = UnityEngine.Random.Range((float)0.7, CityHelper.m_fValidNpcInteractDistance - (float)0.1);

        Vector3 position = Vector3.zero;
        Vector2 ori = new Vector2(orientation.x, orientation.z);
        float orientationAngle = Vector2.Angle(Vector2.right, ori);

        // Vector2.Angle is unsigned (0 to 180), so a negative z mirrors it into a full 0 to 360
        // angle from +x; e.g. orientation (0, 0, -1) gives 90, then 270, which places the point
        // toward -z.
        if (ori.y < 0)
            orientationAngle = 360 - orientationAngle;

        float randomAngle = orientationAngle + randomAngleOffset;

        // This angle is in degrees and measured from +x, so it is converted to radians; y keeps the point's height.
        position.x = pointPos.x + randomRadius * Mathf.Cos(randomAngle * Mathf.Deg2Rad);
        position.z = pointPos.z + randomRadius * Mathf.Sin(randomAngle * Mathf.Deg2Rad);
        position.y = pointPos.y;

        return position;
    }


    public static void GetRandomPositionAroundNpc(int npcId, out Vector3 dest)
    {
        GameObject goNpc = GetNpcGo(npcId);
        if (goNpc == null)
        {
            dest = Vector3.zero;
            if (SYSServerSystem.Instance().BeConnectLan)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice("npcId = " + npcId + " not find");
            }
            return;
        }

        // The forward axis is converted to world space as a direction, without position; only its
        // direction is used downstream.
        Vector3 ori = goNpc.transform.localToWorldMatrix.MultiplyVector(Vector3.forward);

        dest = GetRandomPositionFromPoint(goNpc.transform.position, ori, 180, 1f);
    }

    public static bool GetNpcPosition(int npcId, ref Vector3 pos)
    {
         GameObject goNpc = GetNpcGo(npcId);
         if (goNpc != null)
         {
             pos = goNpc.transform.position;
             return true;
         }

         // pos is left untouched when the NPC is not found.
         return false;
    }

    public static float GetHorizontalDistance(Vector3 from, Vector3 to)
    {
        // The vertical difference is dropped; e.g. (0, 5, 0) to (3, 0, 4) gives 5.
        Vector3 distance = from - to;
        distance.y = 0;
        return distance.magnitude;
    }

    public static GameObject GetNpcGo(int id)
    {
        GameObject npcGo = null;
        string goName=string.Empty;
        CSVNPC.Item item = CSVNPC.Instance().GetItem(id);
        if (item==null)
        {
            return npcGo;
        }

        // Non-gift-box NPCs are picked by the last decimal digit of the id, e.g. 1023 selects case
        // 3; gift boxes carry their own id in the name, e.g. 42 gives Item_GiftBox42.
        if (item.iType!=(int)ENPCTYPE.EGiftBox)
        {
           switch (id%10)
           {
               case 1:
                   goName="hanxiandi_prefab";
                   break;
               case 2:
                   goName="zhangrang_prefab";
                   break;
               case 3:
                   goName="hetui_prefab";
                   break;
               case 4:
                   goName="wangweifeng_prefab";
                   break;
               case 5:
                   goName="wangyuyan_prefab";
                   break;
               case 6:
                   goName="PortalFx_prefab";
                   break;
               case 7:
                   goName="robot_prefab";
                   break;
               case 8:
                   goName="shangren_prefab";
                   break;
               case 9:
                   goName="hetaihou_prefab";
                   break;
               default:
                   // Ids ending in 0 land here; the error is logged and goName stays as
                   // initialised for the lookup below.
                   Debug.LogError(string.Format("{0} absence",id));
                   break;
           } 
        }
        else
        {
            goName="Item_GiftBox"+id;
        }
        
        // TryGetValue leaves npcGo null when the name is not cached.
        m_kNpcGo.TryGetValue(goName, out npcGo);

        return npcGo;
    }


    public static void AdjustPlayerOrientationToNpc(Transform tran, int npcId)
    {
        GameObject goNpc = GetNpcGo(npcId);
        if (goNpc == null)
        {
            return;
        }
        Vector3 dir = goNpc.transform.position - tran.position;
        Vector2 ori = new Vector2(dir.x, dir.z);

        // Measured from +z, since ori holds (x, z). The cross-product sign is negative when dir.x
        // is positive; the two flips then keep the angle for x > 0 and give 360 minus it
        // otherwise, matching Unity yaw: dir (1, 0, 0) gives 90 and dir (-1, 0, 0) gives 270.
        float angle = Vector2.Angle(Vector2.up, ori);

        if (Vector2.up.x * ori.y - Vector2.up.y * ori.x < 0)
            angle = 360 - angle;
        angle = 360 - angle;
        tran.localEulerAngles = new Vector3(tran.localEulerAngles.x, angle, tran.localEulerAngles.z);
    }

    public static void GetNearbyNPC(Vector3 dest, ref int npcId)
    {

        // Returns without touching npcId until InitialiseNpc has run.
        if (m_bNpcInitialized == false)
            return;

        if (m_kNpcGo == null)
            return;

        foreach (KeyValuePair<string, GameObject> pair in m_kNpcGo)
        {
            // A destroyed NPC is skipped, and the search goes on with the next entry.
            if (pair.Value == null)
                continue;

            Vector3 pos = pair.Value.transform.position;

            float distance = Vector2.Distance(new Vector2(dest.x, dest.z), new Vector2(pos.x, pos.z));

            // The first cached NPC within 1.8 units horizontally ends the search, in dictionary
            // order; npcId is set only if that object has a CP_ConversationNpc, and stays
            // unchanged when no NPC is in range.
            if (distance < m_fValidNpcInteractDistance)
            {
                if (pair.Value.GetComponent<CP_ConversationNpc>() != null)
                {
                    npcId = pair.Value.GetComponent<CP_ConversationNpc>().m_nNpcId;
                }
                return;
            }
        }
    }

    public static  Dictionary<int,List<int>> GetMovingMap()
    {
        if (m_dictCSVMap == null)
        {
            // Built on the first call and reused afterwards; ids are read as 1, 2, 3 and so on
            // until the first missing one, so rows after a gap in ids are never read, and an id
            // already listed for a map is skipped.
            m_dictCSVMap = new Dictionary<int, List<int>>();
            int index = 1;
            while (true)
            {
                CSVMovePosition.Item item = CSVMovePosition.Instance().GetItem(index++);
                if (item == null)
                {
                    break;
                }
                if (!m_dictCSVMap.ContainsKey(item.iMapID))
                {
                    m_dictCSVMap.Add(item.iMapID, new List<int>());
                }
                if (m_dictCSVMap[item.iMapID].Contains(item.id))
                {
                    continue;
                }
                m_dictCSVMap[item.iMapID].Add(item.id);
            }  
        }

        return m_dictCSVMap;
    }
}
