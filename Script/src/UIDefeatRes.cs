/*
 * Drives a defeat results panel with card, card soul and tech pages, each listing up to three
 * shortcut slots. UIDefeatRes owns the UIDefeatResItem slots. Choosing a page sets the background
 * sprite and gives each slot an item type, filtered by SYSInfoSystem.IsOpened feature checks. Each
 * slot then applies its own SYSDefeatGuideSystem.IsItemOpen check and either shows an icon and
 * description or hides itself. Clicking a slot opens the matching screen through UIManager. Init
 * must run first, since it registers every click handler and renders the starting page.
 */
using UnityEngine;

public class UIDefeatRes : MonoBehaviour
{
    public UISprite m_kBg;

    public GameObject m_kBtnCard;
    public GameObject m_kBtnCardCoul;
    public GameObject m_kBtnTech;

    /// <summary>
    /// refreshUI indexes slots 0 to 2 directly, so at least three serialized entries must be
    /// assigned or page assignment throws.
    /// </summary>
    public UIDefeatResItem[] m_kResItem = new UIDefeatResItem[3];

    /// <summary>
    /// Starts on the card page, which Init's first refreshUI shows until a page button is clicked.
    /// </summary>
    private EResPageType m_ePageType = EResPageType.RPT_Card;

    public void Init()
    {
        // Each page button is active only if SYSDefeatGuideSystem reports its page open.
        m_kBtnCard.SetActive(Singleton<SYSDefeatGuideSystem>.Instance().IsPageOpen(EResPageType.RPT_Card));
        m_kBtnCardCoul.SetActive(Singleton<SYSDefeatGuideSystem>.Instance().IsPageOpen(EResPageType.RPT_CardSoul));
        m_kBtnTech.SetActive(Singleton<SYSDefeatGuideSystem>.Instance().IsPageOpen(EResPageType.RPT_Tech));

        // Items register their own button handlers here; each Init call adds another handler, so
        // this is meant to run once per panel.
        foreach (UIDefeatResItem item in m_kResItem)
        {
            item.Init();
        }

        UIEventListener.Get(m_kBtnCard).onClick += onPageChange;
        UIEventListener.Get(m_kBtnCardCoul).onClick += onPageChange;
        UIEventListener.Get(m_kBtnTech).onClick += onPageChange;

        // Renders the default card page so the slots are filled before any click.
        refreshUI();
    }

    /// <summary>
    /// One handler serves all three page buttons; it tells them apart by comparing the clicked
    /// object and ignores any other object.
    /// </summary>
    void onPageChange(GameObject kGo)
    {
        if (kGo == m_kBtnCard)
        {
            SetPageType(EResPageType.RPT_Card);
        }
        else if (kGo == m_kBtnCardCoul)
        {
            SetPageType(EResPageType.RPT_CardSoul);
        }
        else if (kGo == m_kBtnTech)
        {
            SetPageType(EResPageType.RPT_Tech);
        }

    }

    /// <summary>
    /// Other code can switch pages through this setter. It always re-renders, even when the page is
    /// unchanged.
    /// </summary>
    public void SetPageType(EResPageType  ePageType)
    {
        m_ePageType = ePageType;
        refreshUI();
    }

    void refreshUI()
    {
        if (m_ePageType == EResPageType.RPT_Card)
        {
            m_kBg.spriteName = "lose_bg3_1";
        }
        else if (m_ePageType == EResPageType.RPT_CardSoul)
        {
            m_kBg.spriteName = "lose_bg3_2";
        }
        else if (m_ePageType == EResPageType.RPT_Tech)
        {
            m_kBg.spriteName = "lose_bg3_3";
        }

        // Every slot is first cleared to None, which hides it, so a slot the page leaves
        // unassigned stays hidden. The tech page, for example, fills only slots 0 and 1, so slot 2
        // stays hidden.
        foreach (UIDefeatResItem item in m_kResItem)
        {
            item.SetType(EResItemType.RIT_None);
        }

        if (m_ePageType == EResPageType.RPT_Card)
        {
            m_kResItem[0].SetType(EResItemType.RIT_LevelByWarrior);
            // Slot 0 is unconditional on each page. The other slots depend on
            // SYSInfoSystem.IsOpened with a feature id and fall back to None (hidden) when that
            // check fails.
            m_kResItem[1].SetType(SYSInfoSystem.Instance().IsOpened(8, false) ? EResItemType.RIT_Hero : EResItemType.RIT_None);
            m_kResItem[2].SetType(SYSInfoSystem.Instance().IsOpened(9, false) ? EResItemType.RIT_Mall : EResItemType.RIT_None);
        }
        else if (m_ePageType == EResPageType.RPT_CardSoul)
        {
            m_kResItem[0].SetType(EResItemType.RIT_LevelByCardSoul);
            m_kResItem[1].SetType(SYSInfoSystem.Instance().IsOpened(7, false) ? EResItemType.RIT_Lottery : EResItemType.RIT_None);
            m_kResItem[2].SetType(SYSInfoSystem.Instance().IsOpened(3, false) ? EResItemType.RIT_ProducePoint : EResItemType.RIT_None);
        }
        else if (m_ePageType == EResPageType.RPT_Tech)
        {
            m_kResItem[0].SetType(EResItemType.RIT_Mall);
            m_kResItem[1].SetType(SYSInfoSystem.Instance().IsOpened(12, false) ? EResItemType.RIT_Challenge : EResItemType.RIT_None);
        }
    }
}

/// <summary>
/// One shortcut slot, whose type decides its icon, its description and the screen its button opens.
/// </summary>
public class UIDefeatResItem : MonoBehaviour
{
    public UILabel m_kDesc;

    public UISprite m_kIcon;

    public GameObject m_kBtn;

    /// <summary>
    /// None keeps the slot hidden. onBtnClick reads this at click time, so SetType retargets the
    /// button without re-registering the handler.
    /// </summary>
    private EResItemType m_eType = EResItemType.RIT_None;
        
    /// <summary>
    /// Maps item types to sprite names. Both level types share one sprite, and None or any unlisted
    /// type yields an empty name.
    /// </summary>
    static string GetIconName(EResItemType eType)
    {
        if (eType == EResItemType.RIT_ProducePoint)
        {
            return "FengDi";
        }
        else if (eType == EResItemType.RIT_Decompose)
        {
            return  "FenJie";
        }
        else if (eType == EResItemType.RIT_LevelByCardSoul)
        {
            return "SaoDang";
        }
        else if (eType == EResItemType.RIT_Lottery)
        {
            return "ChouKa";
        }
        else if (eType == EResItemType.RIT_Challenge)
        {
            return "TiaoZhan";
        }
        else if (eType == EResItemType.RIT_LevelByWarrior)
        {
            return "SaoDang";
        }
        else if (eType == EResItemType.RIT_Hero)
        {
            return "JingYing";
        }
        else if (eType == EResItemType.RIT_Mall)
        {
            return "ShangCheng";
        }

        return string.Empty;
    }

    /// <summary>
    /// Opens the screen for a type through UIManager; None and unlisted types do nothing.
    /// </summary>
    static void ShowItemUI(EResItemType eType)
    {
        if (eType == EResItemType.RIT_ProducePoint)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_RES_PRODUCE, 0, 0);
        }
        else if (eType == EResItemType.RIT_Decompose)
        {
            // Opens the card browser, then switches it straight into decompose mode. Both the
            // returned object and its UICardBrowse component are null-checked first.
            GameObject kUICardBroswe = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CARD_BROWSE, 1, 0);
            if (kUICardBroswe != null)
            {
                UICardBrowse kBrowse = kUICardBroswe.GetComponent<UICardBrowse>();
                if (kBrowse != null)
                {
                    kBrowse.OnDecompose(null);
                }
            }
        }
        else if (eType == EResItemType.RIT_LevelByCardSoul)
        {
            // Both level types open the same UI_TUITU screen in mode 0; the hero type below uses
            // mode 1.
            GameObject kGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TUITU, 0, 0);
            if (kGo != null)
            { 
                kGo.GetComponent<UITuitu>().SetType(0);
            }
        }
        else if (eType == EResItemType.RIT_Lottery)
        {
            Singleton<UIManager>.Instance().ShowCardShopUI(ECardShopType.EST_NormalCard);
        }
        else if (eType == EResItemType.RIT_Challenge)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BOSS_CHALLENGE, 0, 0);
        }
        else if (eType == EResItemType.RIT_LevelByWarrior)
        {
            GameObject kGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TUITU, 0, 0);
            if (kGo != null)
            {
                kGo.GetComponent<UITuitu>().SetType(0);
            }
        }
        else if (eType == EResItemType.RIT_Hero)
        {
            GameObject kGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TUITU, 1, 0);
            if (kGo != null)
            {
                kGo.GetComponent<UITuitu>().SetType(1);
            }
        }
        else if (eType == EResItemType.RIT_Mall)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 0, 0);
        }
    }
    public void Init()
    {
        UIEventListener.Get(m_kBtn).onClick += onBtnClick;
    }

    public void SetType(EResItemType eType)
    {
        m_eType = eType;
        refreshUI();
    }

    void onBtnClick(GameObject kGo)
    {
        ShowItemUI(m_eType);
    }

    void refreshUI()
    {
        // Two gates apply. The page may pass None, and even a set type stays hidden unless
        // SYSDefeatGuideSystem reports the item open.
        if (m_eType == EResItemType.RIT_None)
        {
            this.gameObject.SetActive(false);
            return;
        }

        if (Singleton<SYSDefeatGuideSystem>.Instance().IsItemOpen(m_eType))
        {
            m_kDesc.text = UTF8String.GetItemDesc(m_eType);
            m_kIcon.spriteName = GetIconName(m_eType);
            // Resizes the sprite to the new icon's native size, so a swapped icon is not stretched
            // to the previous one's size.
            m_kIcon.MakePixelPerfect();
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
