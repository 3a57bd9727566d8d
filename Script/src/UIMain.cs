using UnityEngine;

/// <summary>
/// Main city screen. Its buttons open the other screens; guides point at them and press them.
/// </summary>
public class UIMain : UIScriptBase
{
    public GameObject m_kBtnTroop;
    public GameObject m_kBtnGo;

    private static UIMain ms_kInstance;

    void Awake()
    {
        ms_kInstance = this;
    }

    void Start()
    {
        UIEventListener.Get(m_kBtnTroop).onClick += OnBtnTroopClick;
        UIEventListener.Get(m_kBtnGo).onClick += OnBtnClick;
    }

    void OnDestroy()
    {
        if (ms_kInstance == this)
        {
            ms_kInstance = null;
        }
    }

    /// <summary>
    /// Shows or hides the main screen, if one exists, e.g. while a screen covers it.
    /// </summary>
    public static void FireSetMainUIActive(bool bActive)
    {
        if (ms_kInstance != null)
        {
            ms_kInstance.gameObject.SetActive(bActive);
        }
    }

    public Vector3 GetGuideStoryBtnPos()
    {
        return m_kBtnGo.transform.localPosition;
    }

    public void GuideBudui()
    {
        OnBtnTroopClick(m_kBtnTroop);
    }

    void OnBtnClick(GameObject kGo)
    {
        OnBtnGoClick(kGo, false);
    }

    /// <summary>
    /// Goes on with the story: opens the story map.
    /// </summary>
    public void OnBtnGoClick(GameObject kGo, bool bGuide)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TUITU);
    }

    void OnBtnTroopClick(GameObject kGo)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BUDUI);
    }
}
