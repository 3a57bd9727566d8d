/*
 * Sets up the god-ticket draw panel. On Start it wires the pool and store buttons, caches the
 * single draw price, loads and shrinks the badge icons, and sizes the notice background to its
 * text. RefreshUI, run on Start and on every enable, creates the buy button once and re-applies
 * its price. Buying checks the ticket count and a card condition, broadcasts the lottery type and
 * count, then opens the lottery card screen. The store button opens one market only if it is in
 * the current market list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICardShopGodTicket : MonoBehaviour
{
    public GameObject    m_kParent;
    public GameObject    m_kBtnPool;
    public UILabel       m_kLabNotice;
    public UISprite      m_kSprBg;
    public GameObject    m_kBtnStore;

    public List<UITexture> m_kListTexIcon = new List<UITexture>();

    UICommonButton m_kBtnBuy;
    int m_nNeedCount = 0;
    int m_nLotteryTimes = 1;



    void Start()
    {
        UIEventListener.Get(m_kBtnPool).onClick = OnShowLotteryTips;
        UIEventListener.Get(m_kBtnStore).onClick = OnBuyCard;

        // Cached once here and used by OnBuy, while the button's shown price is read again on each
        // refresh.
        m_nNeedCount = Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_GodTicket);
        for (int i = 0; i < m_kListTexIcon.Count; ++i)
        {
            // Icon i loads Badge1, Badge2 and so on in list order.
            RenderUtility.LoadUITexture(m_kListTexIcon[i], "UI/Arena/Badge" + (i + 1), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kListTexIcon[i].MakePixelPerfect();
            // Scaled to 75% after MakePixelPerfect sets the native size, e.g. a 64 by 64 icon
            // becomes 48 by 48.
            m_kListTexIcon[i].transform.localScale = new Vector3(m_kListTexIcon[i].transform.localScale.x * 0.75f, m_kListTexIcon[i].transform.localScale.y * 0.75f, 1);
        }
        m_kLabNotice.text = ConstString.UI_CardSheetShop_Tip17;
        // Background width is the label's scaled text width plus 65 of padding; the height is
        // fixed at 36.
        m_kSprBg.transform.localScale = new Vector3(m_kLabNotice.relativeSize.x * m_kLabNotice.transform.localScale.x + 65, 36, 1);
        RefreshUI();
    }

    void OnShowLotteryTips(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, 2, 200);
    }

    void OnEnable()
    {
        RefreshUI();
    }


    void RefreshUI()
    {
        if (null == m_kBtnBuy)
        {
            m_kBtnBuy =  Singleton<UIManager>.Instance().GetCommonButton(m_kParent);
            m_kBtnBuy.transform.localPosition = new Vector3(40, -130, -5);
        }
        m_kBtnBuy.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnBuy, ConstString.UI_CardShop_LotteryOnce, "", ConstString.UI_CardShop_Notice05);
        int cost = Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_GodTicket);
        m_kBtnBuy.SetButtonState(cost, ERewardType.RT_GodTicket);

    }

    void OnBuy()
    {
        string msg = SYSInfoSystem.Instance().CheckResource(m_nNeedCount, ERewardType.RT_GodTicket, 0);

        // A non-empty message means too few tickets; it is shown and no draw starts.
        if (!string.IsNullOrEmpty(msg))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(msg);
            return;
        }

        if (!Singleton<SYSLotteryCard>.Instance().CheckCard(true))
            return;

        // Type and count are broadcast before the lottery screen is shown.
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTypeChange, 200);
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTimesChange, 1);

        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_LOTTERY_CARD, true);
    }

    void OnBuyCard(GameObject kGo)
    {
        // 酒馆
        List<int> kListBar = Singleton<SYSSMarket>.Instance().GetSmarketList();
        // The market screen opens only when entry 2001 is in the list; otherwise a notice is
        // shown.
        if (kListBar.Contains(2001))
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SMarket, 2001);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UT_ResProduce6);
        }
    }
}
