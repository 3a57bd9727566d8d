/*
 * Shows one card in the defeat-guide list, holding a single EBattleGuideType. The list calls
 * SetGuideType when it builds the grid; the card stores the type, shows its icon sprite, and fills
 * the description and button labels from SYSDefeatGuideSystem and UTF8String. A click on either of
 * the two buttons becomes index 0 or 1, and OnBtnClickByType routes it to the screen for the type.
 * For strategy, index 0 opens the in-card strategy panel and index 1 opens the shop.
 */
using UnityEngine;

public class UIDefeatGuideItem : MonoBehaviour
{

    public UILabel m_kDesc;

    public GameObject[] m_kBtn = new GameObject[2];
    public UILabel[] m_kBtnLbl = new UILabel[2];

    public GameObject m_kSpriteCardSoul;
    public GameObject m_kSpriteTechPower;

    public GameObject m_kMainPanel;

    public GameObject m_kResPanel;
    public GameObject m_kResPanelReturn;
    public GameObject m_kResPanelClose;

    public GameObject m_kStrategyPanel;
    public GameObject m_kStrategyPanelReturn;
    public GameObject m_kStrategyPanelClose;

    /// <summary>
    /// Holds BGT_Count until SetGuideType assigns a real type.
    /// </summary>
    EBattleGuideType m_eGuideType = EBattleGuideType.BGT_Count;

    static string[] GetBtnLblDesc(EBattleGuideType eGuideType)
    {
        return UTF8String.GetBtnLblDesc(eGuideType);
    }

    /// <summary>
    /// Card soul, free card and retinue all open and Init the same troop UI. Tech power opens the
    /// tech screen, and warrior opens the normal card shop. Strategy uses the button index, and any
    /// other type does nothing.
    /// </summary>
    void OnBtnClickByType(EBattleGuideType eGuideType, int nIndex)
    {
        if (eGuideType == EBattleGuideType.BGT_CardSoul)
        {
            GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BUDUI,0,0);
            UIBudui script = obj.GetComponent<UIBudui>();
            script.Init();
        }
        else if (eGuideType == EBattleGuideType.BGT_TechPower)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TECH, 0, 0);
        }
        else if (eGuideType == EBattleGuideType.BGT_FreeCard)
        {
            GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BUDUI, 0, 0);
            UIBudui script = obj.GetComponent<UIBudui>();
            script.Init();
        }
        else if (eGuideType == EBattleGuideType.BGT_Retinue)
        {
            GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BUDUI, 0, 0);
            UIBudui script = obj.GetComponent<UIBudui>();
            script.Init();
        }
        else if (eGuideType == EBattleGuideType.BGT_Warrior)
        {
            Singleton<UIManager>.Instance().ShowCardShopUI(ECardShopType.EST_NormalCard);
        }
        else if (eGuideType == EBattleGuideType.BGT_Strategy)
        {
            if (nIndex == 0)
            {
                m_kResPanel.SetActive(false);
                m_kStrategyPanel.SetActive(true);
                m_kMainPanel.SetActive(false);
            }
            else if (nIndex == 1)
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP,0,0);
            }
        }
    }

	// Use this for initialization
	void Start () 
    {
        // The fixed 2 matches the sizes of the button and label arrays.
        for (int i = 0; i < 2; i++)
        {
            UIEventListener.Get(m_kBtn[i]).onClick += OnBtnClick;   
        }

        UIEventListener.Get(m_kResPanelClose).onClick += onClose;
        UIEventListener.Get(m_kStrategyPanelClose).onClick += onClose;

        UIEventListener.Get(m_kResPanelReturn).onClick += onReturn;
        UIEventListener.Get(m_kStrategyPanelReturn).onClick += onReturn;
	}

    void onClose(GameObject kGo)
    {
        // Calls CloseDefeatUI with no argument, unlike the list's own close.
        Singleton<UIManager>.Instance().CloseDefeatUI();
    }

    void onReturn(GameObject kGo)
    {
        m_kResPanel.SetActive(false);
        m_kStrategyPanel.SetActive(false);
        m_kMainPanel.SetActive(true);
    }

    public void SetGuideType(EBattleGuideType eGuideType)
    {
        m_eGuideType = eGuideType;
        clearSprite();

        // Only card soul and tech power have icon sprites; other types leave both hidden after
        // clearSprite.
        if (eGuideType == EBattleGuideType.BGT_CardSoul)
        {
            m_kSpriteCardSoul.SetActive(true);
        }
        else if (eGuideType == EBattleGuideType.BGT_TechPower)
        {
            m_kSpriteTechPower.SetActive(true);
        }
        refreshUI();
    }

    void clearSprite()
    {
        m_kSpriteCardSoul.SetActive(false);
        m_kSpriteTechPower.SetActive(false);
    }

    public EBattleGuideType GetGuideType()
    {
        return m_eGuideType;
    }

    void OnBtnClick(GameObject kGo)
    {
        // Stays -1 when the clicked object is neither button, and then no action is taken.
        int nIndex=-1;
        for (int i = 0; i < 2; i++)
        {
            if (m_kBtn[i] == kGo)
            {
                nIndex = i;
                break;
            }
        }
        if (nIndex != -1)
        {
            OnBtnClickByType(m_eGuideType,nIndex);
        }
    }

    void refreshUI()
    {
        m_kDesc.text = Singleton<SYSDefeatGuideSystem>.Instance().GetDesc(m_eGuideType);

        string[] strBtnLblDesc = GetBtnLblDesc(m_eGuideType);

        // Labels past index 1 are ignored. The second button is switched on only when
        // GetMaxOpenedIndex(0) is 22 or more; for 21 this code leaves its active state unchanged.
        for (int i = 0; i < strBtnLblDesc.Length; i++)
        {
            if(i==0)
            {
                m_kBtn[i].SetActive(true);
                m_kBtnLbl[i].text = strBtnLblDesc[i];
            }
            else if(i==1)
            {
                int nMaxPassed=PlayerData.Instance().GetMaxOpenedIndex(0);
                if(nMaxPassed>=22)
                {
                    m_kBtn[i].SetActive(true);
                    m_kBtnLbl[i].text = strBtnLblDesc[i];
                }
            }
        }
    }
}
