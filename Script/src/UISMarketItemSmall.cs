/*
 * Shows one market good as a small tile and handles buying it. SetData takes a MarketItemData
 * built by the market screen, looks up its CSV row, and fills the reward icon, name and price; in
 * the goods-list panel it shows a power requirement instead of a price. A click opens a tip whose
 * buy callback runs OnBuyGoods. That call goes through an optional avatar confirmation and then
 * canBuyItem before sending the purchase. m_kData and m_kResData, set in SetData, are the shared
 * state that every later click handler reads.
 */
using UnityEngine;
using sanguoprotocol;


public class UISMarketItemSmall : UIDragBaseItem
{
    /// <summary>
    /// Name of the item
    /// </summary>
    public UILabel m_kLabName;

    /// <summary>
    /// Price of the item
    /// </summary>
    public UILabel m_kLabPrice;

    /// <summary>
    /// The texture of price's icon
    /// </summary>
    public UITexture m_kTexIcon;
    
    public UISprite m_kSpriteBg;
    public UISprite m_kSpriteNameBg;

    UIResIcon m_kResIcon;

    /// <summary>
    /// Starts as empty defaults so the click handlers have an object to read before SetData has
    /// run.
    /// </summary>
    UISMarketItemBig.MarketItemData m_kData = new UISMarketItemBig.MarketItemData();
    ResData m_kResData = new ResData();

    /// <summary>
    /// Sets the data for this item.
    /// </summary>
    public void SetData(UISMarketItemBig.MarketItemData data)
    {
        // The data is stored before the CSV lookup, so an unknown id still replaces m_kData but
        // leaves the visuals as they were and the tile stays inactive.
        m_kData = data;
        CSVSMarketItem.Item kItem = CSVSMarketItem.Instance().GetItem(m_kData.iCsvID);
        if (null == kItem)
        {
            return;
        }
        m_kResData = SYSInfoSystem.Instance().FormatReward(kItem.nItemClass, kItem.nItemType, kItem.nItemCount);

        // The reward icon is created once per tile and reused, so repeated SetData calls from list
        // scrolling don't stack icons.
        if(null == m_kResIcon)
        {
            m_kResIcon = SYSInfoSystem.Instance().GetResIcon();
            UIManager.AddChild(this.gameObject, m_kResIcon.gameObject);
            m_kResIcon.transform.localPosition = new Vector3(0f, 20f, -5f);
            m_kResIcon.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
        m_kResIcon.SetResData(m_kResData);
        // A good already bought in the normal panel is dimmed to 70% grey and its icon disabled;
        // the goods-list panel always draws at full colour because purchases don't apply there.
        if (m_kData.iBuyCount > 0 && m_kData.panelType == UISMarketItemBig.EPanelType.EPT_NORMAL)
        {
            m_kResIcon.SetEnable(false);
            m_kSpriteBg.color = new Color(0.7f, 0.7f, 0.7f, 1f);
            m_kTexIcon.color = new Color(0.7f, 0.7f, 0.7f, 1f);
        }
        else
        {
            m_kResIcon.SetEnable(true);
            m_kSpriteBg.color = new Color(1f, 1f, 1f, 1f);
            m_kTexIcon.color = new Color(1f, 1f, 1f, 1f);
        }

        // Only card rewards with exactly three params pass a third value to the name lookup; every
        // other reward passes 0.
        int nParam2 = 0;
        if(m_kResData.eType == ERewardType.RT_Card && m_kResData.kParam.Count == 3)
        {
            nParam2 = m_kResData.kParam[2];
        }

        m_kLabName.text = SYSInfoSystem.Instance().GetResourceName(m_kResData.eType, m_kResData.kParam[0], nParam2);

        // A relative height above 1 means the name wrapped to a second line, so the name
        // background grows from 30 to 40 units tall.
        if(m_kLabName.relativeSize.y > 1)
        {
            m_kSpriteNameBg.transform.localScale = new Vector3(m_kSpriteNameBg.transform.localScale.x, 40, m_kSpriteNameBg.transform.localScale.z);
        }
        else
        {
            m_kSpriteNameBg.transform.localScale = new Vector3(m_kSpriteNameBg.transform.localScale.x, 30, m_kSpriteNameBg.transform.localScale.z);
        }

        if(m_kData.panelType == UISMarketItemBig.EPanelType.EPT_NORMAL)
        {
            // The shown price is discounted and truncated, e.g. a price of 150 with fDiscount 0.8
            // shows 120; canBuyItem checks against the same figure.
            SetPrice(kItem.nPriceClass, kItem.nPriceType, (int)(kItem.nPriceCount * m_kData.fDiscount));
        }
        else
        {
            SetNeedZhanli(kItem);
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the price and price icon.
    /// </summary>
    /// <param name="moneyClass">Money class, from ERewardType</param>
    /// <param name="moneyType">Money type</param>
    /// <param name="moneyValue">Money value</param>
    private void SetPrice(int moneyClass, int moneyType, int moneyValue)
    {
        // When the currency has a texture, the icon and amount label are laid out as a pair.
        // Otherwise the icon is hidden and the label reads "name: amount".
        string strRes = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)moneyClass, 0, moneyType);
        if (strRes != null)
        {
            float fIntervalWidth = 1f;
            m_kTexIcon.gameObject.SetActive(true);
            m_kTexIcon.transform.localPosition = new Vector3(0, m_kTexIcon.transform.localPosition.y, m_kTexIcon.transform.localPosition.z);
            RenderUtility.LoadUITexture(m_kTexIcon, strRes, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

            m_kLabPrice.transform.localPosition = new Vector3(0, m_kLabPrice.transform.localPosition.y, m_kLabPrice.transform.localPosition.z);
            m_kLabPrice.text = StringHelper.NumberShorthand(moneyValue);
            // Combined width of icon plus scaled label minus a 1-unit gap. With an icon 30 wide
            // and a label 2 × 20 = 40 wide, this is 69.
            float items_width = m_kTexIcon.transform.localScale.x + (m_kLabPrice.relativeSize.x * m_kLabPrice.transform.localScale.x) - fIntervalWidth;

            float fTexPosX = 0f;

            if (items_width / 2 < m_kTexIcon.transform.localScale.x)
            {
                fTexPosX = items_width / 2 - m_kTexIcon.transform.localScale.x / 2;
            }
            else
            {
                fTexPosX = items_width / 2 - m_kTexIcon.transform.localScale.x / 2;
            }
            // Continuing the example, fTexPosX = 34.5 − 15 = 19.5, so the icon sits at −24.5 after
            // the −5 offset and the label starts at −24.5 + 15 − 1 = −10.5.
            Vector3 offset = new Vector3(-5, 0, 0);
            m_kTexIcon.transform.localPosition = new Vector3(-fTexPosX, m_kTexIcon.transform.localPosition.y, m_kTexIcon.transform.localPosition.z) + offset;
            float lableX = m_kTexIcon.transform.localPosition.x + m_kTexIcon.transform.localScale.x / 2 - fIntervalWidth;
            m_kLabPrice.transform.localPosition = new Vector3(lableX, m_kLabPrice.transform.localPosition.y, m_kLabPrice.transform.localPosition.z);
        }
        else
        {
            m_kTexIcon.gameObject.SetActive(false);
            m_kLabPrice.text = SYSInfoSystem.Instance().GetResourceName((ERewardType)moneyClass, moneyType) + ": " + moneyValue.ToString();
        }
        m_kTexIcon.gameObject.SetActive(true);
    }

    private void SetNeedZhanli(CSVSMarketItem.Item csvItem)
    {
        int iCurZhanli = PlayerData.Instance().GetReservedInt32Value(0);
    }

    /// <summary>
    /// Unity calls OnClick on the tile's collider; the tip is skipped if UIManager cannot show one.
    /// </summary>
    void OnClick()
    {
        var tip_ui = Singleton<UIManager>.Instance().ShowTip();
        if(tip_ui == null)
        {
            return;
        }

        var tip = tip_ui.GetComponent<UITip>();

        tip.SetBuyGoodsTip(m_kResData, OnBuyGoods, m_kData.iCsvID);       
    }

    /// <summary>
    /// Buying only applies in the normal panel; an already-bought slot only raises a notice.
    /// </summary>
    void OnBuyGoods()
    {
        if (m_kData.panelType != UISMarketItemBig.EPanelType.EPT_NORMAL)
        {
            return;
        }

        if (m_kData.iBuyCount > 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Store_Notice03);
            return;
        }

        // If the avatar is already owned, a confirm box routes to OnBuyItem on confirm or closes
        // itself on cancel; otherwise the purchase proceeds directly.
        if (collectedAvatar())
        {
            var tipUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Player_Avatar_Tip08);
            tipUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this.OnBuyItem;
            tipUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
            return;
        }
           
        OnBuyItem();
    }

    /// <summary>
    /// Returns null when the purchase may go ahead, or the message to show. Checks run in order:
    /// CSV row exists, card bag space, weapon cap of 200, then enough currency for the discounted
    /// price.
    /// </summary>
    private string canBuyItem()
    {
        CSVSMarketItem.Item csvItem = CSVSMarketItem.Instance().GetItem(m_kData.iCsvID);

        if (null == csvItem)
        {
            return ("Invalid item");
        }
        
        if (csvItem.nItemClass == (int)ERewardType.RT_Card)
        {
           // Cards that IsResCard accepts skip the bag-capacity check. Others fail if the current
           // card count plus the reward count would exceed MAX_CARD_COUNT.
           int cardId = m_kResData.kParam != null && m_kResData.kParam.Count > 0 ? m_kResData.kParam[0] : 0;
           if(!Singleton<SYSCardSystem>.Instance().IsResCard(cardId))
           {
                if(Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count + m_kResData.nCount > SYSCardSystem.MAX_CARD_COUNT)
                {
                    return ConstString.CardCopiesFull;
                }
            }
        }

        if(csvItem.nItemClass == (int)ERewardType.RT_Weapon)
        {
            if (Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Count >= 200)
            {
                return string.Format(ConstString.WeaponFull, 200);
            }
        }

        // CheckResource signals sufficiency with string.Empty; any other text is the shortage
        // message.
        string strMsg = SYSInfoSystem.Instance().CheckResource((int)(csvItem.nPriceCount * m_kData.fDiscount) , (ERewardType)csvItem.nPriceClass, csvItem.nPriceType);
        if (strMsg != string.Empty)
        {
            return strMsg;
        }
        
        return null;
    }

    /// <summary>
    /// True only for avatar rewards whose owned count is exactly 1.
    /// </summary>
    private bool collectedAvatar()
    {
        return (m_kResData.eType == ERewardType.RT_Avatar) &&
                 (SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Avatar, m_kResData.kParam[0]) == 1);
    }

    void OnBuyItem()
    {
        string message = canBuyItem();
        if(message != null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(message);
            return;
        }

        // The purchase is identified by market id and slot position, not by CSV id.
        Singleton<SYSSMarket>.Instance().BuyItem(m_kData.iMarketID, m_kData.iPos);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
