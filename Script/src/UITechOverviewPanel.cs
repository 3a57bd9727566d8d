/*
 * Creates one overview card per soldier type under this panel at fixed positions and gives card i
 * the type (EMiliType)i. SOLDIER_COUNT must not exceed the three entries of ItemPos.
 */
using UnityEngine;

public class UITechOverviewPanel : MonoBehaviour
{
    static private Vector3[] ItemPos = 
    {
        new Vector3(248.0f, 481.0f, -25.0f),
        new Vector3(558.0f, 481.0f, -25.0f),
        new Vector3(868.0f, 481.0f, -25.0f),
    };

    public GameObject m_kItem = null;

    void Start()
    {
        for(int i = 0; i < SoldierTechDef.SOLDIER_COUNT; i++)
        {
            GameObject kSoldierItem = NGUITools.AddChild(gameObject, m_kItem);
            kSoldierItem.transform.localPosition = new Vector3(ItemPos[i].x, ItemPos[i].y, ItemPos[i].z);
            kSoldierItem.GetComponent<UITechOverviewItem>().SetMilitype((EMiliType)(i));
            kSoldierItem.SetActive(true);
        }
    }
}
