/*
 * Runs the card-flip lottery screen: it builds a base prefab and a UILotteryShow card item under
 * m_kPanelMain, then sets title, coin display and buttons by the lottery type from SYSLotteryCard.
 * Clicking a card calls OnLotteryCard to send the request; the two response handlers hand the real
 * card and lieCards to the card item, whose finish callback Active restores the buttons and may
 * close the screen. Update polls the assets dirty flag to refresh the god-value bar and coins, and
 * keeps the cloned flaunt button in step with the again button, whose path downloads an image and
 * fills a UIKakaoFlaunt panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 文件名：UILotteryCard.cs
/// 简  述：翻牌抽奖脚本
/// </summary>
public class UILotteryCard : MonoBehaviour
{
    public GameObject m_kBtnLotteryAgain; // 再来一次按钮
    public GameObject m_kBtnChangeMode;   // 更换按钮
    public GameObject m_kBtnOk;				// OK按钮
    public GameObject m_kFXLuckyPoint;    // 特效，改变lucky点
    public GameObject m_kLabelTopLottery; // 进度条根节点
    public GameObject m_kLabelPromptSelect; // 选择卡牌提示
    public GameObject m_kLabelTopLotteryText;
    public GameObject m_kPanelMain;           // 主面板
    public UILabel m_kLabelGodValue1;			// 1号暴牌
    public UILabel m_kLabelGodValue2;			// 2号
    public UITexture m_kTexCoin;                //显示金币的texture
    public GameObject m_kShowCoin;              //判断显示几个金币
    public UILabel m_kCoinNum;                  //金币数值文本
    public GameObject m_kBtnBuy;                //快速购买按钮

    /// <summary>
    /// Last seen DTI_Base_Assets dirty flag; reset to 0 in Start, so the first Update refreshes
    /// unless the player's flag is also 0.
    /// </summary>
    int m_assetsDirtyFlag;
    /// <summary>
    /// Lottery type code; Start, OnShowCoin, Active and OnLotteryCard branch on it, and type 1500
    /// uses the OK button in place of the again and change buttons.
    /// </summary>
    int m_nLotType;
    UILotteryShow m_kUILotteryCardItem;
    public GameObject m_kFx;

    /// <summary>
    /// Error text from the last FireSendLotteryRequest, null after a successful send; the again
    /// click refuses to turn cards back while it is set.
    /// </summary>
    string m_sErrLottery;		  // 错误信息

    /// <summary>
    /// Lucky count from the last sheet response; a value above 0 shows m_kFXLuckyPoint when the
    /// buttons come back.
    /// </summary>
    int m_LuckyPoint = 0;


    /// <summary>
    /// Real card from the last response, needed by the flaunt path; cleared when cards are turned
    /// back or the screen is left.
    /// </summary>
    private Card m_kKakaoCard;
    private GameObject m_kBtnKakaoFlaunt;
    private UIKakaoFlaunt m_kKakaoFlaunt;

    UITitle m_kTitle;              //标题
    /// <summary>
    /// Closes the screen and increments the card shop refresh dirty flag.
    /// </summary>
    private void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_LOTTERY_CARD);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_CardShopRefreshFlag);
        
    }
    // Use this for initialization
    void Start()
    {
		
        if (CSVUtility.IsKakao())
        {
            // Clones the again button as a sibling and relabels every child that has a UILabel,
            // removing its LabelLocalizeMgr.
            m_kBtnKakaoFlaunt = NGUITools.AddChild(m_kBtnLotteryAgain.transform.parent.gameObject, m_kBtnLotteryAgain);

            for (int i = 0; i < m_kBtnKakaoFlaunt.transform.childCount; i++)
            {
                Transform kTrans = m_kBtnKakaoFlaunt.transform.GetChild(i);
                if (kTrans.GetComponent<UILabel>() != null)
                {
                    kTrans.GetComponent<UILabel>().text = ConstString.UI_KAKAOFLAUNT_BUTTON;
                    UnityEngine.Object.Destroy(kTrans.GetComponent<LabelLocalizeMgr>());
                }
            }

            Vector3 oldPos = m_kBtnLotteryAgain.transform.localPosition;
            // The clone sits 200 units to the right of the again button.
            oldPos.x += 200;
            m_kBtnKakaoFlaunt.transform.localPosition = oldPos;

            UIEventListener.Get(m_kBtnKakaoFlaunt).onClick += OnKakaoFlaunt;
        }

        m_nLotType = Singleton<SYSLotteryCard>.Instance().GetLotType();
        m_assetsDirtyFlag = 0;
        // UI创建
        GameObject uiObject = ResourceMgr.LoadUIResources("UI/UI_LOTTERY_BASE_Prefab");
        UIManager.AddChild(m_kPanelMain, uiObject);
        // 卡牌创建
        InitCard();
        //创建标题
        m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kPanelMain, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        // E.g. type 2 shows silver coins, 4 to 7 gold coins, 1 and 3 god value; type 1500 wires
        // the OK button to close and hides the top bar and again button.
        switch (m_nLotType)
        {
            case 1: m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_GodValue, ERewardType.RT_None); break;
            case 2: m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_SilverCoin, ERewardType.RT_CardSoul); break;
            case 4:
            case 5:
            case 6:
            case 7:
                m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_GoldCoin, ERewardType.RT_CardSoul); break;
            case 3: m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_GodValue, ERewardType.RT_None); break;
            case 1500: 
                UIEventListener.Get(m_kBtnOk).onClick += OnLotteryClose;
                m_kLabelTopLottery.SetActive(false);
				m_kBtnLotteryAgain.SetActive(false); 
				m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul); 
				break;
            case 1600:
                // Assigning with = replaces earlier handlers; the line after this switch sets the
                // same handler for every type anyway.
                UIEventListener.Get(m_kBtnLotteryAgain).onClick = OnCardLotteryAgainClick;
                m_kLabelTopLottery.SetActive(false);
				m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
                break;
            case 200: m_kLabelTopLottery.SetActive(false);
				m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_GodTicket, ERewardType.RT_None); 
				break;
            default: 
				m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul); 
				break;
        }
        // Plain assignment leaves this as the again button's only click handler for every type.
        UIEventListener.Get(m_kBtnLotteryAgain).onClick = OnCardLotteryAgainClick;
        UIEventListener.Get(m_kBtnChangeMode).onClick += OnLotteryCardChange;
        UIEventListener.Get(m_kBtnBuy).onClick += OnShowShopUI;
        //////////////////////////////////////////////////////////////////////////
        // 通讯用
        MessageHelper.AddListener<Card, System.Collections.Generic.List<Card>>(MessageName.MN_LotteryCardRsp, OnLotteryCardFinish);
        // Both listeners are removed in OnDestroy with the same type arguments.
        MessageHelper.AddListener<Card, System.Collections.Generic.List<Card>, int>(MessageName.MN_LotterySheetRsp, OnLotterySheetCardFinish);
        OnShowCoin(m_nLotType);
        gameObject.AddComponent <UT_CaptureCamera>();
    }

    /// <summary>
    /// 显示商店界面
    /// </summary>
    /// <param name="go"></param>
    private void OnShowShopUI(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 0, 0);    
    }

    /// <summary>
    /// 根据类型显示不同的金币数图片和数值
    /// </summary>
    /// <param name="type"></param>
    private void OnShowCoin(int type)
    {
        // Buy button is hidden only for coin types when IsOpened(1000, false) is false; nothing
        // here shows it again.
        bool bOpen = SYSInfoSystem.Instance().IsOpened(1000,false);      
        // Every branch hides m_kShowCoin; type 2 loads the silver icon and count, types 4 to 7 the
        // gold ones, others change nothing else.
        if (type == 2)
        {
            m_kShowCoin.SetActive(false);            
            RenderUtility.LoadUITexture(m_kTexCoin,"Common/ResouceIcon/Small/icon_small_coin_silver_Tex",RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
            m_kCoinNum.text = SYSInfoSystem.Instance().GetSilverCoin().ToString();
            if(false == bOpen)
            m_kBtnBuy.SetActive(false);
        }
        else if (type == 4 || type == 5 || type == 6 || type == 7)
        {
            m_kShowCoin.SetActive(false);     
            RenderUtility.LoadUITexture(m_kTexCoin, "Common/ResouceIcon/Small/icon_small_coin_gold_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kCoinNum.text = SYSInfoSystem.Instance().GetGoldCoin().ToString();
            if(false == bOpen)
            m_kBtnBuy.SetActive(false);
        }
        else
        {
            m_kShowCoin.SetActive(false);  
        }
    }
    void OnDestroy()
    {
        MessageHelper.RemoveListener<Card, System.Collections.Generic.List<Card>>(MessageName.MN_LotteryCardRsp, OnLotteryCardFinish);
        MessageHelper.RemoveListener<Card, System.Collections.Generic.List<Card>, int>(MessageName.MN_LotterySheetRsp, OnLotterySheetCardFinish);
        
        // Destroys the flaunt panel and the cloned button, which Start and OnSelectOK created
        // outside the prefab.
        if (m_kKakaoFlaunt != null)
        {
            DestroyObject(m_kKakaoFlaunt.gameObject);
            m_kKakaoFlaunt = null;
        }

        if (m_kBtnKakaoFlaunt != null)
        {
            DestroyObject(m_kBtnKakaoFlaunt.gameObject);
            m_kBtnKakaoFlaunt = null;
        }
    }
    void InitCard()
    {
        // If the factory returns null the card UI has no click or finish callbacks, and the
        // response handlers skip showing cards.
        m_kUILotteryCardItem = UICardFactory.GetUILotteryCardItem(false);
        if (m_kUILotteryCardItem == null)
        {            
            return;
        }
        m_kUILotteryCardItem.AddToPanel(m_kPanelMain);
        // The card item calls OnLotteryCard on a card click and Active once its show finishes.
        m_kUILotteryCardItem.SetClicker(OnLotteryCard);
        m_kUILotteryCardItem.SetFinishDealer(Active);
    }

    // Update is called once per frame
    void Update()
    {
        // Polls the dirty flag each frame and refreshes only when it changed.
        if (PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets) != m_assetsDirtyFlag)
        {
            m_assetsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
            refreshUI();
        }

        if (m_kBtnKakaoFlaunt != null)
        {
            // Rechecked only when the clone's visibility differs from the again button and a card
            // is known; shown if the again button is visible and the card's CSV item has nUncommon
            // at most 1 and nQuality above 3.
            if (m_kBtnKakaoFlaunt.activeSelf != m_kBtnLotteryAgain.activeSelf
                && m_kKakaoCard != null)
            {
                CSVCard.Item item = CSVCard.Instance().GetItem(m_kKakaoCard.GetCsvId());
                m_kBtnKakaoFlaunt.SetActive(m_kBtnLotteryAgain.activeSelf && item != null && item.nUncommon <= 1 && item.nQuality > 3);
            }
        }
    }
    void refreshUI()
    {
        // E.g. value 257 gives 2 in the first label, "57/100 " in the second, fillAmount 0.57 and
        // an effect x scale of 68.4.
        int goldValue = SYSInfoSystem.Instance().GetGodLotteryValue();
        // Bar and labels update only when a UISlider exists under the top bar; the coin display
        // updates regardless.
        UISlider kGodValue = m_kLabelTopLottery.GetComponentInChildren<UISlider>();
        if (kGodValue != null)
        {
            m_kLabelGodValue1.text = string.Format(ConstString.CardLotteryGodValue, goldValue/100);
            m_kLabelGodValue2.text = goldValue %100+ "/100 ";
            UIFilledSprite Bar = kGodValue.GetComponentInChildren<UIFilledSprite>();
            if (Bar != null)
            {
                Bar.fillAmount = (goldValue % 100) / 100f;
                m_kFx.transform.localScale = new Vector3(120f * Bar.fillAmount, m_kFx.transform.localScale.y, m_kFx.transform.localScale.z);
            }
        }
        OnShowCoin(m_nLotType);
    }
    void Active()
    {
        // Called by the card item when its show ends: restores the buttons for this type and hides
        // the select prompt.
        if (m_nLotType == 1500)
        {
            m_kBtnOk.SetActive(true);
        }
        else
        {
            m_kBtnChangeMode.SetActive(true);
            m_kBtnLotteryAgain.SetActive(true);
        }
        m_kFXLuckyPoint.SetActive(m_LuckyPoint > 0);
        m_kLabelPromptSelect.SetActive(false);

        // Type 1 closes when no free draws remain; type 3 closes when god value divided by
        // nResCount is below 1, e.g. 150 and 200 give 0, and returns without closing if the CSV
        // item is missing.
        if (m_nLotType == 1 && SYSInfoSystem.Instance().GetFreeLotteryCount() < 1)
            this.OnTitleReturn();
        else if (m_nLotType == 3)
        {
            CSVLotteryType.Item item = CSVLotteryType.Instance().GetItem(m_nLotType);
            if (item == null)
                return;
            if (SYSInfoSystem.Instance().GetGodLotteryValue() / item.nResCount < 1)
                this.OnTitleReturn();
        }        
    }

    /// <summary>
    /// 抽卡更换英雄抽
    /// </summary>
    /// <param name="lotteryBtn"></param>
    void OnLotteryCardChange(GameObject lotteryBtn)
    {
        // Leaves for the normal card shop, drops the card references and flags the shop for
        // refresh.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_LOTTERY_CARD);
        Singleton<UIManager>.Instance().ShowCardShopUI(ECardShopType.EST_NormalCard);
        m_kKakaoCard = null;
        m_kKakaoFlaunt = null;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_CardShopRefreshFlag);
    }

	/// <summary>
	/// 关闭抽卡界面
	/// </summary>
	/// <param name="lotteryBtn">Lottery button.</param>
	void OnLotteryClose(GameObject lotteryBtn)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_LOTTERY_CARD);
		m_kKakaoCard = null;
		m_kKakaoFlaunt = null;
	}

    /// <summary>
    /// 再抽一次点击回调
    /// </summary>
    /// <param name="btn"></param>
    void OnCardLotteryAgainClick(GameObject btn)
    {
        // After a failed request the error is shown again and the buttons stay; otherwise the
        // cards turn back and the select prompt replaces the buttons.
        if (m_sErrLottery == null)
        {
            m_kUILotteryCardItem.TurnBackCards();
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(m_sErrLottery);
            return;
        }
        m_kBtnLotteryAgain.SetActive(false);
        m_kBtnChangeMode.SetActive(false);
        m_kLabelPromptSelect.SetActive(true);

        m_kKakaoCard = null;
        m_kKakaoFlaunt = null;
    }

    private void OnKakaoFlaunt(GameObject go)
    {
        if (m_kKakaoCard == null)
            return;

        // On a carrier data network the player is asked first; any other reachability goes
        // straight on.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_KAKAO_FLAUNT_QUERY, OnSelectOK, OnCancel);
        }
        else
        {
            OnSelectOK();
        }
    }

    private void OnSelectOK()
    {
        // An existing panel is just shown again with no new download; only the first call loads
        // the prefab and starts the coroutine.
        if (m_kKakaoFlaunt == null)
        {
            GameObject kObj = ResourceMgr.LoadUIResources("UI/UI_KAKAOFlaunt_Prefab");
            m_kKakaoFlaunt = kObj.GetComponent<UIKakaoFlaunt>();
        }
        else
        {
            m_kKakaoFlaunt.gameObject.SetActive(true);
            return;
        }

        StartCoroutine(_flauntCard(m_kKakaoCard.GetCsvId()));
    }

    /// <summary>
    /// Declining the confirmation does nothing.
    /// </summary>
    private void OnCancel()
    {
    }

    private IEnumerator _flauntCard(int csvid)
    {
        float fStart = Time.time;
        WWW Downloader = new WWW(ConstString.UI_KAKAOFLAUNT_URL + csvid + ".png");

        // Yielding the WWW waits for the download; the isDone loop waits further per frame if
        // needed.
        yield return Downloader;
        while (!Downloader.isDone)
        {
            yield return null;
        }

        // On a download error the coroutine ends without filling or showing the panel.
        if (Downloader.error != null && Downloader.error.Length > 0)
            yield break;

        CSVCard.Item rItem = CSVCard.Instance().GetItem(csvid);

        if (rItem != null)
        {
            // Template key is chosen by the SDK channel type; both fill with the card name and
            // downloaded bytes.
            if (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Kakao_Kakao)
            {
                m_kKakaoFlaunt.Fill("hero", rItem.strName, "KAKAO_TEMPLATE_ID_1", Downloader.bytes);
            }
            else
            {
                m_kKakaoFlaunt.Fill("hero", rItem.strName, "KAKAO_TEMPLATE_ID_2", Downloader.bytes);
            }
            m_kKakaoFlaunt.gameObject.SetActive(true);

            Debug.Log("flaunt success." + csvid);
        }
    }

    /// <summary>
    /// 抽卡按钮回调
    /// </summary>
    /// <param name="lotteryBtn"></param>
    /// <returns></returns>
    bool OnLotteryCard(GameObject lotteryBtn)
    {
        // Null means the request went out; an error string makes this restore the buttons like
        // Active and return false to the card item.
        m_sErrLottery = MessageDispatcher.Instance().FireSendLotteryRequest();
        if (m_sErrLottery != null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(m_sErrLottery);
            if (m_nLotType == 1500)
            {
                m_kBtnOk.SetActive(true);
            }
            else
            {
                m_kBtnChangeMode.SetActive(true);
                m_kBtnLotteryAgain.SetActive(true);
            }
            m_kFXLuckyPoint.SetActive(m_LuckyPoint > 0);
            m_kLabelPromptSelect.SetActive(false);
            return false;
        }
        return true;
    }


    /// <summary>
    /// 抽卡消息回调
    /// </summary>
    public void OnLotteryCardFinish(Card realCard, System.Collections.Generic.List<Card> lieCards)
    {
        if (m_kUILotteryCardItem != null)
        {
            // The last argument tells the card item whether the real card is already collected;
            // the card is kept for flaunting.
            m_kUILotteryCardItem.LotteryCardsShow(realCard, lieCards, true, Singleton<SYSCardSystem>.Instance().Collected(realCard.GetCsvId()));
            m_kKakaoCard = realCard;
        }
    }

    /// <summary>
    /// 翻牌回调
    /// </summary>
    public void OnLotterySheetCardFinish(Card realCard, System.Collections.Generic.List<Card> lieCards, int lucky_count)
    {
        if (m_kUILotteryCardItem != null)
        {
            m_kUILotteryCardItem.LotteryCardsShow(realCard, lieCards, true, Singleton<SYSCardSystem>.Instance().Collected(realCard.GetCsvId()));
            m_kKakaoCard = realCard;
        }

        // Stored after the show starts, so the next Active uses it to toggle the lucky effect.
        m_LuckyPoint = lucky_count;
    }

	
}
