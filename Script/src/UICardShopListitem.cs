/*
 * Runs one draw panel of the card shop. SetInitData looks up the lottery-type table row for the
 * draw type and fills in the title, background and either card art or lucky-bag art. It then
 * builds the buy buttons for the row's board type, the activity badges and the pool button, and
 * for lucky bags it subscribes to left-count messages. Update rebuilds the buttons whenever the
 * player's asset dirty flag changes, so costs and colours stay current. Every buy button ends in
 * OnBuyGoods, which checks space and resources and then branches by draw type. SetInitData must
 * run first, because m_kItem and m_eLotteryType come from it.
 */
using ProtoBuf;
using UnityEngine;
using System;
using System.Collections.Generic;

// 猛将抽卡 List Item
public class UICardShopListItem : MonoBehaviour
{
    #region const
    // 普通抽卡单抽次数
    private const int Single_Lottery = 1;

    // 普通抽卡多抽次数
    private const int Milt_Lottery = 5;

    // 猛将抽卡单抽次数
    private const int Single_Weapon = 1;

    // 猛将抽卡十连抽次数
    private const int Milt_Weapon = 10;

    // 普通抽卡每日免费次数
    private const int Total_Free_Count = 5;
    #endregion

    #region 枚通变量
    // 符石抽卡单抽次数
    private const int Single_Rune = 1;

    // 符石抽卡十连抽次数
    private const int Milt_Rune = 10;

    #endregion

    #region 成员变量
    // 抽卡的父页面
    public UICardShop m_kCardShop;

    // 页面名称
    public UILabel m_kLabTitle;
    /// <summary>
    /// Lucky-bag art. SetInitData shows it for lucky-bag draws and hides it otherwise, always
    /// swapping visibility with m_kTexCard.
    /// </summary>
    public UITexture m_kTexTop;

    // 卡牌
    public UITexture m_kTexCard;

    // 背景
    public UITexture m_kTexBg;

    // 查看抽卡池
    public GameObject m_kBtnCardPool;

    // 查看资源副本抽卡池
    public GameObject m_kBtnResPool;

    // 活动的容器
    public GameObject m_kObjExtra;

    // 活动的按钮
    public List<GameObject> m_kObjActivities;

    /// <summary>
    /// Parallel to m_kObjActivities by index: UpdateActivityParam writes label i for badge i, so
    /// this list needs at least as many entries.
    /// </summary>
    public List<UILabel> m_kLabActivities;

    // 抽卡按钮
    public GameObject m_kBtnBuySingleType;

    // 单抽,单次任务链,等按钮底图
    public UITexture m_kTexBox;

    // 抽卡消耗的图标
    public UITexture m_kTexWeaponPrice;
    /// <summary>
    /// Cost shown on the board-type-3 button. It is coloured red when the player lacks the resource
    /// and white otherwise.
    /// </summary>
    public UILabel m_kLabWeaponPrice;

    /// <summary>
    /// Set by SetInitData; it selects the table row, the purchase branch and the pool button.
    /// Lucky-bag types lie from CLT_LuckyBag_1 to CLT_LuckyBag_50, and the offset from
    /// CLT_LuckyBag_1 is the lucky-bag id used with SYSLuckyBag.
    /// </summary>
    private ECardLotteryType m_eLotteryType;
    /// <summary>
    /// Once or multiple. Board type 3 uses it to pick cost entry 0 or 1, and GetStrContentByType
    /// uses it to pick the second title entry for multiple weapon draws.
    /// </summary>
    private ECardLotteryCountType m_kLotteryCountType;

    private bool m_bResEnoughSingleLottery;

    private bool m_bResEnoughMutiLottery;

    // 是否过期
    private bool m_bRemainTimeOver = false;

    // 提示框
    private UITip m_kTip;

    // 通用按钮
    private UICommonButton m_kComButton1, m_kComButton2 = null;

    // 资源数据的脏标记
    private int m_iAssetDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);

    #endregion

    #region 成员变量
    private List<SYSAcivityBase> m_lActivityBase = new List<SYSAcivityBase>();
    /// <summary>
    /// Open activity ids for this draw type, sorted by activity type. Entry i drives badge
    /// m_kObjActivities[i] and its tip.
    /// </summary>
    private List<int> m_lOpenActIds = new List<int>();
    /// <summary>
    /// Row cached by SetInitData. strCost holds space-separated cost entries and strBuyCount holds
    /// '|'-separated draw counts; entry 0 belongs to the single draw and entry 1 to the multiple
    /// draw.
    /// </summary>
    private CSVLotteryType.Item m_kItem;
    /// <summary>
    /// Written by OnBuyGoods when a cost cannot be paid and read by OnShowBuyGoodsUI after the
    /// player confirms. This carries the missing resource across the dialog.
    /// </summary>
    private ERewardType m_eNeedPriceType = ERewardType.ERT_None;
    private int m_nPriceSubType = 0;
    #endregion

    #region 效果展示
    /// <summary>
    /// 开始运作
    /// </summary>
    private void Start()
    {
        // Badges use onPress rather than onClick, so a tip shows while held and closes on release.
        for (int i = 0; i < m_kObjActivities.Count; ++i)
        {
            UIEventListener.Get(m_kObjActivities[i]).onPress = OnShowLotteryTips;
        }

        // Both pool buttons are wired once here; ShowPoolBtn later decides which one is visible.
        UIEventListener.Get(m_kBtnCardPool).onClick = OnShowLotteryPool;
        UIEventListener.Get(m_kBtnResPool).onClick = OnShowResPool;
    }

    void OnDestroy()
    {
        // Mirrors AddListener with the same lucky-bag range test on m_eLotteryType, so it removes
        // exactly the subscription SetInitData made.
        RemoveListener();
    }

    #endregion

    #region 功能

    /// <summary>
    /// The first weapon draw on this instance goes through a confirm dialog. OnConfirmBuyWeapon
    /// clears the flag, so later draws skip the dialog.
    /// </summary>
    bool m_bFirstBuyWeapon = true;
    bool m_bFirstBuyRune = true;

    #region 状态和数据初始化
    void Update()
    {
        // Polled every frame; the buttons are rebuilt only when the flag differs. Example: stored
        // 7, assets change to 8, one rebuild runs and 8 is stored.
        int assetDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
        if (m_iAssetDirtyFlag != assetDirtyFlag)
        {
            // Rebuilding here refreshes costs and the red/white price colour after resources
            // change.
            UpdateCurLotteryBoardType(m_eLotteryType);
            m_iAssetDirtyFlag = assetDirtyFlag;
        }
    }

    /// <summary>
    /// 赋值操作，包括文本，表格构造
    /// </summary>
    /// <param name="eLotType"></param>
    /// <param name="eLotCountType"></param>
    public void SetInitData(ECardLotteryType eLotType, ECardLotteryCountType eLotCountType)
    {
        // Both fields are stored before the lookup, so Update and RemoveListener still see the
        // type even if the row is missing.
        m_eLotteryType = eLotType;
        m_kLotteryCountType = eLotCountType;
        // 抽卡转表
        m_kItem = CSVLotteryType.Instance().GetItem((int)m_eLotteryType);
        if (m_kItem == null)
        {
            // With no row, nothing below runs: the panel is not activated and no listener is
            // added.
            return;
        }

        // 页面标题
        m_kLabTitle.text = GetStrContentByType(m_kItem.strTitle, eLotType, eLotCountType);

        // 背景
        RenderUtility.LoadUITexture(m_kTexBg, GetStrContentByType(m_kItem.strBg, eLotType, eLotCountType), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // Lucky bags use their own art from CSVLuckyBag and hide the card texture.
        if (eLotType >= ECardLotteryType.CLT_LuckyBag_1 && eLotType <= ECardLotteryType.CLT_LuckyBag_50)
        {
            m_kTexBg.transform.localScale = new Vector3(380, 530, 1);
            // A type two steps above CLT_LuckyBag_1 gives luckyBagId 2.
            int luckyBagId = (int)eLotType - (int)ECardLotteryType.CLT_LuckyBag_1;
            CSVLuckyBag.Item item = CSVLuckyBag.Instance().GetItem(luckyBagId);
            // An empty string or the literal "null"/"NULL" counts as no art. The early return also
            // skips buttons, activities, activation and the listener.
            if (item == null || item.strLuckyBagTex == string.Empty || item.strLuckyBagTex == "null" || item.strLuckyBagTex == "NULL")
            {
                SYSInfoSystem.Instance().ShowDebugInfo("Do not Find luckybag bg, luckybag id: " + luckyBagId);
                return;
            }

            RenderUtility.LoadUITexture(m_kTexTop, item.strLuckyBagTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexCard.gameObject.SetActive(false);
            m_kTexTop.gameObject.SetActive(true);
        }
        else
        {
            // Every non-lucky-bag draw resets the background to this scale, undoing the lucky-bag
            // scale if the panel is reused.
            m_kTexBg.transform.localScale = new Vector3(316.2913f, 488.1906f, 1);
            // 卡牌
            int nCardDescId = 0;
            // The card id comes through GetStrContentByType, so a multiple weapon draw can use a
            // second card. If the text does not parse or gives 0, no texture is loaded, but
            // m_kTexCard is still shown below.
            if (int.TryParse(GetStrContentByType(m_kItem.strCardDesc, eLotType, eLotCountType), out nCardDescId) && nCardDescId != 0)
            {
                CSVCard.Item card = CSVCard.Instance().GetItem(nCardDescId);
                if (card == null)
                {
                    SYSInfoSystem.Instance().ShowDebugInfo("Do not Find Card : " + m_kItem.strCardDesc);
                    // A missing card row aborts the remaining setup, just as a missing row does.
                    return;
                }

                RenderUtility.LoadUITexture(m_kTexCard, card.strCard, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            }

            m_kTexTop.gameObject.SetActive(false);
            m_kTexCard.gameObject.SetActive(true);
        }

        // 抽奖
        UpdateCurLotteryBoardType(m_eLotteryType);

        // 更新活动
        UpdateActivityParam();

        // The panel is activated only after its content and buttons are filled.
        gameObject.SetActive(true);

        // 显示抽卡池或者资源副本抽奖池
        ShowPoolBtn();

        // 添加侦听器
        AddListener();
    }

    #region 显示按钮类型
    /// <summary>
    /// 设置当前的抽卡面板类型
    /// </summary>
    /// <param name="eLotteryType"> 抽奖表格ID</param>
    private void UpdateCurLotteryBoardType(ECardLotteryType eLotteryType)
    {
        // 抽卡转表
        CSVLotteryType.Item item = CSVLotteryType.Instance().GetItem((int)eLotteryType);
        // Update also calls this, so a missing row simply leaves the buttons as they were.
        if (item == null)
        {
            return;
        }

        int nBoardType = 0;
        // A non-numeric board type logs an error and leaves the buttons unchanged.
        if (!int.TryParse(item.strBoardType, out nBoardType))
        {
            Debug.LogError("CSVLotteryType strBoardType error");
            return;
        }

        // Board type 1 builds one common button, type 2 builds two, and type 3 uses the fixed
        // m_kBtnBuySingleType. Any other value changes nothing.
        switch ((ELotteryBoardType)nBoardType)
        {
            case ELotteryBoardType.LBT_1: UpdateCurLotteryBoardType1();
                break;
            case ELotteryBoardType.LBT_2: UpdateCurLotteryBoardType2();
                break;
            case ELotteryBoardType.LBT_3: UpdateCurLotteryBoardType3();
                break;
            default:
                break;
        }
    }

    // 只是购买一次按钮
    private void UpdateCurLotteryBoardType1()
    {
        string strBtnLabel = ConstString.UI_CardShop_Notice05;

        // Entry 0 of each list describes the single draw. The click lambda below parses
        // strBuyCount[0] only when the button is clicked.
        string[] strsCost = m_kItem.strCost.Split(' ');
        string[] strsBuyCount = m_kItem.strBuyCount.Split('|');

        // Created lazily and reused, because Update calls this again on every asset change.
        if (m_kComButton1 == null)
        {
            m_kComButton1 = Singleton<UIManager>.Instance().GetCommonButton(gameObject);
        }

        // 单抽
        ResData resCostSingle = SYSInfoSystem.Instance().FillResData(strsCost[0]);
        // 普通只能单抽，其他抽卡，如果是免费抽奖则有次数限制；如果不是，没次数限制
        string strBtnContentSingle = string.Empty;
        // A normal draw shows the remaining free count against the fixed total of Total_Free_Count
        // (5).
        if (m_eLotteryType == ECardLotteryType.CLT_Normal)
        {
            strBtnContentSingle = string.Format(ConstString.UI_CardShop_Free, SYSInfoSystem.Instance().GetFreeLotteryCount(), Total_Free_Count);
        }
        else if (m_eLotteryType >= ECardLotteryType.CLT_LuckyBag_1 && m_eLotteryType <= ECardLotteryType.CLT_LuckyBag_50)
        {
            string buyContent = string.Empty;
            // A cost with no reward type means the bag is free. Either text is formatted with the
            // bag's left buy count and its upper limit.
            if (resCostSingle.eType == ERewardType.ERT_None)
            {
                buyContent = ConstString.UI_CardShop_Free;
            }
            else
            {
                buyContent = ConstString.UI_CardShop_Buy;
            }
            strBtnContentSingle = string.Format(buyContent, Singleton<SYSLuckyBag>.Instance().GetLeftBuyCount((int)m_eLotteryType - (int)ECardLotteryType.CLT_LuckyBag_1), Singleton<SYSLuckyBag>.Instance().GetUpperLimitCount((int)m_eLotteryType - (int)ECardLotteryType.CLT_LuckyBag_1));
        }
        EButtonBgType eBtnBgTypeSingle = EButtonBgType.EBBT_NormalYellow;
        m_kComButton1.SetStaticData(eBtnBgTypeSingle,
            () =>
            {
                // nBtnIndex 1 makes OnBuyGoods read cost entry 0, matching this button's cost.
                OnBuyBoardType1(int.Parse(strsBuyCount[0]), 1);
            },
            strBtnContentSingle,
            string.Empty,
            strBtnLabel);
        int nParamSingle = 0;
        // The resource sub-type is taken from the first cost parameter, or 0 when the cost has
        // none.
        if (resCostSingle.kParam != null && resCostSingle.kParam.Count >= 1)
        {
            nParamSingle = resCostSingle.kParam[0];
        }
        m_kComButton1.SetButtonState(resCostSingle.nCount, resCostSingle.eType, nParamSingle);
        // A lone button is centred, unlike the paired layout of board type 2.
        m_kComButton1.gameObject.transform.localPosition = new Vector3(0, -198, -3);

        // Hides a second button left over from an earlier board-type-2 build.
        if (m_kComButton2 != null)
        {
            m_kComButton2.gameObject.SetActive(false);
        }

        // The fixed button belongs to board type 3 only.
        m_kBtnBuySingleType.SetActive(false);
    }

    /// <summary>
    /// 单抽和多抽按钮状态
    /// </summary>
    private void UpdateCurLotteryBoardType2()
    {
        string strBtnLabel = ConstString.UI_CardShop_Notice05;

        string[] strsCost = m_kItem.strCost.Split(' ');
        string[] strsBuyCount = m_kItem.strBuyCount.Split('|');

        // 单抽
        if (m_kComButton1 == null)
        {
            m_kComButton1 = Singleton<UIManager>.Instance().GetCommonButton(gameObject);
        }

        ResData resCostSingle = SYSInfoSystem.Instance().FillResData(strsCost[0]);
        // The label uses the constant Single_Lottery, while the count actually drawn comes from
        // strBuyCount[0].
        string strBtnContentSingle = string.Format(ConstString.UI_CardShop_LotteryCount, Single_Lottery);
        m_kComButton1.SetStaticData(EButtonBgType.EBBT_NormalYellow,
            () =>
            {
                // Index 1 reads cost entry 0 in OnBuyGoods.
                OnBuyBoardType2(int.Parse(strsBuyCount[0]), 1);
            }, 
            strBtnContentSingle,
            string.Empty,
            strBtnLabel,
            false);

        // 十连抽
        if (m_kComButton2 == null)
        {
            m_kComButton2 = Singleton<UIManager>.Instance().GetCommonButton(gameObject);
        }
        ResData resCostMulti = SYSInfoSystem.Instance().FillResData(strsCost[1]);
        // The label uses Milt_Lottery (5); the draw count comes from strBuyCount[1].
        string strBtnContentMilt = string.Format(ConstString.UI_CardShop_LotteryCount, Milt_Lottery);
        m_kComButton2.SetStaticData(EButtonBgType.EBBT_NormalYellow,
            () =>
            {
                // Index 2 reads cost entry 1 in OnBuyGoods.
                OnBuyBoardType2(int.Parse(strsBuyCount[1]), 2);
            },
            strBtnContentMilt,
            string.Empty,
            strBtnLabel,
            false);

        // Unlike board type 1, no sub-type is passed here; it is always 0.
        m_kComButton1.SetButtonState(resCostSingle.nCount, resCostSingle.eType, 0);
        // The two buttons sit symmetrically, 72 units left and right of centre.
        m_kComButton1.transform.localPosition = new Vector3(-72, -198, -3);
        m_kComButton2.SetButtonState(resCostMulti.nCount, resCostMulti.eType, 0);
        m_kComButton2.transform.localPosition = new Vector3(72, -198, -3);

        m_kBtnBuySingleType.SetActive(false);
    }

    /// <summary>
    /// 猛将普通抽卡类型
    /// </summary>
    private void UpdateCurLotteryBoardType3()
    {
        // Board type 3 uses only the fixed button, so any common buttons from another layout are
        // hidden.
        if (m_kComButton1 != null)
        {
            m_kComButton1.gameObject.SetActive(false);
        }

        if (m_kComButton2 != null)
        {
            m_kComButton2.gameObject.SetActive(false);
        }

        int nNeedTotalCount = 0;
        string strIconTex = string.Empty;
        bool bResEnoguh = false;

        string[] strsCost = m_kItem.strCost.Split(' ');
        string[] strsBuyCount = m_kItem.strBuyCount.Split('|');
        string[] strsIconTex = m_kItem.strBtnTex.Split('|');

        // The count type selects entry 0 or 1 of the costs, buy counts and button textures
        // together.
        if (m_kLotteryCountType == ECardLotteryCountType.CLCT_Once)
        {
            ResData resCostSingle = SYSInfoSystem.Instance().FillResData(strsCost[0]);
            RenderUtility.LoadUITexture(m_kTexBox, strsIconTex[0], RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            nNeedTotalCount = resCostSingle.nCount;
            strIconTex = SYSInfoSystem.Instance().GetResourceTextureName(resCostSingle.eType);
            // CheckResource returns an empty string when the player can pay.
            bResEnoguh = string.IsNullOrEmpty(SYSInfoSystem.Instance().CheckResource(nNeedTotalCount, resCostSingle.eType));
            // Assigning onClick replaces the earlier handler, so repeated rebuilds from Update do
            // not stack clicks.
            UIEventListener.Get(m_kBtnBuySingleType).onClick = (kGo) =>
            {
                OnBuyBoardType3(int.Parse(strsBuyCount[0]), 1);
            };
        }
        else if (m_kLotteryCountType == ECardLotteryCountType.CLCT_Multiple)
        {
            ResData resCostMilt = SYSInfoSystem.Instance().FillResData(strsCost[1]);
            RenderUtility.LoadUITexture(m_kTexBox, strsIconTex[1], RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            nNeedTotalCount = resCostMilt.nCount;
            strIconTex = SYSInfoSystem.Instance().GetResourceTextureName(resCostMilt.eType);
            bResEnoguh = string.IsNullOrEmpty(SYSInfoSystem.Instance().CheckResource(nNeedTotalCount, resCostMilt.eType));
            UIEventListener.Get(m_kBtnBuySingleType).onClick = (kGo) =>
            {
                OnBuyBoardType3(int.Parse(strsBuyCount[1]), 2);
            };
        }

        // If the count type is neither once nor multiple, this loads an empty icon name and the
        // price shows 0.
        RenderUtility.LoadUITexture(m_kTexWeaponPrice, strIconTex);

        m_kBtnBuySingleType.SetActive(true);

        // 显示颜色
        string strNeedTotalCount = nNeedTotalCount.ToString();
        // Example: a cost of 300 that the player cannot pay shows "300" in red.
        if (!bResEnoguh)
        {
            strNeedTotalCount= SYSInfoSystem.Instance().SetColor(strNeedTotalCount, ETextColor.ETC_Red);
        }
        else
        {
            strNeedTotalCount = SYSInfoSystem.Instance().SetColor(strNeedTotalCount, ETextColor.ETC_White);
        }

        m_kLabWeaponPrice.text = strNeedTotalCount;
    }
    #endregion

    /// <summary>
    /// 免费开启的活动, 可能要用到
    /// </summary>
    public void UpdateActivityParam()
    {
        // Replaces the list on each call, so calling again refreshes the badges.
        m_lOpenActIds = Singleton<SYSLotteryCard>.Instance().OpenActivityIdsFilter(m_eLotteryType, Singleton<SYSLotteryCard>.Instance().m_lActivityType);
        // 排序 //
        m_lOpenActIds.Sort((int id1, int id2) =>
        {
            // The sort is ascending by activity type. Ids whose types are 3 and 1 end up as the
            // type-1 activity first.
            SYSAcivityBase act1 = Singleton<SYSActivitySystem>.Instance().GetAcivity(id1);
            SYSAcivityBase act2 = Singleton<SYSActivitySystem>.Instance().GetAcivity(id2);
            return act1.m_iAcivityType - act2.m_iAcivityType;
        });

        // The container shows only when at least one activity is open.
        m_kObjExtra.SetActive(m_lOpenActIds.Count > 0);
        for (int i = 0; i < m_kObjActivities.Count; ++i)
        {
            // With one open id and two badges, badge 0 shows and badge 1 is hidden.
            m_kObjActivities[i].SetActive(m_lOpenActIds.Count > i);
            if (m_lOpenActIds.Count > i)
            {
                SYSAcivityBase activity = Singleton<SYSActivitySystem>.Instance().GetAcivity(m_lOpenActIds[i]);
                string label = string.Empty;

                // Any activity type other than the three listed leaves the label empty.
                switch ((Product_Activity)activity.m_iAcivityType)
                {
                    //转盘抽奖
                    case Product_Activity.Product_Activity_Wheel: label = ConstString.UI_CardShop_ActivityExtra;
                        break;
                    //累积抽奖
                    case Product_Activity.Product_Activity_Accumu: label = ConstString.UI_CardShop_ActivityAccunmu;
                        break;
                    // 赢取额外道具武将
                    case Product_Activity.Product_Activity_WinExtra: label = ConstString.UI_CardShop_ActivityWeapon1;
                        break;
                }
                m_kLabActivities[i].text = label;
            }
        }
    }
    #endregion

    #region 监听事件处理
    /// <summary>
    /// 活动图标监听
    /// </summary>
    private void OnShowLotteryTips(GameObject go, bool press)
    {
        // Press opens a tip; release closes the last tip stored in m_kTip.
        if (press)
        {
            GameObject tipObj = Singleton<UIManager>.Instance().ShowTip();
            if (null == tipObj)
            {
                return;
            }
            m_kTip = tipObj.GetComponent<UITip>();
            // The tip sits 0.35 world units above the badge and keeps its own z.
            m_kTip.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + 0.35f,
                m_kTip.transform.position.z);

            int nActivityId = 0;
            // Only the first two badges map to ids. For any other object the tip stays open with
            // no text set.
            if (m_lOpenActIds.Count > 0 && go == m_kObjActivities[0])
            {
                nActivityId = m_lOpenActIds[0];
            }
            else if (m_lOpenActIds.Count > 1 && go == m_kObjActivities[1])
            {
                nActivityId = m_lOpenActIds[1];
            }
            else
            {
                return;
            }

            CSVActivity.Item act = CSVActivity.Instance().GetItem(nActivityId);
            if (null != act)
            {
                m_kTip.SetCommonText(SYSInfoSystem.Instance().GetNormalTextData(act.strDefaultTitle, act.strTip));
            }
        }
        else
        {
            if (null != m_kTip)
            {
                // Passing null to CloseTip closes the tip with no extra callback here.
                m_kTip.CloseTip(null);
            }
        }
    }

    /// <summary>
    /// 购买一次类按钮的逻辑
    /// </summary>
    /// <param name="nCount">抽几次，十连抽，或单抽</param>
    /// <param name="nBtnIndex">按钮序号</param>
    private void OnBuyBoardType1(int nCount, int nBtnIndex)
    {
        // All three board handlers forward unchanged to OnBuyGoods.
        OnBuyGoods(nCount, nBtnIndex);
    }

    /// <summary>
    /// 购买的类型
    /// </summary>
    /// <param name="nCount">抽几次，十连抽，或单抽</param>
    /// <param name="nBtnIndex">按钮序号</param>
    private void OnBuyBoardType2(int nCount, int nBtnIndex)
    {
        OnBuyGoods(nCount, nBtnIndex);
    }

    /// <summary>
    /// 购买的类型
    /// </summary>
    /// <param name="nCount">抽几次，十连抽，或单抽</param>
    /// <param name="nBtnIndex">按钮序号</param>
    private void OnBuyBoardType3(int nCount, int nBtnIndex = 1)
    {
        OnBuyGoods(nCount, nBtnIndex);
    }

    /// <summary>
    /// 只消耗一个资源的类型
    /// </summary>
    /// <param name="kGo"></param>
    private void OnBuySingleBtn(GameObject kGo)
    {
        OnBuyGoods((int)m_kLotteryCountType);
    }

    /// <summary>
    /// 确认猛将抽卡
    /// </summary>
    void OnConfirmBuyWeapon()
    {
        // The weapon result screen is shown first, then moved one unit along z.
        GameObject weaponGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_LotteryWeapon, false);
        weaponGo.transform.localPosition += new Vector3(0, 0, -1);
        UILotteryWeapon uiWeapon = weaponGo.GetComponent<UILotteryWeapon>();
        if (uiWeapon == null)
        {
            return;
        }
        
        // A count type other than once or multiple leaves ELW_None and an empty sound key.
        ELotterResOrWeaponCount eCount = ELotterResOrWeaponCount.ELW_None;
        string eKey = string.Empty;
        if (m_kLotteryCountType == ECardLotteryCountType.CLCT_Once)
        {
            eCount = ELotterResOrWeaponCount.ELW_One;
            eKey = "UIAudio/MWSingle";
        }
        else if (m_kLotteryCountType == ECardLotteryCountType.CLCT_Multiple)
        {
            eCount = ELotterResOrWeaponCount.ELW_Muiltiple;
            eKey = "UIAudio/MWMultiple";
        }
        
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, eKey);
        
        // The count enum is passed as an int, along with the decompose flag SYSMagicWeapon keeps
        // for the card shop.
        uiWeapon.SetData((int)eCount, Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_CARD_SHOP));
        
        // 第一次猛将抽卡是 新手引导
        if (m_bFirstBuyWeapon)
        {
            // Clearing the flag makes later weapon draws call this directly without the first-time
            // confirm dialog.
            m_bFirstBuyWeapon = false;
        }
        
        return;

    }

    /// <summary>
    /// 确认购买card pack
    /// </summary>
    void OnConfirmBuyLuckyBag()
    {
        
        // The lucky-bag id is the offset of the draw type from CLT_LuckyBag_1.
        Singleton<SYSLuckyBag>.Instance().OnBuyLuckyBagById((int)m_eLotteryType - (int)ECardLotteryType.CLT_LuckyBag_1);
    }

    /// <summary>
    /// 查找卡牌池
    /// </summary>
    /// <param name="go"></param>
    void OnShowLotteryPool(GameObject go)
    {
        // Opens the card-photo screen with 2 and the draw type as its arguments.
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, 2, (int)m_eLotteryType);
    }

    /// <summary>
    /// 显示资源掉落表格
    /// </summary>
    void OnShowResPool(GameObject kGo)
    {
        // For a lucky bag this gathers the rewards of every drop bag it lists. For other types the
        // list stays empty, yet the tip still opens.
        List<ResData> kDropResDatas = new List<ResData>();
        
        if (m_eLotteryType >= ECardLotteryType.CLT_LuckyBag_1 && m_eLotteryType <= ECardLotteryType.CLT_LuckyBag_50)
        {
            int luckyBagId = (int)m_eLotteryType - (int)ECardLotteryType.CLT_LuckyBag_1;
            List<int> bags = Singleton<SYSLuckyBag>.Instance().GetLuckyBagDropBags(luckyBagId);
            if (bags != null)
            {
                foreach (int dropBagId in bags)
                {
                    List<ResData> kResDatas = SYSInfoSystem.Instance().GetDropBagReward(dropBagId);
                    kDropResDatas.AddRange(kResDatas);   
                }
            }

        }
        

        TipRewardsData kResPanelContent = SYSInfoSystem.Instance().GetNormalRewardsData(ConstString.Lucky_Bag_Reward_Title, ConstString.Lucky_Bag_Reward_Des, kDropResDatas);
        
        // The return of ShowTip is used without a null check here, unlike in OnShowLotteryTips.
        GameObject tipObj = Singleton<UIManager>.Instance().ShowTip();
        UITip uiTip = tipObj.GetComponent<UITip>();
        uiTip.SetRewardsTip(kResPanelContent);
    }

    /// <summary>
    /// 获取类型对应的内容
    /// </summary>
    /// <param name="sourceStr"></param>
    /// <returns></returns>
    private string GetStrContentByType(string sourceStr, ECardLotteryType eLotType, ECardLotteryCountType eLotCountType)
    {
        // Split always returns at least one element, so an empty source gives "". Example: "A|B"
        // yields "B" for a multiple weapon draw and "A" for anything else.
        string[] strsTitles = sourceStr.Split('|');
        string strShowTitle = strsTitles.Length > 0 ? strsTitles[0] : string.Empty;

        // 如果是多次，猛将抽卡，显示第二个
        if (eLotCountType == ECardLotteryCountType.CLCT_Multiple && strsTitles.Length > 1 && eLotType == ECardLotteryType.CLT_Weapon)
        {
            strShowTitle = strsTitles[1];
        }
        return strShowTitle;
    }
    #endregion

    #region 功能体
    /// <summary>
    /// 抽奖。参数标识命令。    
    ///  <param name="nBtnIndex index">消耗宿主</param>
    /// </summary>
    private void OnBuyGoods(int nTimes, int nBtnIndex = 1)
    {
        // The next screen is worked out before any checks. It is used only by the single
        // normal-family draw.
        FULLSCREENUI eNextStatus = GetNextStep(m_eLotteryType);
        
        string[] strsCost = m_kItem.strCost.Split(' ');
        // nBtnIndex is 1-based: button 1 reads strCost entry 0 and button 2 reads entry 1.
        ResData resCost = SYSInfoSystem.Instance().FillResData(strsCost[nBtnIndex - 1]);

        int nType;
        // When the reward main type parses, the draw stops unless there is room for nTimes rewards
        // of that type. An unparsable type skips this check.
        if (int.TryParse(m_kItem.strRewardMainType, out nType))
        {
            if (!SYSInfoSystem.Instance().CheckResourceSpace((ERewardType)nType, nTimes))
            {
                return;
            }
        }

        // 如果资源不够，弹出购买框
        string strFaild = string.Empty;
        ERewardType eType = resCost.eType;
        // Reset on every call so a sub-type from an earlier cost does not carry over.
        m_nPriceSubType = 0;
        if (resCost.kParam != null && resCost.kParam.Count >= 1)
        {
            m_nPriceSubType = resCost.kParam[0];
        }
        strFaild = SYSInfoSystem.Instance().CheckResource(resCost.nCount, eType, m_nPriceSubType);
        if (!string.IsNullOrEmpty(strFaild))
        {
            // Kept for OnShowBuyGoodsUI, which runs if the player accepts the dialog.
            m_eNeedPriceType = eType;

            string strColorResName = SYSInfoSystem.Instance().SetColor(SYSInfoSystem.Instance().GetResourceName(m_eNeedPriceType, m_nPriceSubType), ETextColor.ETC_Red);
            // 如果能再商城购买
            if (SYSInfoSystem.Instance().IsResCanBuyInShop(m_eNeedPriceType, m_nPriceSubType))
            {
                // A resource the shop sells gets a confirm dialog leading to the buy screen; any
                // other missing resource only gets a notice.
                Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop02, strColorResName),
                    OnShowBuyGoodsUI);
            }
            else
            {
                // 不能再商城购买
                SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_ResourceNotEnough, strColorResName));
            }
            return;
        }

        switch (m_eLotteryType)
        {
            // 1：普通抽卡 2：钻石抽卡 3：神将宝库 4:吴将抽卡 5：蜀将抽卡 6：魏将抽卡
            case ECardLotteryType.CLT_Normal:
            case ECardLotteryType.CLT_RMB:
            case ECardLotteryType.CLT_GOD:
            case ECardLotteryType.CLT_Wei:
            case ECardLotteryType.CLT_Shu:
            case ECardLotteryType.CLT_Wu:
            case ECardLotteryType.CLT_Qun:
                // The draw type is broadcast before either path, so listeners see it even when a
                // confirm dialog follows.
                MessageHelper.Broadcast(MessageName.MN_LotteryTypeChange, (int)m_eLotteryType);
                // Any count other than 1 (for example 5 from strBuyCount) goes through a confirm
                // that the parent card shop handles; a count of 1 opens the next screen directly.
                if (nTimes != Single_Lottery)
                {
                    Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.BUY_FIVE_CARDS, m_kCardShop.OnConfirm);
                }
                else
                {
                    //发送抽卡类型
                    MessageHelper.Broadcast(MessageName.MN_LotteryTimesChange, nTimes);
                    // The second argument is true only when the next screen is UI_LOTTERY_CARD.
                    Singleton<UIManager>.Instance().ShowUI(eNextStatus, eNextStatus == FULLSCREENUI.UI_LOTTERY_CARD);
                }
                break;
            case ECardLotteryType.CLT_Weapon:
                if (m_bFirstBuyWeapon)
                {
                    Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CardShop01, OnConfirmBuyWeapon);
                }
                else
                {
                    OnConfirmBuyWeapon();
                }
                break;
            default:
                // Lucky bags are handled in the default branch by range; any other type does
                // nothing here.
                if (m_eLotteryType >= ECardLotteryType.CLT_LuckyBag_1 && m_eLotteryType <= ECardLotteryType.CLT_LuckyBag_50)
                {
                    
                    // Zero or fewer purchases left shows a notice naming the bag instead of
                    // buying.
                    if (Singleton<SYSLuckyBag>.Instance().GetLeftBuyCount((int)m_eLotteryType - (int)ECardLotteryType.CLT_LuckyBag_1) <= 0)
                    {
                        // 提示不够卡包
                        string luckyBagName = Singleton<SYSLuckyBag>.Instance().GetLuckyBagName((int)m_eLotteryType - (int)ECardLotteryType.CLT_LuckyBag_1);
                        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Lucky_Bag_Not_Enough, luckyBagName));
                    }
                    else
                    {
                        OnConfirmBuyLuckyBag();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 获取下个界面的名称
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    private FULLSCREENUI GetNextStep(ECardLotteryType eType)
    {
        // Stays UI_NONE for types outside the two cases below.
        FULLSCREENUI eStatus = FULLSCREENUI.UI_NONE;
        // 普通、钻石、神将宝库抽奖的跳转界面为UI_LOTTERY_CARD
        if (m_eLotteryType >= ECardLotteryType.CLT_Normal && m_eLotteryType <= ECardLotteryType.CLT_Qun)
        {
            eStatus = FULLSCREENUI.UI_LOTTERY_CARD;
        }

        // 猛将抽卡
        if (m_eLotteryType == ECardLotteryType.CLT_Weapon)
        {
            eStatus = FULLSCREENUI.UI_LotteryWeapon;
        }

        return eStatus;
    }

    /// <summary>
    /// 显示资源购买界面
    /// </summary>
    void OnShowBuyGoodsUI()
    {
        // The buy screen is parented to the card shop, using the resource stored by OnBuyGoods.
        Singleton<UIManager>.Instance().ShowBuyGoodsUI(m_kCardShop.gameObject, m_eNeedPriceType, m_nPriceSubType);
    }

    /// <summary>
    /// 显示抽卡池 或者显示资源副本掉落表格
    /// </summary>
    private void ShowPoolBtn()
    {
        // The seven normal-family types show the card pool, lucky bags show the resource pool, and
        // every other type shows neither.
        if (m_eLotteryType == ECardLotteryType.CLT_Normal || m_eLotteryType == ECardLotteryType.CLT_RMB || m_eLotteryType == ECardLotteryType.CLT_GOD
            || m_eLotteryType == ECardLotteryType.CLT_Wei || m_eLotteryType == ECardLotteryType.CLT_Shu || m_eLotteryType == ECardLotteryType.CLT_Wu
            || m_eLotteryType == ECardLotteryType.CLT_Qun)
        {
            m_kBtnCardPool.gameObject.SetActive(true);
            m_kBtnResPool.gameObject.SetActive(false);
        }
        else if (m_eLotteryType >= ECardLotteryType.CLT_LuckyBag_1 && m_eLotteryType <= ECardLotteryType.CLT_LuckyBag_50)
        {
            m_kBtnCardPool.gameObject.SetActive(false);
            m_kBtnResPool.gameObject.SetActive(true);
        }
        else
        {
            m_kBtnCardPool.gameObject.SetActive(false);
            m_kBtnResPool.gameObject.SetActive(false);
        }
    }
    #endregion 功能体

    #endregion

    #region 消息

    void OnLuckyBagLeftCountChange(int nId)
    {
        // Messages for other bags are ignored. Example: nId 2 matches only the type two steps
        // above CLT_LuckyBag_1.
        if (nId + (int)ECardLotteryType.CLT_LuckyBag_1 != (int)m_eLotteryType)
        {
            return;
        }

        // Only the text on button 1 is rebuilt; its cost state and click handler stay as they are.
        string[] strsCost = m_kItem.strCost.Split(' ');
        ResData resCost = SYSInfoSystem.Instance().FillResData(strsCost[0]);
        // 普通只能单抽，其他抽卡，如果是免费抽奖则有次数限制；如果不是，没次数限制
        string strBtnContentSingle = string.Empty;
        string buyContent = string.Empty;
        if (resCost.eType == ERewardType.ERT_None)
        {
            buyContent = ConstString.UI_CardShop_Free;
        }
        else
        {
            buyContent = ConstString.UI_CardShop_Buy;
        }
        strBtnContentSingle = string.Format(buyContent, Singleton<SYSLuckyBag>.Instance().GetLeftBuyCount(nId), Singleton<SYSLuckyBag>.Instance().GetUpperLimitCount(nId));

        // The updated text shows the same left count and upper limit as in board type 1.
        m_kComButton1.SetButtonContent(strBtnContentSingle, string.Empty, string.Empty);
    }

    /// <summary>
    /// Same id filter, but the text always uses the free format regardless of cost.
    /// </summary>
    void OnLuckyBagLeftCountDecrease(int nId)
    {
        if (nId + (int)ECardLotteryType.CLT_LuckyBag_1 != (int)m_eLotteryType)
        {
            return;
        }
        string strBtnContentSingle = string.Format(ConstString.UI_CardShop_Free, Singleton<SYSLuckyBag>.Instance().GetLeftBuyCount(nId), Singleton<SYSLuckyBag>.Instance().GetUpperLimitCount(nId));
        
        m_kComButton1.SetButtonContent(strBtnContentSingle, string.Empty, string.Empty);
    }

    void AddListener()
    {
        // Only lucky-bag panels subscribe, so only they react to left-count changes.
        if (m_eLotteryType >= ECardLotteryType.CLT_LuckyBag_1 && m_eLotteryType <= ECardLotteryType.CLT_LuckyBag_50)
        {
            MessageHelper.AddListener<int>(MessageName.MN_LuckyBagLeftCountChange, OnLuckyBagLeftCountChange);
        }
    }

    void RemoveListener()
    {
        if (m_eLotteryType >= ECardLotteryType.CLT_LuckyBag_1 && m_eLotteryType <= ECardLotteryType.CLT_LuckyBag_50)
        {
            MessageHelper.RemoveListener<int>(MessageName.MN_LuckyBagLeftCountChange, OnLuckyBagLeftCountChange);
        }
    }
    #endregion
}
