/*
 * Looks up the shop row for a reward type and subtype and keeps a count between a minimum and a
 * maximum. It prices that count, and on confirm sends one CS_REQ_SHOP_BUY request and closes.
 * SetData must run before the buttons are used: it finds the row, sets both bounds and resets the
 * count to the minimum.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Buys several of one shop item: the player picks the count with the buttons and confirm sends one
/// shop request for all of them. The count runs from nMinCount to nMaxCount; 0 means 1 and what the
/// money pays for.
/// </summary>
public class UIBuyPluralGoods : UIScriptBase
{
    public UILabel m_kLabCount;
    public UILabel m_kLabPrice;
    public GameObject m_kBtnAdd;
    public GameObject m_kBtnSub;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnClose;

    private CSVShop.Item m_kShopItem;
    private ERewardType m_ePriceType;
    private int m_nPrice;
    private int m_nCount = 1;
    private int m_nMinCount = 1;
    private int m_nMaxCount = 1;

    void Start()
    {
        UIEventListener.Get(m_kBtnAdd).onClick += OnBtnAdd;
        UIEventListener.Get(m_kBtnSub).onClick += OnBtnSub;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnBtnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick += OnBtnClose;
    }

    public void SetData(ERewardType eType, int nSubType, int nMinCount, int nMaxCount, int nPrice, ERewardType ePriceType)
    {
        m_kShopItem = Singleton<SYSShopSystem>.Instance().GetShopCSVItemByRewardType(eType, nSubType);
        m_nPrice = nPrice;
        m_ePriceType = ePriceType;
        m_nMinCount = nMinCount > 0 ? nMinCount : 1;
        // With nMaxCount 0 the maximum is what the money buys, never below the minimum. For
        // example, money 250 at price 100 gives 2. A price of 0 or less makes the maximum equal
        // the minimum.
        m_nMaxCount = nMaxCount > 0 ? nMaxCount : Mathf.Max(m_nMinCount, nPrice > 0 ? Singleton<SYSInfoSystem>.Instance().GetMoney() / nPrice : m_nMinCount);
        m_nCount = m_nMinCount;
        RefreshCount();
    }

    void RefreshCount()
    {
        m_kLabCount.text = m_nCount.ToString();
        m_kLabPrice.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nCount * m_nPrice, m_ePriceType);
    }

    void OnBtnAdd(GameObject go)
    {
        // Add and subtract clamp rather than refuse, so a press at a bound only redraws the same
        // count.
        m_nCount = Mathf.Min(m_nCount + 1, m_nMaxCount);
        RefreshCount();
    }

    void OnBtnSub(GameObject go)
    {
        m_nCount = Mathf.Max(m_nCount - 1, m_nMinCount);
        RefreshCount();
    }

    void OnBtnConfirm(GameObject go)
    {
        // With no shop row for the reward, confirm does nothing and the screen stays open.
        if (m_kShopItem == null)
        {
            return;
        }
        if (!SYSInfoSystem.Instance().IsEnoughResourceCount(m_nCount * m_nPrice, m_ePriceType))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
            return;
        }
        sanguoprotocol.GameEvent kGameEvent = new sanguoprotocol.GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(m_kShopItem.id);
        kGameEvent.intparam.Add(m_kShopItem.nType);
        // The request holds the shop row id and its type. The count is added as a third value only
        // when it is above 1, so a single purchase sends two values.
        if (m_nCount > 1)
        {
            kGameEvent.intparam.Add(m_nCount);
        }
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_REQ_SHOP_BUY);
        OnBtnClose(null);
    }

    void OnBtnClose(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_BuyPluralGoods, false);
    }
}
