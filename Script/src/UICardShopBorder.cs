/*
 * Drives the siege-token card draw panel. Two lazily created buttons request one or ten draws. A
 * broadcast award message then starts a background tween and, after a delay, opens the award
 * screen with a timed effect. A lock field blocks new requests from the moment a draw is sent
 * until the send fails or the award screen's again or close callback runs ResetPanel.
 * m_kcurrentTimes carries the requested count from the click to the award screen, where it picks
 * the single or ten layout and effect length and is reused for a repeat draw.
 */
using System;
using UnityEngine;

//纹章卡池
class UICardShopBorder : UIScriptBase
{
    /// <summary>
    /// Seconds between the award message and OpenAwardUI.
    /// </summary>
    public float m_kShowAwardTime = 0.8f;
    public float m_kShowOnceEffectTime = 0.6f;
    /// <summary>
    /// Effect lifetime for a ten draw; a single draw uses the 0.6 s value above.
    /// </summary>
    public float m_kShowTenEffectTime = 3f;

    public   GameObject m_kEffect;
    public   GameObject m_kCardShopObj;//用于提示购买的
    public   GameObject m_kObjBorderParent;
    public   TweenScale m_kBGScale;
    public   TweenPosition m_kBGPosition;
    UICommonButton m_kBorderBtnBuyOne;
    UICommonButton m_kBorderBtnBuyTen;
    int m_kcurrentTimes = 0;//记录当前点击了多少次抽卡
    bool   isOnce = false;

    /// <summary>
    /// Set when a draw is requested, cleared on send failure or by ResetPanel.
    /// </summary>
    bool m_kLock = false;

    void Start()
    {
        Init();
        RefreshBorder();
    }

    void Init()
    {       
        // Tweens stay disabled until PlayAnimator enables them, so the background is still when
        // the panel opens.
        m_kBGScale.enabled = false;
        m_kBGPosition.enabled = false;

        //抽卡后，显示奖励，保存到抽卡系统
        MessageHelper.AddListener(MessageName.MN_BorderShopAward, OnBorderBuyHandle);       
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_BorderShopAward, OnBorderBuyHandle);
    }

    void RefreshBorder()
    {
        // Each button is fetched and placed once; later calls only re-apply its label, callback
        // and cost.
        if (null == m_kBorderBtnBuyOne)
        {
            m_kBorderBtnBuyOne = Singleton<UIManager>.Instance().GetCommonButton(m_kObjBorderParent);
            m_kBorderBtnBuyOne.transform.localPosition = new Vector3(-93, -155, -3);
        }
        m_kBorderBtnBuyOne.SetStaticData(EButtonBgType.EBBT_NormalYellow,OnBorderBtnBuyOne, ConstString.UI_CardShop_LotteryOnce, "",ConstString.UI_CardShop_LotteryOnceNotice);
        int cost1 = Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_Border);
        m_kBorderBtnBuyOne.SetButtonState(cost1, ERewardType.RG_REBEL_FATE_RESOUCE, (int)ERebelResource.RESOURCE_SIEGE_TOKEN);

        if (null == m_kBorderBtnBuyTen)
        {
            m_kBorderBtnBuyTen = Singleton<UIManager>.Instance().GetCommonButton(m_kObjBorderParent);
            m_kBorderBtnBuyTen.transform.localPosition = new Vector3(164, -155, -3);
        }

        m_kBorderBtnBuyTen.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnBorderBtnBuyTen, ConstString.UI_CardShop_Notice10,"" ,ConstString.UI_CardShop_LotteryTenNotice);
        // The ten-draw price is ten times the single price, e.g. 20 tokens per draw shows 200.
        int cost2 = Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_Border) * 10;
        m_kBorderBtnBuyTen.SetButtonState(cost2, ERewardType.RG_REBEL_FATE_RESOUCE, (int)ERebelResource.RESOURCE_SIEGE_TOKEN);
    }

    void OnBorderBtnBuyOne()
    {
        OnBorderBtnBuy(1);
    }

    void OnBorderBtnBuyTen()
    {
        OnBorderBtnBuy(10);
    }

    //多少次
    void OnBorderBtnBuy(int times)
    {
        // Repeated clicks are ignored while a request is in progress.
        if (m_kLock) return;
        m_kLock = true;

        m_kcurrentTimes = times;
        bool result = Singleton<SYSShopSystem>.Instance().SendLotteryBorder(times);
        // On a false result the lock is released at once and the player is asked whether to open
        // the purchase screen for the token; on success the lock stays set until ResetPanel.
        if (!result)
        {
            string itemName = SYSInfoSystem.Instance().SetColor(SYSInfoSystem.Instance().GetResourceName(ERewardType.RG_REBEL_FATE_RESOUCE, (int)ERebelResource.RESOURCE_SIEGE_TOKEN, 0, 0), ETextColor.ETC_Red);

            Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop02, itemName), OnShowBuyGoodsUI, null);
            m_kLock = false;
        }

    }

    void OnShowBuyGoodsUI()
    {
        Singleton<UIManager>.Instance().ShowBuyGoodsUI(m_kCardShopObj, ERewardType.RG_REBEL_FATE_RESOUCE, (int)ERebelResource.RESOURCE_SIEGE_TOKEN);
    }

    void OnBorderBuyHandle()
    {
        // Only exactly one draw counts as single; ten selects the ten layout and the longer
        // effect.
        isOnce = m_kcurrentTimes == 1;
        // PlayAnimator(false) plays both tweens forward; the close callback later reverses them.
        PlayAnimator(false);//播放背景动画
        Invoke("OpenAwardUI", m_kShowAwardTime);      
    }

    void OpenAwardUI()
    {
        Invoke("ResetEfffect", isOnce?m_kShowOnceEffectTime:m_kShowTenEffectTime); 
                             
        m_kEffect.gameObject.SetActive(true);
        // Convert.ToInt32(isOnce) passes 1 for a single draw and 0 for ten.
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_LotteryBorder, false, Convert.ToInt32(isOnce), 0, null, null);
		UILotteryBorder borderScript = go.GetComponent<UILotteryBorder>();

        if (borderScript != null)
        {
            //再来一次的回掉
            borderScript.SetAgainCallBack = () =>
            {
                ResetPanel();
                // ResetPanel must clear the lock first, or the repeat request would return at the
                // lock check.
                OnBorderBtnBuy(m_kcurrentTimes);
            };
            //关闭回调
            borderScript.SetCloseCallBack = () =>
            {
                ResetPanel();
                PlayAnimator(true);
            };
        }
    }

    void ResetEfffect()
    {
        m_kEffect.gameObject.SetActive(false);
    }

    void ResetPanel()
    {
        m_kLock = false;       
        m_kEffect.gameObject.SetActive(false);
    }

    //播放背景动画
    private void PlayAnimator(bool isOrder)
    {
        m_kBGScale.enabled = true;
        m_kBGPosition.enabled = true;
        m_kBGScale.Play(!isOrder);
        m_kBGPosition.Play(!isOrder);       
    }


	/// <summary>
	/// Re-applies button data and prices every frame, so the shown costs follow the current lottery
	/// cost.
	/// </summary>
	void Update () {
		RefreshBorder();
	}

}
