/*
 * Pool of player name bars. Awake registers the static instance and clones 51 hidden bars from a
 * template. GetFreeNameBar hands out the first bar not in use, and Release returns it. Each frame,
 * every bar is hidden while an unlisted screen, scene loading or special UI is up. Otherwise, bars
 * still in use are reactivated and rescaled. A statue bar is created on demand and added to the
 * same list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayerNameBarMgr : MonoBehaviour
{
    /// <summary>
    /// Pool size. When every bar is in use, GetFreeNameBar logs an error and returns null.
    /// </summary>
    private const int ms_nMaxLen = 51;

    public GameObject m_kItem;
    public GameObject m_kPanel;
    private UIPlayerNameBarItem m_kStatueItem;

    private static UIPlayerNameBarMgr ms_kInstance;

    public static UIPlayerNameBarMgr Instance
    {
        get
        {
            return ms_kInstance;
        }
    }

    List<UIPlayerNameBarItem> m_kUIItems = new List<UIPlayerNameBarItem>();
    // Use this for initialization
    void Awake()
    {
        // A second instance only logs an error. It still clones its own bars, and Instance keeps
        // returning the first one.
        if (ms_kInstance == null)
        {
            ms_kInstance = this;
        }
        else
        {
            Debug.LogError("UIPlayerNameBarMgr is a singleton!?");
        }
        _cloneItems();
    }

    void Start()
    {
        MessageDispatcher.Instance().m_kScreenChange += OnScreenChange;
    }

    void OnScreenChange()
    {
        RefreshScale();
    }

    void RefreshScale()
    {
        float cw = Screen.width;
        float ch = Screen.height;
        // Fits a 960x640 layout by the smaller ratio. The panel gets the inverse scale and each
        // bar gets the ratio. For example, 1920x1080 gives min(2, 1.6875) = 1.6875 and a panel
        // scale of about 0.593.
        float scale = cw / 960f < ch / 640f ? cw / 960f : ch / 640f;
        
        m_kPanel.transform.localScale = new Vector3(1 / scale, 1 / scale, 1);

        for (int i = 0; i < m_kUIItems.Count; i++)
        {
            m_kUIItems[i].transform.localScale = new Vector3(scale, scale, 1);
        }
    }

    void OnDestroy()
    {
        MessageDispatcher.Instance().m_kScreenChange -= OnScreenChange;
    }

    // Update is called once per frame
    void Update()
    {
        // Bars hidden here keep m_bInUse, so they reappear on the first frame after the condition
        // clears.
        if (Singleton<UIManager>.Instance().AnyNotInListScreenOpen() ||
            Game.Instance().IsLoadingScene() || SYSInfoSystem.Instance().m_bShowSpecialUI)
        {
            foreach (var item in m_kUIItems)
            {
                if (item.gameObject.activeSelf)
                    item.gameObject.SetActive(false);
            }
            return;
        }
        foreach (var item in m_kUIItems)
        {
            if (item.m_bInUse && !item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(true);
            }
        }
        RefreshScale();
    }

    private void _cloneItems()
    {
        // The template stays inactive. Clones are added under its parent and copy its scale.
        m_kItem.gameObject.SetActive(false);
        for (int i = 0; i < ms_nMaxLen; i++)
        {
            GameObject newGo = NGUITools.AddChild(m_kItem.transform.parent.gameObject, m_kItem);
            newGo.transform.localScale = m_kItem.transform.localScale;
            m_kUIItems.Add(newGo.GetComponent<UIPlayerNameBarItem>());
            newGo.SetActive(false);
        }
    }

    public UIPlayerNameBarItem GetFreeNameBar()
    {
        foreach (var item in m_kUIItems)
        {
            if (!item.m_bInUse)
            {
                return item;
            }
        }
        Debug.LogError("There should be item to be used");
        return null;
    }

    public void Release(UIPlayerNameBarItem kItem)
    {
        // The bar's target transform is left set. SetName replaces it when the bar is reused.
        kItem.m_bInUse = false;
        kItem.gameObject.SetActive(false);
    }


    public void ShowAll(bool bShow)
    {
        gameObject.SetActive(bShow);
    }

    public UIPlayerNameBarItem GetStatueItem()
    {
        if (m_kStatueItem == null)
        {
            GameObject newGo = NGUITools.AddChild(m_kItem.transform.parent.gameObject, m_kItem);
            newGo.transform.localScale = m_kItem.transform.localScale;
            newGo.gameObject.SetActive(true);
            // The statue bar starts active and joins m_kUIItems. It is therefore rescaled with the
            // others, and GetFreeNameBar can hand it out while its m_bInUse is false.
            newGo.name = "Statue";
            m_kStatueItem = newGo.GetComponent<UIPlayerNameBarItem>();
            m_kUIItems.Add(m_kStatueItem);
        }

        return m_kStatueItem;
    }
}
