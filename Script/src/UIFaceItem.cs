/*
 * One face cell in the chat face picker. SetData loads the image from CSVChatFace and activates
 * the cell. A click reports the id to UIFaceSelect, which calls Select to toggle this cell's
 * highlight.
 */
using UnityEngine;




public class UIFaceItem : MonoBehaviour 
{
    public UIFaceSelect m_kMainPanel = null;
    public UITexture m_kTexFace = null;

    private int m_nFaceId = 0;

    public GameObject m_kSelect;

    public void SetData(int nId)
    {
        CSVChatFace.Item item = CSVChatFace.Instance().GetItem(nId);
        // An unknown id returns early, leaving the cell's activity and stored id unchanged.
        if (item == null)
        {
            return;
        }

        RenderUtility.LoadUITexture(m_kTexFace, item.strPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_nFaceId = nId;
        this.gameObject.SetActive(true);
    }

    void OnClick()
    {
        m_kMainPanel.SelectFace(m_nFaceId);
    }

    public void Select(bool flag)
    { 
       m_kSelect.SetActive(flag);
    }

    public int GetId()
    {
        return m_nFaceId;
    }
}
