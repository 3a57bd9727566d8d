/*
 * Shows one group-buying cash gift bag, always the entry at m_nDefaultIndex (0) of the shop
 * system's group-buying list. RefreshUI fetches that list and loads the phase reward rows for the
 * gift. It then fills the region buy count and reward slider, the reward icons, and the price,
 * limit and timer fields. RefreshUI runs once in Start and again from Update whenever the shop
 * goods or cash gift bag dirty flag changes. Update also rebuilds the countdown text every frame
 * from EndTime, which RefreshPrice sets. Buying goes through a limit check and a confirm dialog,
 * then sends a request for one unit.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using sanguoprotocol;

public class UIStoreGruopBuying : MonoBehaviour
{
    public UILabel m_kLabRegionCount;
    public UITextureNumber m_kTexPrice;
    public UITexture m_kTexPriceIcon;
    public UIGrid m_kGrid;
    public UILabel m_kLabOriginalPrice;
    public UILabel m_kLabLimitCount;
    public UILabel m_kLabTime;
    public GameObject m_kBtnBuy;
    public GameObject m_kObjBgCard;

    private float m_fOffset = 0.0f;
    private UINormalSliderBox m_kSliderBox;
    private List<UIResIcon> m_kListResIcon = new List<UIResIcon>();
    private List<CashGiftBagItem> m_kData;
    private List<int> m_kListRegionItem = new List<int>();
    /// <summary>
    /// Both dirty flags start at their current values, so Update only refreshes after a later
    /// change; Start does the first refresh.
    /// </summary>
    private int m_nDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ShopGameGoods);
    private int m_nDirtyFlagCashGiftBag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CashGiftBag);
    private int m_nDefaultIndex = 0;
    /// <summary>
    /// Stays 0 until RefreshPrice sees a timed gift, so until then the countdown shows zero time
    /// left.
    /// </summary>
    private UInt64 EndTime;
    private int m_nCurBuyCount = 0;//当前购买数量
    private int m_nMaxLimitaion = 0;//当前物品限制数量

    void Update()
    {
        if (m_nDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ShopGameGoods))
        {
            m_nDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ShopGameGoods);
            RefreshUI();
        }

        if (m_nDirtyFlagCashGiftBag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CashGiftBag))
        {
            m_nDirtyFlagCashGiftBag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CashGiftBag);
            RefreshUI();
        }

        // The remaining seconds are clamped at zero because EndTime is unsigned and would wrap
        // once the server time passes it; the split text must hold at least three colon-separated
        // fields, with total hours first.
        string text = UT_TimeSystem.GetFormatTime(EndTime > Singleton<UT_TimeSystem>.Instance().GetServerTime() ?
            (EndTime - Singleton<UT_TimeSystem>.Instance().GetServerTime()) : 0);
        string[] time = text.Split(':');
        //时间用时分档位显示，如3天5小时，5小时43分钟，43分钟51秒
        if (int.Parse(time[0]) >= 24)
        {
            // Example: 77 hours gives 77 / 24 = 3 days and 77 % 24 = 5 hours.
            m_kLabTime.text = (int.Parse(time[0]) / 24).ToString() + ConstString.UI_Day + (int.Parse(time[0]) % 24).ToString() + ConstString.UI_Hour;
        }
        else if (int.Parse(time[0]) > 0)
        {
            m_kLabTime.text = int.Parse(time[0]).ToString() + ConstString.UI_Hour + int.Parse(time[1]).ToString() + ConstString.UI_Minute;
        }
        else
        {
            // Under one hour, minutes and seconds are shown instead.
            m_kLabTime.text = int.Parse(time[1]).ToString() + ConstString.UI_Minute + int.Parse(time[2]).ToString() + ConstString.UI_Second;
        }
    }

    void Start()
    {
        RefreshUI();
        UIEventListener.Get(m_kBtnBuy).onClick = OnBuy;
        // Integer math takes the screen width scaled to a 640-high layout, at least 960. A
        // 1136x640 screen gives -(1136 / 2) + 470 = -98; a 960-wide layout gives -10.
        m_fOffset = - (Mathf.Max(Screen.width * 640 / Screen.height, 960) / 2) + 470;
        m_kObjBgCard.transform.localPosition = new Vector3(m_kObjBgCard.transform.localPosition.x + m_fOffset, m_kObjBgCard.transform.localPosition.y, m_kObjBgCard.transform.localPosition.z);
    }

    private void RefreshUI()
    {
        m_kData = Singleton<SYSShopSystem>.Instance().GetGroupBuyingGiftData();
        if (m_kData == null || m_kData.Count == 0)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("GroupGift not exist!");
            // With no group-buying gift the whole panel hides itself.
            gameObject.SetActive(false);
            return;
        }

        if (m_nDefaultIndex < 0 || m_nDefaultIndex >= m_kData.Count)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("error index!");
            return;
        }

        // The phase reward list must be loaded before RefreshBuyCount, which hands it to the
        // slider.
        m_kListRegionItem = SYSInfoSystem.Instance().GetPhaseRewardCsvItem(ERewardBoxType.ERB_GROUPBUY_BOX, m_kData[m_nDefaultIndex].id);

        RefreshBuyCount();
        RefreshGift();
        RefreshPrice();
    }

    // 刷新购买数量，数量与阶段奖励显示
    private void RefreshBuyCount()
    {
        if (m_kData == null || m_nDefaultIndex < 0 || m_nDefaultIndex >= m_kData.Count)
        {
            return;
        }
        int nRegionBuyCount = m_kData[m_nDefaultIndex].iRegionBuyCount;
        m_kLabRegionCount.text = string.Format(ConstString.UI_Title_Store09, nRegionBuyCount);

        // The claimed-reward record goes to the slider as a base-2 string, e.g. 5 becomes "101".
        string rewardRecordStr = Convert.ToString(m_kData[m_nDefaultIndex].iRewardRecord, 2);

        if (m_kSliderBox == null)
        {
            // The slider box is created on the first refresh and reused afterwards.
            m_kSliderBox = Singleton<UIManager>.Instance().GetNormalSliderBoxUI(gameObject);
        }

        Vector3 posAdd = new Vector3(-280.0f, 177f, -5f);

        m_kSliderBox.SetSliderType(3, "ProgressBar04_Tex", "ProgressBarFg24", true);
        // Claiming a phase reward from the slider calls the shop system's group-buying reward
        // request.
        m_kSliderBox.SetData(m_kListRegionItem, nRegionBuyCount, rewardRecordStr, posAdd, 680, Singleton<SYSShopSystem>.Instance().OnReqGroupBuyingReward);
        m_kSliderBox.SetRewardData(m_kData[m_nDefaultIndex].id);
    }

    // 刷新礼包
    private void RefreshGift()
    {
        if (m_kData == null || m_nDefaultIndex < 0 || m_nDefaultIndex >= m_kData.Count)
        {
            return;
        }

        int nGiftId = m_kData[m_nDefaultIndex].id;
        CSVCashGiftBag.Item csvGiftItem = CSVCashGiftBag.Instance().GetItem(nGiftId);
        if (csvGiftItem == null)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("GiftId " + nGiftId + "is not exist!");
            return;
        }

        List<ResData> data = Singleton<SYSShopSystem>.Instance().GetGiftRewardList(csvGiftItem);

        // The icon pool only grows; icons beyond the current reward count are hidden in the loop
        // below, not destroyed.
        if (data.Count > m_kListResIcon.Count)
        {
            int t = data.Count - m_kListResIcon.Count;
            for (int i = 0; i < t; ++i)
            {
                UIResIcon resIcon = SYSInfoSystem.Instance().GetResIcon();
                resIcon.transform.parent = m_kGrid.transform;
                resIcon.transform.localPosition = Vector3.zero;
                resIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                m_kListResIcon.Add(resIcon);
            }
        }

        for (int i = 0; i < m_kListResIcon.Count; ++i)
        {
            if (i >= data.Count)
            {
                m_kListResIcon[i].gameObject.SetActive(false);
                continue;
            }
            m_kListResIcon[i].SetResData(data[i]);
            m_kListResIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
        }
        // Makes the grid re-lay out the icons after their contents or visibility changed.
        m_kGrid.repositionNow = true;
    }

    // 刷新金额
    private void RefreshPrice()
    {
        if (m_kData == null || m_nDefaultIndex < 0 || m_nDefaultIndex >= m_kData.Count)
        {
            return;
        }

        int nGiftId = m_kData[m_nDefaultIndex].id;
        CSVCashGiftBag.Item csvGiftItem = CSVCashGiftBag.Instance().GetItem(nGiftId);
        
        // 获取配表数据
        if (csvGiftItem == null)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("GiftId " + nGiftId + "is not exist!");
            return;
        }

        // 获取礼包对应的商店标签id
        Dictionary<int, int> dic = Singleton<SYSShopSystem>.Instance().GetCashGiftBagIdToShopMoneyIdMap();
        // A gift with no shop money mapping uses id -1, so the lookup below fails and logs.
        int iShopMoneyId = dic.ContainsKey(nGiftId) ? dic[nGiftId] : -1;
        CSVShopMoney.Item csvShopMoneyItem = CSVShopMoney.Instance().GetItem(iShopMoneyId);
        if (csvShopMoneyItem == null)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("nGiftId " + nGiftId + "not exist!! csvid = " + iShopMoneyId);
            return;
        }

        //根据平台刷新显示
        string strPriceTexture = Singleton<SYSShopSystem>.Instance().GetRealMoneyTex();
        int money = csvShopMoneyItem.nRMBValue;

        //显示原价
        m_kLabOriginalPrice.text = ConstString.UI_Original_Price + ConstString.UI_Currency + csvGiftItem.fOriginalPrice.ToString();

        // 显示购买次数
        m_nCurBuyCount = m_kData[m_nDefaultIndex].buyCount;
        // These two values are what OnBuy compares, so they reflect the last RefreshPrice.
        m_nMaxLimitaion = csvGiftItem.nLimitedGiftBuyCount;

        // Only refresh types 0 and 1 set the limit label, each with its own format; any other type
        // leaves the previous text.
        if (csvGiftItem.nRefreshType == 0)//全局礼包显示折扣及每日/每周限额
        {
            m_kLabLimitCount.text = string.Format(ConstString.UI_Title_Store06, m_nCurBuyCount, m_nMaxLimitaion);
        }
        else if (csvGiftItem.nRefreshType == 1)
        {
            m_kLabLimitCount.text = string.Format(ConstString.UI_Title_Store05, m_nCurBuyCount, m_nMaxLimitaion);
        }

        // A finishTime of -1 marks a permanent gift and hides the label, though Update keeps
        // formatting it from the last EndTime.
        if (m_kData[m_nDefaultIndex].finishTime != -1)//限时
        {
            m_kLabTime.gameObject.SetActive(true);
            EndTime = (UInt64)m_kData[m_nDefaultIndex].finishTime;
        }
        else//永久
        {
            m_kLabTime.gameObject.SetActive(false);
        }
        
        //设置金额
        m_kTexPrice.SetNumber(money, -0.24f);
        RenderUtility.LoadUITexture(m_kTexPriceIcon, strPriceTexture, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    // 购买处理
    private void OnBuy(GameObject kGo)
    {
        if (m_kData == null)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("Data is null!");
            return;
        }

        if (m_nDefaultIndex < 0 || m_nDefaultIndex >= m_kData.Count)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("m_nDefaultIndex = " + m_nDefaultIndex + " error");
            return;
        }

        // 判断次数限制
        if (m_nCurBuyCount >= m_nMaxLimitaion)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Title_Store11);
            return;
        }

        //此处做购买
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_StorConfirm, OnConfimrBuyGift, null);
    }

    private void OnConfimrBuyGift()
    {
        // 每次购买一个礼包
        Singleton<SYSShopSystem>.Instance().SendBuyCashGiftBagReq(m_kData[m_nDefaultIndex].id, 1, "CashGiftBag");

        // A screen wait is started after the request is sent, with these message and timing
        // arguments.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsgOrEvent(7006, 132, 0f, 5f);
    }
}
