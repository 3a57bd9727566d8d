/*
 * One selectable entry in a reward-choice list. SetData records the entry's position and fills a
 * resource icon, SetSelected toggles a highlight object, and a click passes the stored index back
 * to the owning UIChooseReward panel.
 */
using UnityEngine;

public class UIChooseRewardItem : MonoBehaviour
{
    public UIChooseReward m_kPanelMain = null;
    public GameObject m_kObjSelect = null;

    UIResIcon m_kIcon = null;
    int m_nIndex = 0;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnItemClick;
        UIEventListener.Get(gameObject).onLongPress = OnItemLongPress;
    }

    public void SetData(ResData data, int nIndex)
    {
        this.m_nIndex = nIndex;

        // The icon is fetched and parented once, then reused on later SetData calls, so only its
        // data changes.
        if(m_kIcon == null)
        {
            m_kIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kIcon.transform.parent = gameObject.transform;
            m_kIcon.transform.localPosition = new Vector3(0f, 0f, -5f);
            m_kIcon.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        m_kIcon.SetResData(data);
        gameObject.SetActive(true);
    }

    public void SetSelected(bool flag)
    {
        this.m_kObjSelect.SetActive( flag );
    }

    void OnItemClick(GameObject kGo)
    {
        m_kPanelMain.SelectItem(m_nIndex);
    }

    void OnItemLongPress(GameObject go, bool bPress)
    {

    }
}
