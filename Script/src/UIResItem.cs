/*
 * Shows one resource counter: an icon, a number label and an optional add button. SetData supplies
 * the ResData and type that the other methods read, loads the icon, and fills the label through
 * updateRes. Update polls server time and, once at least m_uRefreshCD has passed, refreshes the
 * label if m_bRefresh is set. It also rewrites an open tip for Junling or arena-count types.
 * OnClick builds type-specific tip text and keeps the tip in m_kTip, which is how Update finds it.
 * The add button either opens the shop or raises a confirm box whose buttons call back into this
 * component.
 */
using UnityEngine;
using sanguoprotocol;

public class UIResItem : MonoBehaviour
{
    public UITexture m_kTexIcon;
    public UILabel m_kLabNum;

    public GameObject m_kBtnAdd;

    public UISprite m_kSprBg;

    /// <summary>
    /// Set only by SetData; it selects the branch in OnBuyRes, updateRes and OnClick.
    /// </summary>
    private ERewardType m_eType;

    /// <summary>
    /// Set only when the type is RG_NORMAL and a parameter exists. Otherwise it keeps its previous
    /// value, but it is read only under RG_NORMAL.
    /// </summary>
    private ENormalRewardType m_eNormalRewardType;

    /// <summary>
    /// Null until OnClick shows a tip. After that, Update keeps rewriting the text of that tip.
    /// </summary>
    private UITip m_kTip;

    /// <summary>
    /// Server time of the last refresh. Update compares it against m_uRefreshCD.
    /// </summary>
    private ulong m_uTime;

    private ResData m_kData;

    /// <summary>
    /// When false, Update skips updateRes, so the label keeps the value written by SetData.
    /// </summary>
    private bool m_bRefresh = true;

    // 购买用的资源价格
    private int m_nDefaultNum = -1;

    /// <summary>
    /// Minimum server-time difference between Update refreshes; with 1, the label refreshes at most
    /// once per server-time unit.
    /// </summary>
    private ulong m_uRefreshCD = 1;

    /// <summary>
    /// Configures the item and makes it visible. A positive nDefaultNum replaces the looked-up
    /// amount in the label. The default -1, or 0, falls back to GetResourceNum.
    /// </summary>
    public void SetData(ResData kData, bool bShowAdd = false, bool bRefresh = true, int nDefaultNum = -1)
    {
        m_kData = kData;

        m_eType = kData.eType;
        // For RG_NORMAL, the first parameter is cast to the sub-type that decides the tip, label
        // format and buy action.
        if( m_eType == ERewardType.RG_NORMAL && kData.kParam.Count > 0)
        {
            m_eNormalRewardType = (ENormalRewardType)kData.kParam[0];
        }

        m_nDefaultNum = nDefaultNum;
        m_bRefresh = bRefresh;

        m_kBtnAdd.SetActive(bShowAdd);
        // The click handler is assigned with '=', not '+=', so repeated SetData calls replace it
        // rather than stack handlers.
        if (bShowAdd)
        {
            UIEventListener.Get(m_kBtnAdd).onClick = OnBuyRes;
            // With the add button shown, the label sits at x=0; without it, the label moves to
            // x=10.
            m_kLabNum.transform.localPosition = new Vector3(0, -3, -5f);
        }
        else
        {
            m_kLabNum.transform.localPosition = new Vector3(10, -3, -5f);
        }
        
        // Starts the refresh interval from the moment of configuration.
        m_uTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();

        int iItemID = 0;
        // The item id is the first parameter when present and 0 otherwise. The same rule is used
        // in updateRes and GetResourceText.
        if(kData.kParam.Count > 0)
        {
            iItemID = kData.kParam[0];
        }

        string strTexture = SYSInfoSystem.Instance().GetResourceTextureName(m_eType, 0, iItemID);
        RenderUtility.LoadUITexture(m_kTexIcon, strTexture, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);

        updateRes();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Routes the add button by type. RT_Money opens the shop with arguments 0,0. Arena count and
    /// top-arena chances ask for confirmation first. The three school sub-types and any other type
    /// open the shop with arguments 2,0. Other RG_NORMAL sub-types do nothing.
    /// </summary>
    private void OnBuyRes(GameObject kGo)
    {
        switch (m_eType)
        {
            // 元宝/银币
            case ERewardType.RT_Money:
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 0, 0);
                break;
            // 挑战令
            case ERewardType.RT_ArenaCount:
                // The confirm box's confirm event leads to the price check; cancel only closes the
                // box.
                GameObject kTing = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Arena_PayInfo);
                kTing.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqAddBattleCountOk;
                kTing.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
                break;
            // 二级货币
            case ERewardType.RG_NORMAL:
                if(m_eNormalRewardType == ENormalRewardType.RNT_TOPARENA_CHANCE)
                {
                    string strText = GetTopArenaConfirmBoxText();
                    GameObject kTing2 = Singleton<UIManager>.Instance().ShowConfirmAskUI(strText);
                    kTing2.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqAddTopBattleCountOk;
                    kTing2.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
                }
                else if(m_eNormalRewardType == ENormalRewardType.RNT_SCHOOL_SPEED || m_eNormalRewardType == ENormalRewardType.RNT_SCHOOL_TRAIN
                    ||m_eNormalRewardType == ENormalRewardType.RNT_SCHOOL_UPGRADE)
                {
                    Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP,2,0);
                }
                break;
            default:

                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 2, 0);
                break;
        }
    }

    /// <summary>
    /// Confirm handler for top-arena chances; the buy request goes to SYSTopArenaSystem.
    /// </summary>
    private void OnReqAddTopBattleCountOk()
    {
        Singleton<SYSTopArenaSystem>.Instance().ReqBuyChance();
    }

    /// <summary>
    /// The price comes from the ini entry Arena/ArenaCountPrice, or 150 when the entry is absent.
    /// With 100 money against a price of 150, the not-enough notice is shown and no event is sent.
    /// Only when money is at least the price is game event 554 sent with parameter 0.
    /// </summary>
    private void OnReqAddBattleCountOk()
    {
        string str;
        int iNeedMoney;
        if(Singleton<UT_IniConfigSystem>.Instance().Get("Arena", "ArenaCountPrice", out str) == false)
		{
            iNeedMoney = 150;
        }
        else
		{
            iNeedMoney = int.Parse(str);
        }
        if(SYSInfoSystem.Instance().GetMoney() < iNeedMoney)
		{
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
            return;
        }

        Singleton<SYSEventSystem>.Instance().SendGameEvent(554, 0);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Writes the label text. Money shows the plain number. Junling, challenge count, arena count
    /// and top-arena chances show "current/max"; for example, 7 challenges shows "7/15". Everything
    /// else goes through NumberShorthand.
    /// </summary>
    private void updateRes()
    {
        int iNum = 0;
        if (m_nDefaultNum > 0) iNum = m_nDefaultNum;
        else
        {
            int iItemID = 0;
            if (m_kData.kParam.Count > 0)
            {
                iItemID = m_kData.kParam[0];
            }

            iNum = SYSInfoSystem.Instance().GetResourceNum(m_eType, iItemID);
        }
        
        
        string strNum = string.Empty;
        switch (m_eType)
        {
            case ERewardType.RT_Money:
                strNum = iNum.ToString();
                break;
            case ERewardType.RT_Junling:
                strNum = iNum.ToString() + "/" + SYSInfoSystem.Instance().m_iMaxJunLinLimit.ToString();
                break;
            case ERewardType.RT_ChallengeCount:
                strNum = iNum.ToString() + "/" + 15;
                break;
            case ERewardType.RT_ArenaCount:
                strNum = iNum.ToString() + "/" + Singleton<SYSArenaSystem>.Instance().Get_Max_Arena_Count().ToString();
                break;
            case ERewardType.RG_NORMAL:
                if(m_eNormalRewardType == ENormalRewardType.RNT_TOPARENA_CHANCE)
                {
                    strNum = iNum.ToString() + "/" + Singleton<SYSTopArenaSystem>.Instance().Get_Max_TopArena_Count().ToString();
                }
                else
                {
                    strNum = StringHelper.NumberShorthand(iNum);
                }
                break;
            default:
                strNum = StringHelper.NumberShorthand(iNum);
                break;
        }

        m_kLabNum.text = strNum;
    }

    /// <summary>
    /// m_uTime is reset to the current time rather than advanced by m_uRefreshCD, so a late frame
    /// does not cause catch-up refreshes.
    /// </summary>
    void Update()
    {
        if (Singleton<UT_TimeSystem>.Instance().GetServerTime() - m_uTime >= m_uRefreshCD)
        {
            m_uTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();

			if(m_bRefresh)
            	updateRes();

            // The tip text is rebuilt only for these two types because their text contains times
            // that change.
            if (m_kTip != null && m_eType == ERewardType.RT_Junling)
            {
                m_kTip.SetCommonText(GetOrderText());
            }

            if (m_kTip != null && m_eType == ERewardType.RT_ArenaCount)
            {
                m_kTip.SetCommonText(GetArenaCountText());
            }
        }
    }

    /// <summary>
    /// Builds tip data by type and shows it just above the item: same x, world y plus 0.55. A null
    /// result means there is no arena or top-arena data, and no tip appears.
    /// </summary>
    private void OnClick()
    {
        TipTextData kData = null;
        switch (m_eType)
        {
            case ERewardType.RT_Junling:
                kData = GetOrderText();
                break;
            case ERewardType.RT_ArenaCount:
                kData = GetArenaCountText();
                break;
            case ERewardType.RG_NORMAL:
                if(m_eNormalRewardType == ENormalRewardType.RNT_TOPARENA_CHANCE)
                {
                    kData = GetTopArenaCountText();
                }
                else
                {
                    kData = GetResourceText(m_kData);
                }
                break;
            default:
                kData = GetResourceText(m_kData);
                break;
        }      

        if (kData == null) return;

        Vector2 kPos = Vector2.zero;
        GameObject kTipGo = Singleton<UIManager>.Instance().ShowTip();
        m_kTip = kTipGo.GetComponent<UITip>();
        Vector3 kTempPos = gameObject.transform.position;
        kPos = new Vector2(kTempPos.x, gameObject.transform.position.y + 0.55f);
        m_kTip.SetCommonText(kData);
        m_kTip.SetCommonTipPos(kPos);
    }

    /// <summary>
    /// Builds the Junling tip. It shows the current server time shifted by the account's time-span
    /// offset and the shop's limit text. Below the maximum, it also shows two clock times. Example:
    /// 3 of 10 with order time T gives T+480 on the first line and T+480*7 = T+3360 on the second.
    /// </summary>
    TipTextData GetOrderText()
    {
        ulong uTimeOffset = Singleton<UT_TimeSystem>.Instance().GetServerTime() + ((ulong)(SYSInfoSystem.Instance().GetTimeSpanOffset()));
        System.DateTime kTime = UT_TimeSystem.CTimeToDate(uTimeOffset);
        string strCurrentTime = SYSInfoSystem.Instance().FormatFullTime(kTime.Hour, kTime.Minute, kTime.Second);
        string strText = ConstString.UI_SystemNotice08+SYSInfoSystem.Instance().SetColor(strCurrentTime, ETextColor.ETC_Yellow);
        string strLeftTime = Singleton<SYSShopSystem>.Instance().GetGoodsLimitText(ERewardType.RT_Junling);
        strText += "\n" + ConstString.UI_SystemNotice09 + SYSInfoSystem.Instance().SetColor(strLeftTime, ETextColor.ETC_Yellow);


        int iOrderNum = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Junling, 0);
        int iOrderMax = SYSInfoSystem.Instance().m_iMaxJunLinLimit;
        ulong uOrderTime = SYSInfoSystem.Instance().GetOrderTime();
        if (iOrderNum < iOrderMax)
        {
            // 上次恢复时间
            ulong uTime = uOrderTime + 8 * 60;
            System.DateTime kTimeLastRefreshTime = UT_TimeSystem.CTimeToDate(uTime);
            strText += "\n" + ConstString.UI_Tip_Notice01 + kTimeLastRefreshTime.ToString("HH:mm:ss");

            // 全部恢复还需要多久时间
            int nLeftOrderRefreshTime = iOrderMax - iOrderNum;
            ulong uTimeCompleteRefreshTime = uOrderTime + (ulong)8 * 60 * (ulong)(nLeftOrderRefreshTime);
            System.DateTime kTimeCompleteRefreshTime = UT_TimeSystem.CTimeToDate(uTimeCompleteRefreshTime);
            strText += "\n" + ConstString.UI_Tip_Notice02 + kTimeCompleteRefreshTime.ToString("HH:mm:ss");
        }
        
        TipTextData kData = SYSInfoSystem.Instance().GetNormalTextData(ConstString.UI_SystemNotice12, strText);
        
        return kData;
    }

    /// <summary>
    /// Countdown target is the last refresh time plus 7200, clamped at 0 once reached. With last
    /// refresh 1000 and now 5000, it shows 3200; at 9000 it shows 0. The countdown line appears
    /// only below the maximum count.
    /// </summary>
    TipTextData GetArenaCountText()
    {
        string strText = string.Empty;
        ArenaAsset kAsset = PlayerData.Instance().GetDataObject<ArenaAsset>(DataTypeIndex.DTI_ArenaAesst);
        if (kAsset == null)
        {
            return null;
        }
        
        // 恢复倒数时间
        ulong ulRefreshTime = kAsset.iBattleCountLastRefreshTime + 7200;
        string refreshTime = UT_TimeSystem.GetFormatTime(ulRefreshTime<=Singleton<UT_TimeSystem>.Instance().GetServerTime() ? 0 : ulRefreshTime - Singleton<UT_TimeSystem>.Instance().GetServerTime());

        if (kAsset.iBattleCount < Singleton<SYSArenaSystem>.Instance().Get_Max_Arena_Count())
        {
            strText = string.Format(ConstString.UI_Title_Arena01, refreshTime);
        }
        else
        {
            strText = ConstString.UI_Title_Arena03;
        }

        CSVArenaConf.Item kItem = CSVArenaConf.Instance().GetItem(1);
        
        if (kItem != null)
        {
            // Remaining purchases are config item 1's nBuyChanceCount minus the purchases already
            // made.
            strText += "\n\n" + string.Format(ConstString.UI_Title_Arena02, kItem.nBuyChanceCount - kAsset.iBuyBattleCount);
        }

        strText += "\n\n" + ConstString.UI_Title_Arena04;

        TipTextData kData = SYSInfoSystem.Instance().GetNormalTextData(ConstString.RT_ArenaCount, strText);
        return kData;
    }

    /// <summary>
    /// Tip for top-arena chances. Remaining purchases are nBuyChanceMaxTime minus iChanceBuyCount
    /// from config item 1, followed by the reward line.
    /// </summary>
    TipTextData GetTopArenaCountText()
    {
        string strText = string.Empty;
        SCTopArena kTopArenaData = Singleton<SYSTopArenaSystem>.Instance().GetSCTopArenaData();
        if (kTopArenaData == null)
        {
            return null;
        }

        CSVTopArenaConf.Item kItem = CSVTopArenaConf.Instance().GetItem(1);

        if (kItem != null)
        {
            strText += "\n" + string.Format(ConstString.UI_Title_Arena02, kItem.nBuyChanceMaxTime - kTopArenaData.iChanceBuyCount);
        }

        strText += "\n\n" + string.Format(ConstString.UI_TopArena01, kItem.nBuyChanceReward);

        TipTextData kData = SYSInfoSystem.Instance().GetNormalTextData(ConstString.UI_TopArena03, strText);
        return kData;
    }

    /// <summary>
    /// Confirm text for buying a top-arena chance, filled with price, reward and remaining count.
    /// It returns null without arena data and an empty string without config item 1.
    /// </summary>
    string GetTopArenaConfirmBoxText()
    {
        string strText = string.Empty;
        SCTopArena kTopArenaData = Singleton<SYSTopArenaSystem>.Instance().GetSCTopArenaData();
        if (kTopArenaData == null)
        {
            return null;
        }
        CSVTopArenaConf.Item kItem = CSVTopArenaConf.Instance().GetItem(1);
        if (kItem != null)
        {
            // 次数
            int nCurrentLeftCount = kItem.nBuyChanceMaxTime - kTopArenaData.iChanceBuyCount;
            strText += string.Format(ConstString.UI_TopArena02, kItem.nBuyChancePrice, kItem.nBuyChanceReward,
                                     nCurrentLeftCount);
        }

        return strText;
    }

    /// <summary>
    /// Generic tip: resource name as title, resource description as body, both keyed by type and
    /// item id.
    /// </summary>
    TipTextData GetResourceText(ResData kData)
    {
        int iItemID = 0;
        if(kData != null && kData.kParam != null && kData.kParam.Count > 0)
        {
            iItemID = kData.kParam[0];
        }

        TipTextData data = SYSInfoSystem.Instance().GetNormalTextData(
            SYSInfoSystem.Instance().GetResourceName(kData.eType, iItemID, 0),
            SYSInfoSystem.Instance().GetResourceDesc((int)kData.eType, iItemID));

        return data;
    }
}
