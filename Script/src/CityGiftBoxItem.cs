/*
 * Shows one gift box: SetData places it at its NPC row's position or hides it, and HideBox plays
 * the box's scale animation.
 */
using UnityEngine;

public class CityGiftBoxItem : MonoBehaviour 
{
    public CP_ConversationNpc m_kScriptNPC;
    public Animator m_kAni;

	private CSVNPC.Item m_kItem;
    private int m_nGiftBoxId = 0;

    public void SetData(int nGiftID, int nMapId)
    {
        m_kItem = CSVNPC.Instance().GetItem(nGiftID);
        // Shown only if the NPC row exists, belongs to the given map, and has type EGiftBox.
        if (m_kItem == null || m_kItem.iMapID != nMapId || m_kItem.iType != (int)ENPCTYPE.EGiftBox)
        {
            gameObject.SetActive(false);
            return;
        }

        // Disabling the animator and resetting the child to zero offset and unit scale undoes
        // HideBox's animation when a pooled item is reused.
        m_kAni.enabled = false;
	    m_kAni.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		m_kAni.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        m_nGiftBoxId = nGiftID;
        Vector3 pos = new Vector3(m_kItem.fX, m_kItem.fY, m_kItem.fZ);
        gameObject.transform.localPosition = pos;

        m_kScriptNPC.m_nNpcId = nGiftID;
        gameObject.SetActive(true);
    }

    public int GetBoxID()
    {
        return m_nGiftBoxId;
    }

    public void HideBox()
    {
        m_kAni.enabled = true;
        m_kAni.Play("box_high_prefab_scale");
    }
}
