/*
 * Shows the pay panel that sells bingli for the cost from getBuyBlCostLC and a resource gift for
 * yuanbao. Awake fills the fixed bingli cost and the gift amounts, wires the three buttons and
 * listens for MN_CC_UpdateSelfInfo; OnDestroy removes that listener. ShowPayPanel and each
 * self-info update call RefreshMoneyStall, which caches the gift price and a discounted ShanZei
 * price, and OnBuyGift later reads those cached values. Each purchase opens a confirm box, and its
 * confirm handler sends the request through SYSCupCountrySystem.
 */
using UnityEngine;
using sanguoprotocol;

public class UICupCountryPayPanel : MonoBehaviour
{
    public GameObject m_kBtnClose;      //关闭按钮

    public UILabel m_kBuyBingLiCostLC;  //兵力花费立场
    public GameObject m_kBtnBuyBingLi;  //购买兵力按钮


    public UILabel[] m_kGiftRes;        //礼包资源
    public UILabel m_kBuyGiftNeedMoney; //购买礼包需要的元宝
    public GameObject m_kBtnBuyGift;    //购买礼包按钮

    public UILabel m_kLabTitleR;     //右边标题
    public UITexture m_kTexLine;     //右边线
    public UILabel m_kLabShanZeiDesc; //杉贼说明文字


    /// <summary>
    /// Gift price in yuanbao for the current purchase count, cached by RefreshMoneyStall and read
    /// by OnBuyGift.
    /// </summary>
    private int m_MoneyStall;
    /// <summary>
    /// Discounted gift price: m_MoneyStall times the config ratio, truncated to int.
    /// </summary>
    private int m_MoneyStallShanZei;
    /// <summary>
    /// 初始化值
    /// </summary>
    void Awake()
    {
        m_kBuyBingLiCostLC.text = string.Empty + Singleton<SYSCupCountrySystem>.Instance().getBuyBlCostLC();   //兵力花费
        int[] iResArr = Singleton<SYSCupCountrySystem>.Instance().getGiftRes();     //礼包资源
        // Reads exactly three entries, so both m_kGiftRes and the array from getGiftRes need at
        // least three elements or indexing throws.
        for (int i = 0; i < 3; i++)
        {
            m_kGiftRes[i].text = string.Empty + iResArr[i];
        }
        // Handlers are added with +=, and Awake runs once per component, so reopening the panel
        // does not stack them.
        UIEventListener.Get(m_kBtnClose).onClick += this.OnCloseThisPanel;
        UIEventListener.Get(m_kBtnBuyBingLi).onClick += this.OnBuyBingli;
        UIEventListener.Get(m_kBtnBuyGift).onClick += this.OnBuyGift;
        // Keeps the shown price in step with the player's purchase count; OnDestroy removes this
        // listener.
        MessageHelper.AddListener(MessageName.MN_CC_UpdateSelfInfo, this.RefreshMoneyStall);
        Debug.Log("Start active = " + this.gameObject.activeSelf);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_UpdateSelfInfo, this.RefreshMoneyStall);
    }

    /// <summary>
    /// 暴露接口-显示面板
    /// </summary>
    public void ShowPayPanel()
    {
        // Prices are recomputed before activation, so the panel opens with the price for the
        // current purchase count.
        RefreshMoneyStall();        //设置购买资源消耗的元宝
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 计算购买资源需要花费的元宝
    /// </summary>
    private void RefreshMoneyStall()
    {
        // The price is looked up by the number of gift purchases made so far.
        int iTimes = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().buyResCnt;      //已经购买的次数
        m_MoneyStall = Singleton<SYSCupCountrySystem>.Instance().getBuyResCost(iTimes);        //当前次购买需要的元宝

        // The cast truncates toward zero: cost 150 with ratio 0.75 gives 112.5, shown and charged
        // as 112.
        m_MoneyStallShanZei = (int)(m_MoneyStall * Singleton<SYSCupCountrySystem>.Instance().GetCupCountryConf().nSZBuyResCostRatdouble);
        if (Singleton<SYSCupCountrySystem>.Instance().IsJoinShanzeiTeam() || Singleton<SYSCupCountrySystem>.Instance().IsShanZeiFaction())
        {//加入杉贼队伍或活动势力是杉贼的玩家才能看到此购买杉贼的优惠折扣率
            m_kLabTitleR.text = ConstString.UI_CupCountry_Text16;
            // Full price on the first line and discounted price on the second, with m_kTexLine
            // shown alongside them.
            m_kBuyGiftNeedMoney.text = string.Empty + m_MoneyStall + "\n" + m_MoneyStallShanZei;       //设置要花的元宝
            m_kTexLine.gameObject.SetActive(true);
            // The ratio is shown times ten, e.g. 0.8 appears as 8 in the description.
            m_kLabShanZeiDesc.text = string.Format(ConstString.UI_CupCountry_Text17, Singleton<SYSCupCountrySystem>.Instance().GetCupCountryConf().nSZBuyResCostRatdouble*10);
        }
        else
        {
            // Other players see only the full price, with the line hidden and the description
            // cleared.
            m_kLabTitleR.text = ConstString.UI_CupCountryNotice12;
            m_kBuyGiftNeedMoney.text = string.Empty + m_MoneyStall;       //设置要花的元宝
            m_kTexLine.gameObject.SetActive(false);
            m_kLabShanZeiDesc.text = string.Empty;
        }
        Debug.Log("Refresh Method active = " + this.gameObject.activeSelf);
    }

    //关闭面板
    void OnCloseThisPanel(GameObject go)
    {
        this.gameObject.SetActive(false);
    }


    //购买兵力（立场）
    void OnBuyBingli(GameObject go)
    {
        // Stops silently when self info has not arrived yet.
        if (Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo() == null) return;
        // If the player's team exists and its goTime is earlier than the server time, a message is
        // shown and no purchase is offered.
        if (Singleton<SYSCupCountrySystem>.Instance().findSelfTeam() != null && Singleton<SYSCupCountrySystem>.Instance().findSelfTeam().goTime < Singleton<UT_TimeSystem>.Instance().GetServerTime())
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_InMoveTeamLimit);
            return;
        }
        // The cap comes from the player's own data; at or above it the purchase is refused before
        // any confirm box opens.
        int bingMax = Singleton<SYSCupCountrySystem>.Instance().GetMaxBingliByZhanli(Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo());
        if (Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().bingli >= bingMax)
        {//兵力已满
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_BuyBingliFullMessage);
            return;
        }
        // Confirm leads to _reqBuyBingli; cancel only closes the ask box and leaves this panel
        // open.
        GameObject go2 = Singleton<UIManager>.Instance().ShowConfirmAskUI(StringHelper.SafeStringFormat(ConstString.UI_CupCountry_BuyBingliAlert, Singleton<SYSCupCountrySystem>.Instance().getBuyBlCostLC()));
        go2.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this._reqBuyBingli;
        go2.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
    }

    private void _reqBuyBingli()
    {
        CCPlayer myself = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        if (myself == null) return;
        // Self info and resource[2] are read again at confirm time; the request is sent only when
        // resource[2] covers getBuyBlCostLC.
        if (myself.resource[2] >= Singleton<SYSCupCountrySystem>.Instance().getBuyBlCostLC())
        {
            Singleton<SYSCupCountrySystem>.Instance().ReqBuyBingli();
            System.Random rd = new System.Random();
            // Next(1, 4) returns 1, 2 or 3, choosing one of three voice clips ending in 01 to 03.
            int iValue = rd.Next(1, 4);
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "CupCountry/voice/pay/cc_getBingli0" + iValue, false);
            // The panel closes right after sending; the server result is not awaited here.
            this.gameObject.SetActive(false);
        }
        else
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_LCNotEnough);
        }
    }

    //购买礼包
    void OnBuyGift(GameObject go)
    {
        // Uses the same test as RefreshMoneyStall, so the price checked and shown in the box
        // matches the one on the panel.
        if (Singleton<SYSCupCountrySystem>.Instance().IsJoinShanzeiTeam() || Singleton<SYSCupCountrySystem>.Instance().IsShanZeiFaction())
        {
            // Compares against the price cached by the last RefreshMoneyStall, not a fresh lookup.
            if (m_MoneyStallShanZei > SYSInfoSystem.Instance().GetMoney())
            {//元宝不足
                Singleton<UIManager>.Instance().ShowMessageUI(ConstString.MoneyNotEnough);
                return;
            }
            GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(StringHelper.SafeStringFormat(ConstString.UI_CupCountry_BuyResGift, m_MoneyStallShanZei));
            go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this._reqBuyBuyGift;
            go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
        }
        else
        {
            if (m_MoneyStall > SYSInfoSystem.Instance().GetMoney())
            {//元宝不足
                Singleton<UIManager>.Instance().ShowMessageUI(ConstString.MoneyNotEnough);
                return;
            }
            GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(StringHelper.SafeStringFormat(ConstString.UI_CupCountry_BuyResGift, m_MoneyStall));
            go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this._reqBuyBuyGift;
            go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
        }
    }

    private void _reqBuyBuyGift()
    {
        // Unlike _reqBuyBingli this leaves the panel open; its price changes when
        // MN_CC_UpdateSelfInfo triggers RefreshMoneyStall.
        Singleton<SYSCupCountrySystem>.Instance().ReqBuyResource();
    }


    /// <summary>
    /// Shared cancel handler for both confirm boxes.
    /// </summary>
    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
