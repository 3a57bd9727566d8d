/*
 * Spawns one buff marker per unique pair of main index and index by cloning a hidden template
 * under a parent object. The pair list is the only record of which buffs have markers. Markers
 * call RemoveBuff when their team disappears, after which the same pair can be added again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICupCountryBuffItemMrg : MonoBehaviour
{
    public UICupCountryBuffItem m_kItem;
    public GameObject m_kParent;
    private List<UICupCountryBuffItem> m_kList = new List<UICupCountryBuffItem>();
    private BuffItem m_kBuff;

    void Awake()
    {
        // Hides the template. Clones start inactive too and are activated by SetData.
        m_kItem.gameObject.SetActive(false);
    }
    private List<BuffItem> m_kBuffItemList = new List<BuffItem>();
    public void AddBuff(BuffItem buff)
    {
        // Pairs are matched on both indexes only, so a repeated pair is ignored even if it has a
        // different team or buff id.
        bool bFind = false;
        for (int i = 0; i < m_kBuffItemList.Count; i++)
        {
            if (m_kBuffItemList[i].m_nMainIndex == buff.m_nMainIndex
                && m_kBuffItemList[i].m_nIndex == buff.m_nIndex)
            {
                bFind = true;
                break;
            }
        }
        if (!bFind)
        {
            m_kBuffItemList.Add(buff);
            GameObject go = NGUITools.AddChild(m_kParent.gameObject, m_kItem.gameObject);
            if (go == null)
            {
                return;
            }
            UICupCountryBuffItem b = go.GetComponent<UICupCountryBuffItem>();
            if (b == null)
            {
                return;
            }
            b.SetData(buff);
        }        
    }

    public void RemoveBuff(int nIndex1,int nIndex2)
    {
        for (int i = 0; i < m_kBuffItemList.Count;i++ )
        {
            if (m_kBuffItemList[i].m_nMainIndex == nIndex1
                && m_kBuffItemList[i].m_nIndex == nIndex2)
            {
                m_kBuffItemList.RemoveAt(i);
                continue;
            }
        }
    }
}
