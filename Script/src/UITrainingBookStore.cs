/*
 * Runs the full-screen training book store: it shows five book slots, refresh and buy-all prices
 * and the player's money and book tickets, and sends refresh and buy-all requests to the market
 * system. Awake mutes city ambience and the scene BGM and starts the store BGM, and Start asks the
 * market system for this store's data. Update polls two dirty counters in PlayerData; a change in
 * the market counter leads to RefreshUI, which recomputes prices and feeds each slot item, and a
 * change in assets leads to RefreshAssets. The button handlers set m_iOperationIndex before the
 * server replies, so the next RefreshUI knows whether to play refresh animations. Closing restores
 * the sounds that Awake silenced.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITrainingBookStore : UIScriptBase
{
    /// <summary>
    /// Number of book slots; every loop over m_kBookStoreItem, the lock mask bits and the shuffle
    /// list assumes exactly this many.
    /// </summary>
    public const int m_iBookCount = 5;

    public GameObject m_kAnchor;
    public GameObject m_kBookStorePanel;
    public GameObject m_kBtnRefresh;            //刷新按钮
    public GameObject m_kBtnBuy;                //购买按钮
    public GameObject m_kBtnHelp;               //帮助按钮
    public GameObject m_kBtnClose;              //关闭按钮
    public GameObject m_kRefreshPrice;          //刷新价格

    public UILabel m_kLabTitle;                 //书册店标题
    public UILabel m_kLabMoney;                 //银两
    public UILabel m_kLabPendant;               //书册券
    public UILabel m_kLabRefreshTimes;          //可用刷新次数
    public GameObject m_kLabRefreshPrice;       //付费刷新价格
    public UITexture m_kTextureBuyPrice;        //购买按钮货币类型
    public GameObject m_kLabBuyDiscount;        //全套购买折扣

    /// <summary>
    /// Two digit sprites for the per-book lock cost, filled by RefreshAssets from the first two
    /// characters of m_iLockCost.
    /// </summary>
    public UISprite[] m_kRefreshCost;           //锁定书册所需银两数量
    /// <summary>
    /// Digit sprites for the paid refresh price; SetRefreshPriceSprite pads the number to this
    /// array's length.
    /// </summary>
    public UISprite[] m_kSpriteRefreshNum;      //付费刷新需要银两数量
    /// <summary>
    /// Three digit sprites for the buy-all price; when tickets are held only the middle one is
    /// shown.
    /// </summary>
    public UISprite[] m_kSpriteBuyNum;          //全价购买综合金额
    public UISprite[] m_kSpriteBuyDiscount;     //折扣金额
    public GameObject m_kBuyDiscountNum;

    /// <summary>
    /// One item per slot, indexed 0 to 4 in the same order as the server's items list and the lock
    /// mask bits.
    /// </summary>
    public UITrainingBookStoreItem[] m_kBookStoreItem = new UITrainingBookStoreItem[m_iBookCount];

    public int m_iTotalBookCount = 0;           //书册店图书总数
    private int m_iBaseRefreshMoney = 0;        //基础刷新金额
    private int m_iTotalRefreshMoney = 0;       //总的刷新金额
    private int m_iLockCost = 0;                //锁定费用
    private int m_iBaseBuyMoney = 0;            //全价购买金额
    private int m_iTotalBuyMoney = 0;           //总共购买金额
    private int m_iPreBuyMoney = 0;             //当前全价购买的价格
    private int m_iRefreshTimes = 0;            //刷新次数
    private int m_iBuyTimes = 0;                //购买次数
    private int m_iYupaiNum = 0;                //书册券数量
    /// <summary>
    /// Snapshots of the dirty counters taken when the component is created; Update compares against
    /// them, so only data changes after that point trigger RefreshUI or RefreshAssets.
    /// </summary>
    private int m_iBookRefreshFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SMarket);
    private int m_iAssetsFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
    private int m_iFreeRefreshCount = 0;        //免费刷新次数

    /// <summary>
    /// Set by RefreshUI; when true OnBtnRefreshClick skips the money check and confirmation.
    /// </summary>
    private bool m_bHasFreeRefresh = false;     //是否有免费刷新次数

    /// <summary>
    /// Start delays for the refresh effect, handed out in shuffled order to unlocked slots only, so
    /// at most five distinct delays are needed.
    /// </summary>
    private float[] m_fTimeInterval = { 0f, 0.2f, 0.4f, 0.6f, 0.8f };

    /// <summary>
    /// Passed to every slot's SetData; set to 1 by OnBtnRefreshClick, to 2 by a server trigger type
    /// of 2 or by SetOperationIndex.
    /// </summary>
    private int m_iOperationIndex = 0;          //0:初始    1：刷新    2：购买       

    //BGM的播放
    public const int m_iBGMTimes = 3;
    /// <summary>
    /// Seconds of silence inserted by Update after the store BGM has looped m_iBGMTimes times.
    /// </summary>
    public const float m_iBGMInterval = 210f;
    private int m_iBGMPlayCount = 0;
    private bool m_bIsBGMAudioPlaying = false;

    private bool m_bIsPreBGMPlaying = false;

    /// <summary>
    /// Playback position seen on the previous frame; a drop below it means the clip wrapped around
    /// and counts as one play.
    /// </summary>
    private float m_iBGMPlayTime = 0f;

    /// <summary>
    /// City ambience sources silenced in Awake and re-enabled in OnBtnCloseClick.
    /// </summary>
    List<CP_CityAudio> m_BirdAudio = new List<CP_CityAudio>();

    private AudioSource audioBGM;

    void Awake()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnBtnCloseClick;
        UIEventListener.Get(m_kBtnHelp).onClick += OnBtnHelpClick;
        UIEventListener.Get(m_kBtnRefresh).onClick += OnBtnRefreshClick;
        UIEventListener.Get(m_kBtnBuy).onClick += OnBtnBuyClick;
        // Guide 13 is shown at most until PlayerData marks it finished.
        if (!PlayerData.Instance().IsGuideFinish(13))
        {
            Game.Instance().GetGuide().Show(13, m_kAnchor);
        }
        m_iOperationIndex = 0;
        m_iTotalBookCount = CSVTrainingBookInfo.Instance().m_kItems.Count;

        // Only sources with a non-empty clip name are silenced and remembered, and the same test
        // is repeated when they are re-enabled.
        CP_CityAudio[] objects =(CP_CityAudio[]) Object.FindObjectsOfType(typeof(CP_CityAudio));
        foreach (CP_CityAudio item in objects)
        {
            if (item.m_strAudio != string.Empty)
            {
                item.OnDisable();
                m_BirdAudio.Add(item);
            }                
        }

        // Remembers whether the scene BGM was playing so OnBtnCloseClick resumes it only in that
        // case.
        m_bIsPreBGMPlaying = AudioPlayer.Instance().IsPlaying(AUDIO_TYPE.AT_SCENE_BGM);
        if (m_bIsPreBGMPlaying)
            AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
        audioBGM = AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_BGM, "UIAudio/Training/StoreBGM");
    }

    void Start()
    {
        //预请求书册店数据
        SetMarketID();
    }

    public void SetMarketID()
    {
        // m_nParam1 is the store's market CSV id; the reply arrives later through the DTI_SMarket
        // dirty counter, which Update turns into RefreshUI.
        Singleton<SYSSMarket>.Instance().QuerySMarket(m_nParam1);
    }

    void Update()
    {
        // Counts loops by watching audio time: when the time is lower than last frame, the clip
        // restarted. After three counted plays the clip is stopped and rescheduled 210 seconds
        // later, and the count starts over.
        if (audioBGM != null)
        {
            if (m_iBGMPlayCount >= m_iBGMTimes)
            {
                audioBGM.Stop();
                audioBGM.PlayDelayed(m_iBGMInterval);
                m_iBGMPlayCount = 0;
            }
            else
            {
                if (m_iBGMPlayTime > audioBGM.time)
                {
                    audioBGM.Play();
                    m_iBGMPlayCount++;
                }
                m_iBGMPlayTime = audioBGM.time;
            }
        }
        int iAssetsFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
        if (m_iAssetsFlag != iAssetsFlag)
        {
            m_iAssetsFlag = iAssetsFlag;
            RefreshAssets();
        }        

        int iBookRefreshFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SMarket);
        if (m_iBookRefreshFlag != iBookRefreshFlag)
        {
            // The market id is taken from the market system only when the screen was opened for
            // the current market (0); otherwise RefreshUI's id check keeps this store's own id.
            if (m_nParam1 == 0)
                m_nParam1 = Singleton<SYSSMarket>.Instance().GetSMarketID();
            m_iBookRefreshFlag = iBookRefreshFlag;
            RefreshUI();
        }
    }

    /// <summary>
    /// Kept across calls, so if GetSMarket returns null the last received market is reused.
    /// </summary>
    sanguoprotocol.SCSMarket kBookStore = null;   //商城信息
    void RefreshUI()
    {
        sanguoprotocol.SCSMarketInfo kInfo = Singleton<SYSSMarket>.Instance().GetSMarket();
        if (null != kInfo)
            kBookStore = kInfo.market;
        if (null == kBookStore)
            return;
        // Data for another market id is ignored, so this screen only shows its own store.
        if (kBookStore.iMarketCsvId != m_nParam1)
            return;

        CSVSMarket.Item item = CSVSMarket.Instance().GetItem(m_nParam1);
        if (null == item)
        {
            return;
        }
        // Trigger type 1 reports a failed buy; type 2 marks the update as a purchase so the slots
        // play the buy animation.
        if(kBookStore.iTriggerType == 1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TrainingBookBuyFailed);
        }
        else if(kBookStore.iTriggerType == 2)
        {
            m_iOperationIndex = 2;
        }
        m_kLabTitle.text = item.strName;                //标题
        m_iLockCost = item.nLockCost;                   //锁定费

        m_iBaseBuyMoney = item.nBuyAllCost;             //基础购买金额

        m_iRefreshTimes = kBookStore.iDayRefreshCount;  //刷新次数
        m_iBuyTimes = kBookStore.iDayBuyCount;          //购买次数

        m_iFreeRefreshCount = item.nFreeRefreshCount;   //免费刷新次数    

        // Free refreshes remain while the day's refresh count is below the table's free count; for
        // example 1 used of 3 free shows 2 remaining and a cost of 0.
        if (m_iRefreshTimes < m_iFreeRefreshCount)
        {   //若存在免费次数，金额设置为0
            m_bHasFreeRefresh = true;
            m_iTotalRefreshMoney = 0;   //总价格
            m_kLabRefreshPrice.SetActive(false);
            m_kRefreshPrice.SetActive(false);
            m_kLabRefreshTimes.text = ConstString.UI_TrainingBookStoreFreeRefresh + (m_iFreeRefreshCount - m_iRefreshTimes).ToString();
            m_kLabRefreshTimes.gameObject.SetActive(true);
        }
        else
        {   //不存显示付费信息：基础金额+锁定的图书个数*锁定单个图书价格
            m_bHasFreeRefresh = false;
            // The previous price is kept so a change can be animated; after a free phase it is 0,
            // so the first paid price counts up from 0.
            int iOldFreshMoney = m_iTotalRefreshMoney;
            // Paid refresh cost is the table's base price plus the lock cost for each locked slot;
            // for example base 20, lock cost 10 and mask bits 0 and 2 set gives 20 + 2 * 10 = 40.
            m_iTotalRefreshMoney = item.attPriceCount[0];
            int iLockedBookCnt = 0;
            for (int i = 0; i < m_iBookCount; i++)
            {
                if (BitOperator.GetBitFlag(kBookStore.iLockPositionMask, i))
                {
                    iLockedBookCnt++;
                }
            }
            m_iTotalRefreshMoney += m_iLockCost * iLockedBookCnt;
            m_kLabRefreshTimes.gameObject.SetActive(false);
            m_kLabRefreshPrice.SetActive(true);
            m_kRefreshPrice.SetActive(true);
            if (iOldFreshMoney != m_iTotalRefreshMoney)
            {
                StartCoroutine(SetRefreshPrice(iOldFreshMoney, m_iTotalRefreshMoney));
            }
        }

        //全套购买折扣
        Dictionary<int, CSVTrainingBookRefreshCost.Item> kItems = CSVTrainingBookRefreshCost.Instance().m_kItems;
        // The price before this recalculation is kept so OnBtnBuyClick can ask again when the
        // buy-all price has changed.
        m_iPreBuyMoney = m_iTotalBuyMoney;          //上一次购买金额
        // Tiers are read by keys 0 to Count-1, so the table must be keyed that way in ascending
        // nNum. The price comes from the first tier whose nNum exceeds today's buy count, or from
        // the last tier once the count reaches its nNum; for example tiers 1, 3, 5 and 2 buys pick
        // tier 1.
        int iMaxIndex = kItems.Count;
        if (m_iBuyTimes >= kItems[iMaxIndex - 1].nNum)
        {
            m_iTotalBuyMoney = kItems[iMaxIndex - 1].nParam1;
        }
        else
        {
            for (int i = 0; i < iMaxIndex; i++)
            {
                if (m_iBuyTimes < kItems[i].nNum)
                {
                    m_iTotalBuyMoney = kItems[i].nParam1;
                    break;
                }
            }
        }
        RefreshAssets();

        List<int> kTrypeList = new List<int>() { 0, 1, 2, 3, 4 };                                     //顺序的随机数列表
        Dictionary<int, float> kTimeIndexDict = new Dictionary<int, float>() 
        { { 0, 0 }, { 1, 0 }, { 2, 0 }, { 3, 0 }, { 4, 0 } };   //确定播放特效时间对应关系

        if (m_iOperationIndex == 1 || m_iOperationIndex == 2)
        {   //刷新或购买       
            // Five times, one of the first four list entries is moved to the front, giving a
            // random order of slot indices for the effect delays.
            for (int i = 0; i < m_iBookCount; i++)
            {
                int iRandCnt = UnityEngine.Random.Range(0, 4);
                int iRandType = kTrypeList[iRandCnt];
                kTrypeList.RemoveAt(iRandCnt);
                kTrypeList.Insert(0, iRandType);
            }
            int iOrderIndex = 0;
            // Walking the shuffled order, each unlocked slot takes the next delay from
            // m_fTimeInterval while locked slots start at 0; the lock state used is each item's
            // current one, from before SetData runs below.
            for (int i = 0; i < m_iBookCount; i++)
            {
                if (!m_kBookStoreItem[kTrypeList[i]].m_bBoxLocked)
                {
                    kTimeIndexDict[kTrypeList[i]] = m_fTimeInterval[iOrderIndex];
                    iOrderIndex++;
                }
                else
                {
                    kTimeIndexDict[kTrypeList[i]] = 0;
                }
            }
        }
        if (m_iOperationIndex == 1)
        {
            //刷新音效
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "UIAudio/Training/StoreRefresh");
        }
        // Slots whose market item is missing from the CSV or whose item class is not 52 are left
        // untouched.
        for (int i = 0; i < m_iBookCount; i++)
        {
            CSVSMarketItem.Item kItem = CSVSMarketItem.Instance().GetItem(kBookStore.items[i].iCsvId);
            if (null == kItem)
            {
                continue;
            }            

            if (kItem.nItemClass != 52)
            {
                continue;
            }
            if (null != m_kBookStoreItem)
            {
                // The slot receives its index, resource type, nParam2, count, lock bit from the
                // server mask, operation and effect delay.
                m_kBookStoreItem[i].SetData(i, (int)(SYSInfoSystem.Instance().FillResData(kItem.nItemType).eType),
                    kItem.nParam2, kItem.nItemCount, BitOperator.GetBitFlag(kBookStore.iLockPositionMask, i),
                    m_iOperationIndex, kTimeIndexDict[i]);
            }            
        }
    }

    void RefreshAssets()
    {
        //资产刷新
        m_kLabMoney.text = SYSInfoSystem.Instance().GetMoney().ToString();                 //银钱
        // Book tickets decide the buy-all button: with any ticket it shows the ticket icon and a
        // single 1, otherwise the money price.
        m_iYupaiNum = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Yupai, 0);  //书册券
        m_kLabPendant.text = m_iYupaiNum.ToString();
        if (m_iYupaiNum > 0)
        {
            RenderUtility.LoadUITexture(m_kTextureBuyPrice, "Common/ResouceIcon/Small/icon_bookticket_Tex",
                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kSpriteBuyNum[1].spriteName = "A1";
            m_kSpriteBuyNum[0].gameObject.SetActive(false);
            m_kSpriteBuyNum[2].gameObject.SetActive(false);
            m_kLabBuyDiscount.SetActive(false);
            m_kBuyDiscountNum.SetActive(false);
        }
        else
        {
            string strNum;
            // A discount applies when the tier price is below the base buy-all price; the base
            // price goes in the main digits and the tier price, zero-padded to three digits, in
            // the discount digits, for example 80 becomes 080.
            if (m_iTotalBuyMoney < m_iBaseBuyMoney)
            {
                strNum = m_iBaseBuyMoney.ToString();
                string strDiscountNum = m_iTotalBuyMoney.ToString();
                int iDigits = strDiscountNum.Length;
                int iLoopCnt = 3 - iDigits;
                for (int j = 0; j < iLoopCnt; j++)
                    strDiscountNum = "0" + strDiscountNum;
                m_kSpriteBuyDiscount[0].spriteName = "A" + strDiscountNum.Substring(0, 1);
                m_kSpriteBuyDiscount[1].spriteName = "A" + strDiscountNum.Substring(1, 1);
                m_kSpriteBuyDiscount[2].spriteName = "A" + strDiscountNum.Substring(2, 1);
                m_kLabBuyDiscount.SetActive(true);
                m_kBuyDiscountNum.SetActive(true);
            }
            else
            {
                //没有打折，不显示折扣
                strNum = m_iTotalBuyMoney.ToString();
                m_kLabBuyDiscount.SetActive(false);
                m_kBuyDiscountNum.SetActive(false);
            }
            
            // Reads the first three characters of the price, so buy-all prices are expected to
            // have three digits.
            m_kSpriteBuyNum[0].spriteName = "A" + strNum.Substring(0, 1);
            m_kSpriteBuyNum[1].spriteName = "A" + strNum.Substring(1, 1);
            m_kSpriteBuyNum[2].spriteName = "A" + strNum.Substring(2, 1);
            m_kSpriteBuyNum[0].gameObject.SetActive(true);
            m_kSpriteBuyNum[2].gameObject.SetActive(true);
            RenderUtility.LoadUITexture(m_kTextureBuyPrice, "Common/ResouceIcon/Small/icon_small_diamond_Tex",
                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }

        // Reads the first two characters, so the lock cost is expected to have two digits.
        string strRefreshCost = m_iLockCost.ToString();
        m_kRefreshCost[0].spriteName = "A" + strRefreshCost.Substring(0, 1);
        m_kRefreshCost[1].spriteName = "A" + strRefreshCost.Substring(1, 1);        
    }

    void OnBtnCloseClick(GameObject go)
    {
        // Undoes the work of Awake: slot effects stop, the store BGM stops, the scene BGM and city
        // ambience come back, then the screen closes.
        for (int i = 0; i < m_iBookCount; i++)
        {
            m_kBookStoreItem[i].CloseAllEffects();
        }
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_UI_BGM);
        if(m_bIsPreBGMPlaying)
            AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
        foreach (CP_CityAudio item in m_BirdAudio)
        {
            if (item.m_strAudio != string.Empty)
                item.OnEnable();
        }
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_TrainingBookStore);
    }
    void OnBtnHelpClick(GameObject go)
    {
        // Opens help page 61 in front of this screen; the z offset of -3 is applied only when a
        // sender object was passed.
        GameObject kObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 61, 0, null, null);
        if (null != go)
            kObj.transform.localPosition = new Vector3(0, 0, -3);
    }
    void OnBtnRefreshClick(GameObject go)
    {
        //动画播放中
        if (IsAnimationPlaying())
        {
            if (m_iOperationIndex == 1)   //刷新
            {   //刷新音效
                AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "UIAudio/Training/StoreRefresh");
            }
            return;
        }

        //发送信息
        if (!m_bHasFreeRefresh)
        {
            int money = SYSInfoSystem.Instance().GetMoney();
            // The price checked is the one RefreshUI last computed, including lock costs.
            if (money < m_iTotalRefreshMoney)
            {
                string strRes = SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_Money) + ConstString.UI_NOT_ENOUGH + "!";
                SYSInfoSystem.Instance().AddUIMessageNotice(strRes);
                return;
            }
            // The confirmation is asked once; confirming clears the market system's notice flag so
            // later paid refreshes go straight through.
            if (Singleton<SYSSMarket>.Instance().m_bTbookStoreRefreshNotice)
            {
                string strInfo = string.Format(ConstString.UI_Smarket_Refresh_Confirm,
                    m_iTotalRefreshMoney.ToString() + " "
                    + SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_Money));
                GameObject kConfirmAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(strInfo);
                kConfirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += delegate()
                {
                    Singleton<SYSSMarket>.Instance().RefreshSMarket(m_nParam1, 0);
                    Singleton<SYSSMarket>.Instance().m_bTbookStoreRefreshNotice = false;
                };
            }
            else
            {
                Singleton<SYSSMarket>.Instance().RefreshSMarket(m_nParam1, 0);
            }
        }
        else
        {
            Singleton<SYSSMarket>.Instance().RefreshSMarket(m_nParam1, 0);
        }
        //对状态进行设置
        m_iOperationIndex = 1;
    }
    void OnBtnBuyClick(GameObject go)
    {
        // No purchase starts while slot animations run.
        if (IsAnimationPlaying())
        {
            return;
        }

        // Holding any book ticket buys with tickets, with no money check or confirmation.
        if (m_iYupaiNum > 0)
        {
            Singleton<SYSSMarket>.Instance().BuyAllItems(m_nParam1);
        }
        else
        {
            //判断钱是否足够
            int money = SYSInfoSystem.Instance().GetMoney();
            if (money < m_iTotalBuyMoney)
            {
                string strRes = SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_Money) + ConstString.UI_NOT_ENOUGH + "!";
                SYSInfoSystem.Instance().AddUIMessageNotice(strRes);
                return;
            }
            // Money purchases ask for confirmation the first time, which clears the flag, and
            // again whenever the price differs from the one before the last RefreshUI, which
            // leaves the flag as it is.
            if (Singleton<SYSSMarket>.Instance().m_bTbookStoreBuyNotice)
            {
                string strInfo = string.Format(ConstString.UI_TrainingBookBuyAll,
                    m_iTotalBuyMoney,
                    SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_Money));
                GameObject kConfirmAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(strInfo);
                kConfirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += delegate()
                {
                    Singleton<SYSSMarket>.Instance().BuyAllItems(m_nParam1);
                    Singleton<SYSSMarket>.Instance().m_bTbookStoreBuyNotice = false;
                };
            }
            else if (m_iPreBuyMoney != m_iTotalBuyMoney)
            {
                string strInfo = string.Format(ConstString.UI_TrainingBookBuyAll,
                    m_iTotalBuyMoney,
                    SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_Money));
                GameObject kConfirmAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(strInfo);
                kConfirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += delegate()
                {
                    Singleton<SYSSMarket>.Instance().BuyAllItems(m_nParam1);
                };
            }
            else
            {
                Singleton<SYSSMarket>.Instance().BuyAllItems(m_nParam1);
            }
        }
    }

    //获得已锁定的图书数量
    public int GetLockNum()
    {
        // Counts from each item's own lock state, not from the server's lock mask.
        int iLockNum = 0;
        for (int i = 0; i < m_iBookCount; i++)
        {
            if (m_kBookStoreItem[i].m_bBoxLocked)
                iLockNum++;
        }
        return iLockNum;
    }

    //付费刷新的价格变化
    IEnumerator SetRefreshPrice(int iPrePrice, int iCurPrice)
    {
        // Counts linearly from the old price to the new one over 0.15 seconds, redrawing each
        // frame; for example 20 to 40 shows 30 halfway. The final value is drawn after the loop so
        // the display always ends on the exact price.
        float fPercent = 0f;
        float fDurationTime = 0.15f;
        int iShowPrice = iPrePrice;
        int iDeltaPrice = iCurPrice - iPrePrice;
        SetRefreshPriceSprite(iShowPrice);
        float fStartTime = Time.time;
        while (Time.time < fStartTime + fDurationTime)
        {
            fPercent = (Time.time - fStartTime) / fDurationTime;
            iShowPrice = (int)(iPrePrice + fPercent * iDeltaPrice);
            SetRefreshPriceSprite(iShowPrice);
            yield return null;
        }
        SetRefreshPriceSprite(iCurPrice);
    }

    //设置数值
    void SetRefreshPriceSprite(int iShowPrice)
    {
        // Left-pads the number with zeros to the sprite count and hides the padded leading
        // sprites; for example 40 with three sprites becomes 040, hides sprite 0 and shows A4 and
        // A0.
        string strShowPrice = iShowPrice.ToString();
        int iDigits = strShowPrice.Length;
        int iLoopCnt = m_kSpriteRefreshNum.Length - iDigits;
        for (int j = 0; j < iLoopCnt; j++)
        {
            strShowPrice = "0" + strShowPrice;
            m_kSpriteRefreshNum[j].gameObject.SetActive(false);
        }
        for (int j = 0; j < iDigits; j++)
        {
            m_kSpriteRefreshNum[m_kSpriteRefreshNum.Length -j - 1].gameObject.SetActive(true);
        }
        for (int i = 0; i < m_kSpriteRefreshNum.Length; i++)
        {
            m_kSpriteRefreshNum[i].spriteName = "A" + strShowPrice.Substring(i, 1);
        }
    }

    /// <summary>
    /// Lets other code set the operation that the next RefreshUI passes to the slots.
    /// </summary>
    public void SetOperationIndex(int iIndex)
    {
        m_iOperationIndex = iIndex;
    }
    /// <summary>
    /// True while any slot has not finished its animation; both buttons use it to refuse input.
    /// </summary>
    public bool IsAnimationPlaying()
    {
        for (int i = 0; i < m_iBookCount; i++)
        {
            if (m_kBookStoreItem[i].m_bAnimFinish == false)
            {
                return true;
            }
        }
        return false;
    }
}
