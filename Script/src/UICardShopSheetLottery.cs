/*
 * Shows a nine-cell lottery sheet for the currently open sheet-type activity and lets the player
 * draw once or reset the sheet. OnEnable reads the activity's card pools and its draw and refresh
 * costs, registers a CSReqSheetLottery with SYSLotteryCard and requests sheet info. The reply
 * reaches OnSheetInfoReceive through the listener added in Awake; it rebuilds each cell's reward,
 * the obtained flags and the line conditions, then RefreshTipContent and RefreshUI redraw the
 * icons, buttons and line effects. Update watches the asset dirty flag so the buttons are rebuilt
 * when the player's assets change.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;
using Protocol = sanguoprotocol;


public class UICardShopSheetLottery : MonoBehaviour
{
    /// <summary>
    /// Caps the tip label at the newest five entries of the tip list.
    /// </summary>
    const int Max_Notice_Num = 5;

    public List<GameObject> m_kItemSlot;
    public GameObject m_kObjCard;
    public GameObject m_kObjParent;
    private UICommonButton m_kBtnFreshSheet;
    private UICommonButton m_kBtnConfirm;
    public UILabel m_kLabTip;
    public UISprite m_kSprTipBg;
    public GameObject m_kFXLine1;
    public GameObject m_kFXLine2;
    public List<GameObject> m_kListLine = new List<GameObject>();
    public List<GameObject> m_kListLineSingleFX = new List<GameObject>();
    /// <summary>
    /// One icon per slot, created once by InitUI and reused on every later refresh.
    /// </summary>
    private List<UIResIcon> m_kItems = new List<UIResIcon>();
    /// <summary>
    /// Keyed by zero-based cell index (cell 1 is key 0). RefreshUI reads key i for every slot, so
    /// each slot index must have been filled by a config row before it runs, or the lookup throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<int, ResData> m_kItemsResData = new Dictionary<int, ResData>();
    private List<int> m_kCardPools = new List<int>();
    /// <summary>
    /// Sequential integer keys map to "a|b" strings naming two one-based cells that form a line.
    /// </summary>
    private Dictionary<int, string> m_kDicCondition = new Dictionary<int, string>();
    /// <summary>
    /// One-based indices of obtained cells, replaced wholesale by each reply.
    /// </summary>
    private List<int> m_kListObtain = new List<int>();
    public UILabel m_kLabRewardCount;
    public UITexture m_kTexReward;
    public UILabel m_kLabExReward;
    private bool m_kSheetoOpen;
    private int m_kSheetCost;
    private int m_kSheetCostType;
    private int m_kFreshCost;
    private int m_kFreshCostType;
    /// <summary>
    /// Set after a refresh request; the next reply with an empty obtained list shows the success
    /// notice once and clears it.
    /// </summary>
    private bool m_bFreshFlag;
    private int m_kActivityId;
    private int m_kLuckyPoint;
    /// <summary>
    /// Snapshot of the asset dirty counter, compared each frame in Update.
    /// </summary>
    private int m_nAssetsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
    private float m_fOffset;
    // 已获得的道具
    static bool[] itemObtainTable = new bool[9];
    /////////////////////////////////////////////////////////////////////
    void Awake()
    {
        // Paired with the removal in OnDestroy so the handler does not outlive this component.
        MessageHelper.AddListener<int, List<int>, int>(MessageName.MN_LotterySheetGetSheetInfo, OnSheetInfoReceive);
        // Integer arithmetic: at 1280x720, 1280*640/720 = 1137, Max(1137, 960) = 1137, -(1137/2) =
        // -568, plus 485 gives -83 plus the DPI offset. At 1024x768 the width term is 853, so 960
        // wins and the result is 5 plus the DPI offset.
        m_fOffset = -(Math.Max(Screen.width * 640 / Screen.height, 960) / 2) + 485 + SYSInfoSystem.Instance().GetSpecialDPIOffset();
        // Only x takes the offset; y and z are reset to 8 and 0.
        m_kObjCard.transform.localPosition = new Vector3(m_kObjCard.transform.localPosition.x + m_fOffset, 8f, 0f);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int, List<int>, int>(MessageName.MN_LotterySheetGetSheetInfo, OnSheetInfoReceive);
    }

    public void OnSheetInfoReceive(int sID, List<int> sInfo, int luckyPoint)
    {
        // Every flag is cleared first, so only cells listed in this reply end up marked as
        // obtained.
        Array.Clear(itemObtainTable, 0, itemObtainTable.Length);
        m_kListObtain = sInfo;
        m_kDicCondition.Clear();
        int index = 0;
        // An empty obtained list right after a refresh request means the sheet was reset.
        if (sInfo.Count == 0 && m_bFreshFlag)
        {
            m_bFreshFlag = false;
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Refresh_Success);
        }

        foreach (var v in CSVSheetLottery.Instance().m_kItems.Values)
        {
            // Only cells 1 to 9 are stored. Existing keys are overwritten, and keys this sheet
            // does not supply keep their earlier values.
            if (v.nSheetId == sID && v.nCellIdx > 0 && v.nCellIdx < 10)
            {
                ResData resData = SYSInfoSystem.Instance().FillResData(v.strReward);
                if (!m_kItemsResData.ContainsKey(v.nCellIdx - 1))
                {
                    m_kItemsResData.Add(v.nCellIdx - 1, resData);
                }
                else
                {
                    m_kItemsResData[v.nCellIdx - 1] = resData;
                }
            }
            // "0" marks a row with no line condition. Consecutive values become pairs: "1|5|9"
            // yields "1|5" at key 0 and "5|9" at key 1. Any value after the third is ignored.
            if (v.nSheetId == sID && v.strLineRewardLimit != "0")
            {
                string[] arr = v.strLineRewardLimit.Split('|');
                if (arr.Length > 1)
                {
                    m_kDicCondition[index] = arr[0] + "|" + arr[1];
                    ++index;
                }
                if (arr.Length > 2)
                {
                    m_kDicCondition[index] = arr[1] + "|" + arr[2];
                    ++index;
                }
            }
        }

        foreach (int item in sInfo)
        {
            // Each entry must be between 1 and 9. Any other value throws IndexOutOfRangeException
            // on the nine-element table.
            itemObtainTable[item - 1] = true;
        }
        m_kLuckyPoint = luckyPoint;
        RefreshTipContent();
        RefreshUI();
    }

    private void RefreshTipContent()
    {
        List<string> tipList = Singleton<SYSLotteryCard>.Instance().GetSheetLotteryTipList();
        if (tipList == null || tipList.Count == 0)
        {
            m_kLabTip.text = string.Empty;
        }
        else
        {
            List<string> tempList = new List<string>();
            // Collects up to five tips, starting from the end of the list and working backwards.
            for (int i = 0; i < Max_Notice_Num; i++)
            {
                if (tipList.Count - 1 - i >= 0)
                {
                    tempList.Add(tipList[tipList.Count - 1 - i]);
                }
                else
                {
                    break;
                }
            }

            m_kLabTip.text = string.Empty;
            // Each entry is prepended. Every entry except the first gets a trailing newline, so
            // for tips A to G the label reads "C\nD\nE\nF\nG", with the last tip at the bottom and
            // no trailing newline.
            for (int i = 0; i < tempList.Count; ++i)
            {
                string content = tempList[i];
                if (i != 0)
                {
                    content += "\n";
                }
                m_kLabTip.text = content + m_kLabTip.text;
            }
            m_kSprTipBg.gameObject.SetActive(m_kLabTip.text != string.Empty);
            // 公告高度加15
            m_kSprTipBg.transform.localScale = new Vector3(380, m_kLabTip.relativeSize.y * m_kLabTip.transform.localScale.y + 15f, 1);
        }
    }

    void OnEnable()
    {
        ActivityInfo activityInfo = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        ActivityInfoData cardShopAct = null;
        if (activityInfo != null)
        {
            // Takes the first activity of the sheet-lottery type, if any.
            cardShopAct = activityInfo.kActivityInfo.Find(value => value.iType == (int)EActivityType.EAT_LotterySheet);
        }
        // With no open activity, the cost fields, the open flag and m_kActivityId keep their
        // previous values. The request below is still sent with that id, which is zero initially.
        if (cardShopAct != null && Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(cardShopAct.iID))
        {
            m_kSheetoOpen = true;
            m_kActivityId = cardShopAct.iID;
            CSVActivity.Item kCSVActItem = CSVActivity.Instance().GetItem(cardShopAct.iID);
            // Every element must parse as an integer, or int.Parse throws.
            string[] cardPool = kCSVActItem.strParam1.Split('|');
            m_kCardPools.Clear();
            foreach (string str in cardPool)
            {
                m_kCardPools.Add(int.Parse(str));
            }
            {
                // Element 0 is the cost type and element 2 the amount; element 1 is not read here.
                string[] str = kCSVActItem.strParam2.Split('|');
                m_kSheetCostType = int.Parse(str[0]);
                m_kSheetCost = int.Parse(str[2]);
                {
                    string[] _str = kCSVActItem.strParam3.Split('|');
                    m_kFreshCostType = int.Parse(_str[0]);
                    m_kFreshCost = int.Parse(_str[2]);
                }
            }
        }
        {
            var cs = new CSReqSheetLottery();
            cs.activity_id = m_kActivityId;
            Singleton<SYSLotteryCard>.Instance().SetLotSheetId(cs);
            // Passing false marks this as a plain info request; OnReqFreshSheet passes true for a
            // reset.
            Singleton<SYSLotteryCard>.Instance().OnRequesGetSheetInfo(false);
        }
    }

    private void RefreshUI()
    {
        InitUI();
        m_kSprTipBg.gameObject.SetActive(m_kLabTip.text != string.Empty);
        for (int i = 0; i < m_kItemSlot.Count; ++i)
        {
            var resData = m_kItemsResData[i];
            m_kItems[i].SetResData(resData);
            // Scales are applied in sequence: weapon or not, then 0.95 for cells in any line
            // condition or 0.85 otherwise, and finally 1 for the centre slot (index 4, cell 5).
            if (resData.eType == ERewardType.RT_WeaponItem)
            {
                m_kItems[i].SetGameObjectScale(1.1025641f);
            }
            else
            {
                m_kItems[i].SetGameObjectScale(1f);
            }
            if (IsSpecailReward(i + 1))
            {
                m_kItems[i].SetGameObjectScale(0.95f);
            }
            else
            {
                m_kItems[i].SetGameObjectScale(0.85f);
            }
            if (i == 4)
            {
                m_kItems[i].SetGameObjectScale(1);
            }
            // Obtained cells are shown selected and disabled.
            m_kItems[i].SetSelect(itemObtainTable[i], false);
            m_kItems[i].SetEnable(!itemObtainTable[i]);
        }

        OnRefreshButton();

        // Clears every line and single-cell effect before re-evaluating. m_kListLineSingleFX needs
        // at least as many entries as m_kListLine.
        for (int i = 0; i < m_kListLine.Count; ++i)
        {
            m_kListLine[i].SetActive(false);
            m_kListLineSingleFX[i].SetActive(false);
        }
        m_kFXLine1.SetActive(false);
        m_kFXLine2.SetActive(false);

        // A line is shown only when both cells of its pair are obtained.
        foreach (KeyValuePair<int, string> item in m_kDicCondition)
        {
            string[] condition = item.Value.Split('|');
            bool bIsShowLine = true;
            for (int i = 0; i < condition.Length; ++i)
            {
                if (!m_kListObtain.Contains(int.Parse(condition[i])))
                {
                    bIsShowLine = false;
                }
            }
            if (bIsShowLine && condition.Length > 1)
            {
                ShowLines(int.Parse(condition[0]), int.Parse(condition[1]));
            }
        }

        if (m_kListLine[0].activeSelf && m_kListLine[4].activeSelf && m_kListLine[3].activeSelf)
        {
            m_kFXLine1.SetActive(true);
        }
        if (m_kListLine[1].activeSelf && m_kListLine[4].activeSelf && m_kListLine[2].activeSelf)
        {
            m_kFXLine2.SetActive(true);
        }

        int index = -1;
        for (int j = 0; j < m_kListObtain.Count; j++)
        {
            // GetSheetFxIndex returns -1 for cells that have no single-cell effect.
            index = Singleton<SYSLotteryCard>.Instance().GetSheetFxIndex(m_kListObtain[j]);
            if (index != -1)
            {
                m_kListLineSingleFX[index].SetActive(true);
            }
        }
    }

    /// <summary>
    /// nIndex is one-based. The method returns true if the cell appears in any line condition.
    /// </summary>
    private bool IsSpecailReward(int nIndex)
    {
        foreach (KeyValuePair<int, string> item in m_kDicCondition)
        {
            string[] condition = item.Value.Split('|');
            for (int i = 0; i < condition.Length; ++i)
            {
                if (nIndex == int.Parse(condition[i]))
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void InitUI()
    {
        // Icons are created only on the first call and parented under their slots, pushed forward
        // to z = -5.
        if (m_kItems.Count <= 0)
        {
            for (int i = 0; i < m_kItemSlot.Count; ++i)
            {
                m_kItems.Add(SYSInfoSystem.Instance().GetResIcon());
                UIManager.AddChild(m_kItemSlot[i], m_kItems[i].gameObject);
                m_kItems[i].gameObject.transform.localPosition = new Vector3(0f, 0f, -5f);
                m_kItems[i].gameObject.SetActive(true);
            }
        }

        ERewardType type = ERewardType.RT_None;
        int count = 0;
        // SYSLotteryCard fills the type and count through the ref parameters; they stay RT_None
        // and 0 otherwise.
        Singleton<SYSLotteryCard>.Instance().GetSheetLotteryLineReward(ref type, ref count);
        string txrPath = SYSInfoSystem.Instance().GetResourceTextureName(type, 0, -1);
        RenderUtility.LoadUITexture(m_kTexReward, txrPath);
        m_kLabRewardCount.text = "x" + count;
        m_kLabExReward.text = "(" + ConstString.UI_CardSheetShop_SpecialCount + "x1)";
    }

    void Update()
    {
        int dirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
        // Buttons are rebuilt only when the asset counter changes, not every frame.
        if (dirtyFlag != m_nAssetsDirtyFlag)
        {
            m_nAssetsDirtyFlag = dirtyFlag;
            OnRefreshButton();
        }
    }

    private void OnRefreshButton()
    {
        // Each button is created once and placed; its data and state are reapplied on every call.
        if (m_kBtnFreshSheet == null)
        {
            m_kBtnFreshSheet = Singleton<UIManager>.Instance().GetCommonButton(m_kObjParent);
            m_kBtnFreshSheet.transform.localPosition = new Vector3(120, -205, -3);
        }
        m_kBtnFreshSheet.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnFresh, ConstString.UI_CupCountryNotice50, string.Empty, ConstString.MoneyNotEnough);
        m_kBtnFreshSheet.SetButtonState(m_kFreshCost, (ERewardType)m_kFreshCostType, 0);

        if (m_kBtnConfirm == null)
        {
            m_kBtnConfirm = Singleton<UIManager>.Instance().GetCommonButton(m_kObjParent);
            m_kBtnConfirm.transform.localPosition = new Vector3(300, -205, -3);
        }
        m_kBtnConfirm.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnConfirm, ConstString.UI_CardShop_LotteryOnce, string.Empty, ConstString.UI_CardShop_Notice05);
        m_kBtnConfirm.SetButtonState(m_kSheetCost, (ERewardType)m_kSheetCostType, 0);

        // A positive lucky point total swaps the draw button's label and turns on its effect.
        if (m_kLuckyPoint > 0)
        {
            m_kBtnConfirm.SetButtonContent(ConstString.UI_CardSheetShop_Tip05, String.Empty, String.Empty);
            m_kBtnConfirm.SetFxShow(true);
        }
        else
        {
            m_kBtnConfirm.SetButtonContent(ConstString.UI_CardShop_LotteryOnce, String.Empty, String.Empty);
            m_kBtnConfirm.SetFxShow(false);
        }
    }

    private void OnConfirm()
    {
        if (!m_kSheetoOpen)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.out_of_buy_period);
            return;
        }

        // This broadcast happens before the card check, so it is sent even when CheckCard fails.
        MessageHelper.Broadcast(MessageName.MN_LotteryTypeChange, 1600);
        if (!Singleton<SYSLotteryCard>.Instance().CheckCard())
        {
            return;
        }

        // A non-empty result is shown as a notice and stops the draw.
        string path = SYSInfoSystem.Instance().CheckResource(m_kSheetCost, (ERewardType)m_kSheetCostType);
        if (path != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(path);
            return;
        }
        // No request is sent here. The request is registered with SYSLotteryCard and the
        // full-screen lottery UI is opened.
        var cs = new CSReqSheetLottery();
        cs.activity_id = m_kActivityId;
        MessageHelper.Broadcast(MessageName.MN_LotteryTimesChange, 1);
        // 玩家选中id
        Singleton<SYSLotteryCard>.Instance().SetLotSheetId(cs);
        // 切换界面
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_LOTTERY_CARD, true);
    }

    void OnFresh()
    {
        if (!m_kSheetoOpen)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.out_of_buy_period);
            return;
        }

        // The confirmation text includes the refresh cost's resource name and amount. The dialog
        // is pushed one unit forward in z, and its confirm and cancel events are wired below.
        var go = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop_SheetFreshConfirm, SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kFreshCostType), m_kFreshCost));
        go.gameObject.transform.localPosition += new Vector3(0, 0, -1);
        go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqFreshSheet;
        go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += CloseAskUI;
    }

    void OnReqFreshSheet()
    {
        if (!Singleton<SYSLotteryCard>.Instance().CheckCard())
        {
            return;
        }

        // The refresh cost is rechecked here, after confirmation, and a shortfall is shown as a
        // notice.
        string path = SYSInfoSystem.Instance().CheckResource(m_kFreshCost, (ERewardType)m_kFreshCostType);
        if (path != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(path);
            return;
        }

        var cs = new CSReqSheetLottery();
        cs.activity_id = m_kActivityId;
        Singleton<SYSLotteryCard>.Instance().SetLotSheetId(cs);
        Singleton<SYSLotteryCard>.Instance().OnRequesGetSheetInfo(true);
        // Set after the request; OnSheetInfoReceive shows the success notice on the resulting
        // empty reply.
        m_bFreshFlag = true;
    }

    private void CloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Corner cells 1, 3, 7 and 9 each pair with centre cell 5. Each pair lights its own segment
    /// plus the shared centre segment 4, and any other pair is ignored.
    /// </summary>
    private void ShowLines(int nID1, int nID2)
    {
        if (m_kListLine.Count < 5)
        {
            return;
        }
        if (nID1 == 1 && nID2 == 5)
        {
            m_kListLine[0].SetActive(true);
            m_kListLine[4].SetActive(true);
        }
        else if (nID1 == 3 && nID2 == 5)
        {
            m_kListLine[4].SetActive(true);
            m_kListLine[1].SetActive(true);
        }
        else if (nID1 == 5 && nID2 == 7)
        {
            m_kListLine[4].SetActive(true);
            m_kListLine[2].SetActive(true);
        }
        else if (nID1 == 5 && nID2 == 9)
        {
            m_kListLine[4].SetActive(true);
            m_kListLine[3].SetActive(true);
        }
    }
}

/// <summary>
/// Plain data holder for a start index, an end index and a speed.
/// </summary>
public class TreasureAniData
{
    public int m_nStartIndex;
    public int m_nEndIndex;
    public float m_fSpeed;
}
