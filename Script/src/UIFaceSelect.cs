/*
 * Chat face picker. Start clones the m_kItem template into the grid once for each CSVChatFace row,
 * then wires the buttons. SelectFace records an id and highlights only the matching cell. Confirm
 * raises m_eventOnFaceSelect with a one-element list holding that id and destroys the picker;
 * Close destroys it without raising anything.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIFaceSelect : MonoBehaviour 
{
    public GameObject m_kBtnClose = null;
    public GameObject m_kBtnConfirm = null;

    public UIFaceItem m_kItem = null;
    public UIGrid m_kGrid = null;

    /// <summary>
    /// Starts at 0, so confirming before any selection sends 0.
    /// </summary>
    private int m_nSelectId;

    private List<UIFaceItem> m_kFaceItemList = new List<UIFaceItem>();
    // Use this for initialization
	void Start () 
    {
	    foreach (KeyValuePair<int, CSVChatFace.Item> kPair in CSVChatFace.Instance().m_kItems)
        {
            CSVChatFace.Item item = kPair.Value;
            GameObject kFaceItem = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
            UIFaceItem kFace = kFaceItem.GetComponent<UIFaceItem>();
            // Returning here also skips the remaining rows and the button wiring below.
            if (kFace == null)
            {
                return;
            }

            kFace.SetData(item.id);

            m_kFaceItemList.Add(kFace);
        }

        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
	}

    void OnClose(GameObject kGo)
    {
        Destroy(this.gameObject);
    }

    void OnConfirm(GameObject kGo)
    {
        List<int> kParam = new List<int>();
        kParam.Add(m_nSelectId);
        if (m_eventOnFaceSelect != null)
        {
            m_eventOnFaceSelect(kParam); 
        }

        Destroy(this.gameObject);
    }

    public void SelectFace(int nId)
    {
        for (int i = 0; i < m_kFaceItemList.Count; i++)
        {
            // Every cell is visited, so exactly the matching cells are highlighted and all others
            // cleared.
            if (m_kFaceItemList[i].GetId() == nId)
            {
                m_nSelectId = nId;
                m_kFaceItemList[i].Select(true);
            }
            else
            {
                m_kFaceItemList[i].Select(false);
            }
        }
    }

    /// <summary>
    /// Subscribers must attach before Confirm is clicked; with none, Confirm only closes.
    /// </summary>
    public event OnListItemSelect m_eventOnFaceSelect;
}
