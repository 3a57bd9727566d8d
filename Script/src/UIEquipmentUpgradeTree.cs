/*
 * Lays out the equipment upgrade tree: SetData places each level row into the slot named by its
 * nPosIndex, and GoGuide clicks the first slot while the tree is active.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;
using ProtoBuf;
//------------UIEquipmentUpgradeTree---------//
public class UIEquipmentUpgradeTree : MonoBehaviour 
{
    public List<UIEquipmentUpgradeTreeItem> m_kTreeItemList = new List<UIEquipmentUpgradeTreeItem>();
 
    public void SetData(List<CSVEquipmentLevelInfo.Item> kList)
    {
        if (kList.Count != m_kTreeItemList.Count)
        {
            return;
        }
        for (int i = 0; i < m_kTreeItemList.Count; i++)
        {
            // Slots follow nPosIndex, not list order. Rows outside 0 to 4 are skipped, and a count
            // mismatch leaves the tree unchanged.
            int nPos = kList[i].nPosIndex;
            if (nPos < 0 || nPos > 4)
            {
                continue;
            }
            m_kTreeItemList[nPos].SetData(kList[i]);
           
        }
        gameObject.SetActive(true);
    }

    private void GoGuide(int nIndex)
    {
        if (gameObject.activeSelf)
        {
            if (nIndex == 0 )
            {
                m_kTreeItemList[0].OnClick();
            }
        }
    }
}
