/*
 * Shows a jigsaw activity of 35 cells for one set: the activity's date range and tip, progress
 * text, the cost of unlocking the next cell, the set's rewards, and a grid of cell textures,
 * coloured for unlocked cells and grey for the rest. Update polls two dirty counters, one from the
 * jigsaw system and one from the asset system, and rebuilds everything through RefreshUI when
 * either changes. Clicking the highlighted next cell opens a confirm box, and confirming checks
 * the stored costs and sends the unlock request. Once all cells are unlocked, the full card image
 * replaces the grid, with a finish effect when the completion follows a confirm made on this
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UIJigsawPanel : MonoBehaviour
{
    public GameObject m_kJigsawRoot;
    public UITexture m_kTexCard;
    public UITexture m_kTexCell;
    public GameObject m_kObjCurCell;
    public UIGrid m_kGrid;                  // 图片grid
    public GameObject m_kDetailRoot;
    public UILabel m_kLabTime;
    public UILabel m_kLabDesc;
    public UILabel m_kLabProgress;
    public GameObject m_kObjFinished;
    public GameObject m_kObjFinishedCard;
    public UIGrid m_kGridReward;            // 奖励列表

    private int m_nActivityID;
    private int m_nJigsawID;            // 套数
    /// <summary>
    /// Index of the next cell to unlock, which also equals the number of cells already unlocked; 35
    /// means the set is complete.
    /// </summary>
    private int m_nCurCellIndex;
    /// <summary>
    /// Index the player last confirmed; set in OnConfirmBox and reset to 0 on Start, enable and
    /// disable, it decides whether completion plays the finish effect.
    /// </summary>
    private int m_nLastCellIndex;
    /// <summary>
    /// Last dirty values seen by Update; -1 makes the first Update refresh whenever the systems
    /// report any other value.
    /// </summary>
    private int m_nDirtFlag = -1;
    private int m_nAssetsDirtyFlag = -1;
    /// <summary>
    /// Cells per set; also used to find a set's first table row.
    /// </summary>
    private int m_nCellCount = 35;

    public GameObject m_kFxFinishPingTu;
    /// <summary>
    /// Cell textures keyed 0 to 34, built on the first refresh that shows the grid and reused
    /// afterwards.
    /// </summary>
    private Dictionary<int, UITexture> m_kDicJigsaw = new Dictionary<int, UITexture>();
    /// <summary>
    /// Costs of the next unlock as read by the latest RefreshUI; OnConfirmBox checks these same
    /// entries.
    /// </summary>
    private List<ResData> m_kCostResData = new List<ResData>();
    public List<UILabel> m_kLabCost;
    public List<UITexture> m_kTexCostIcon;
    public GameObject m_kCostRoot;
    public UILabel m_kLabCostFinished;

    public GameObject m_kOutlineBtn;

    private List<UIResIcon> m_kListIcon = new List<UIResIcon>();
    /// <summary>
    /// Reward strings of the set, split on '|' into type and value fields; GetCardCsvId scans them
    /// too.
    /// </summary>
    private List<string> m_kRewardData = new List<string>();

    void Start()
    {
        m_kFxFinishPingTu.SetActive(false);
        m_nLastCellIndex = 0;
        // Registered once in Start; cell click handlers are set in the coroutine instead.
        UIEventListener.Get(m_kOutlineBtn).onClick = OnClickOutlineBtn;
    }

    /// <summary>
    /// Resetting the last index on enable and disable means the finish effect only plays for a
    /// completion that arrives while the panel stays open after a confirm.
    /// </summary>
    void OnEnable()
    {
        m_nLastCellIndex = 0;
        m_kFxFinishPingTu.SetActive(false);
    }

    void OnDisable()
    {
        m_nLastCellIndex = 0;
        m_kFxFinishPingTu.SetActive(false);
    }

    public void SetData(int nActivityID, int nJigsawID)
    {
        m_nActivityID = nActivityID;
        m_nJigsawID = nJigsawID;

        // Refreshes at once; Update may refresh again if the dirty counters have moved.
        RefreshUI();
    }

    /// <summary>
    /// Rebuilds every part of the panel from the jigsaw system state and the activity tables;
    /// SetData and Update both call it.
    /// </summary>
    private void RefreshUI()
    {
        JigsawItem kJigsawItemInfo = Singleton<SYSJigsawSystem>.Instance().GetJigsawItemInfo(m_nJigsawID);
        if (kJigsawItemInfo == null)
        {
            Debug.LogError("kJigsawItemInfo == null; m_nJigsawID = " + m_nJigsawID);
            return;
        }
        CSVActivityJigsawList.Item csvItem = null;
        // iCurCell 0 means nothing is unlocked yet, so the next cost is read from the set's first
        // row, (setId - 1) * 35 + 1; set 3, for example, starts at row 71.
        if (kJigsawItemInfo.iCurCell == 0)
        {
            m_nCurCellIndex = 0;
            csvItem = CSVActivityJigsawList.Instance().GetItem((((int)kJigsawItemInfo.iJigsawId - 1)) * m_nCellCount + 1);
        }
        else
        {
            // Otherwise iCurCell is the table row of the last unlocked cell: its nCellId becomes
            // the current index, and the next row, iCurCell + 1, holds the cost of the next cell.
            // A null row there skips the cost update below.
            csvItem = CSVActivityJigsawList.Instance().GetItem((int)kJigsawItemInfo.iCurCell);
            m_nCurCellIndex = csvItem.nCellId;

            csvItem = CSVActivityJigsawList.Instance().GetItem((int)kJigsawItemInfo.iCurCell + 1);
        }
        CSVActivity.Item csvActivity = CSVActivity.Instance().GetItem(m_nActivityID);
        System.DateTime startTime = Singleton<UT_TimeSystem>.Instance().GetTimeFromStringEx(csvActivity.strOpenTime);
        System.DateTime endTime = Singleton<UT_TimeSystem>.Instance().GetTimeFromStringEx(csvActivity.strCloseTime);
        // Dates are built as year/month/day with no zero padding, so month 3 prints as 3.
        string strStartTime = startTime.Year + "/" + startTime.Month + "/" + startTime.Day;
        string strEndTime = endTime.Year + "/" + endTime.Month + "/" + endTime.Day;
        m_kLabTime.text = strStartTime + " -- " + strEndTime;

        m_kLabDesc.text = csvActivity.strTip;
        // NGUI colour tags: red while cells remain, green once the index reaches 35; 12 unlocked
        // shows [FF0000]12/35.
        string strColor = "[FF0000]";
        if (m_nCurCellIndex >= m_nCellCount)
        {
            strColor = "[00FF00]";
        }
        
        m_kLabProgress.text = strColor + m_nCurCellIndex + "/" + m_nCellCount;
        if (m_nCurCellIndex < m_nCellCount)
        {
            m_kCostRoot.SetActive(true);
            m_kLabCostFinished.gameObject.SetActive(false);

            // 消耗
            if (csvItem != null)
            {
                m_kCostResData.Clear();
                // A cost column counts as empty when it is null, an empty string or the literal
                // text null or NULL; only two cost columns are read, so there are at most two
                // entries.
                if (csvItem.strCost1 != null && csvItem.strCost1 != string.Empty && csvItem.strCost1 != "null" && csvItem.strCost1 != "NULL")
                    m_kCostResData.Add(SYSInfoSystem.Instance().FillResData(csvItem.strCost1));
                if (csvItem.strCost2 != null && csvItem.strCost2 != string.Empty && csvItem.strCost2 != "null" && csvItem.strCost2 != "NULL")
                    m_kCostResData.Add(SYSInfoSystem.Instance().FillResData(csvItem.strCost2));

                // Each cost uses the label and icon slot with its own index, so m_kLabCost and
                // m_kTexCostIcon need as many entries as there are costs. kParam[0] picks the
                // resource for both the icon path and the owned amount.
                for (int i = 0; i < m_kCostResData.Count; i++)
                {
                    m_kLabCost[i].gameObject.SetActive(true);
                    m_kTexCostIcon[i].gameObject.SetActive(true);

                    string strPath = SYSInfoSystem.Instance().GetResourceTextureName(m_kCostResData[i].eType, 0, m_kCostResData[i].kParam[0], 0);
                    RenderUtility.LoadUITexture(m_kTexCostIcon[i], strPath,
                        RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

                    int nHaveNum = SYSInfoSystem.Instance().GetResourceNum(m_kCostResData[i].eType, m_kCostResData[i].kParam[0]);
                    string strNumcolor = "[00FF00]";
                    // An owned amount below the required count turns the numbers red, for example
                    // 3 owned of 5 needed; [-] closes the colour tag.
                    if (nHaveNum < m_kCostResData[i].nCount)
                    {
                        strNumcolor = "[FF0000]";
                    }
                    m_kLabCost[i].text = m_kCostResData[i].resIconData.strName + " : " + strNumcolor + StringHelper.NumberShorthand(nHaveNum) + "/" + StringHelper.NumberShorthand(m_kCostResData[i].nCount) + "[-]";

                }
                // Unused cost slots are hidden, so one cost after two leaves slot 1 hidden.
                if (m_kCostResData.Count < m_kLabCost.Count)
                {
                    for (int i = m_kCostResData.Count; i < m_kLabCost.Count; ++i)
                    {
                        m_kLabCost[i].gameObject.SetActive(false);
                        m_kTexCostIcon[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // At 35 or more the cost row gives way to the finished label.
            m_kCostRoot.SetActive(false);
            m_kLabCostFinished.gameObject.SetActive(true);

        }

        // icon
        CSVActivityJigsawConfig.Item csvJigsawItem = CSVActivityJigsawConfig.Instance().GetItem(m_nJigsawID);
        m_kRewardData.Clear();
        if (csvJigsawItem.strReward1 != null && csvJigsawItem.strReward1 != string.Empty && csvJigsawItem.strReward1 != "null" && csvJigsawItem.strReward1 != "NULL")
            m_kRewardData.Add(csvJigsawItem.strReward1);
        if (csvJigsawItem.strReward2 != null && csvJigsawItem.strReward2 != string.Empty && csvJigsawItem.strReward2 != "null" && csvJigsawItem.strReward2 != "NULL")
            m_kRewardData.Add(csvJigsawItem.strReward2);
        if (csvJigsawItem.strReward3 != null && csvJigsawItem.strReward3 != string.Empty && csvJigsawItem.strReward3 != "null" && csvJigsawItem.strReward3 != "NULL")
            m_kRewardData.Add(csvJigsawItem.strReward3);
        if (csvJigsawItem.strReward4 != null && csvJigsawItem.strReward4 != string.Empty && csvJigsawItem.strReward4 != "null" && csvJigsawItem.strReward4 != "NULL")
            m_kRewardData.Add(csvJigsawItem.strReward4);

        int nRewardCount = 0;
        if (m_kRewardData != null)
        {
            nRewardCount = m_kRewardData.Count;
        }

        // Reward icons are pooled like the cells: created only for the shortfall, scaled to 0.7
        // under the reward grid, and hidden when there are more icons than rewards.
        if (m_kListIcon.Count < nRewardCount)
        {
            int nAddNewCount = nRewardCount - m_kListIcon.Count;
            for (int i = 0; i < nAddNewCount; i++)
            {
                UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
                kIcon.transform.parent = m_kGridReward.transform;
                kIcon.transform.localPosition = new Vector3(0, 0, -1);
                kIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                m_kListIcon.Add(kIcon);
            }
        }
        for (int i = 0; i < m_kListIcon.Count; i++)
        {
            if (i < m_kRewardData.Count)
            {
                string[] kResData = m_kRewardData[i].Split(new char[] { '|' });
                // FillResData parses each reward string into the icon's data, and each icon gets a
                // tip.
                m_kListIcon[i].SetResData(SYSInfoSystem.Instance().FillResData(m_kRewardData[i]));
                m_kListIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
            else
                m_kListIcon[i].gameObject.SetActive(false);
        }
        m_kGridReward.repositionNow = true;

        // A finished set shows its completed markers and greys the reward grid.
        if (m_nCurCellIndex >= m_nCellCount)
        {
            m_kObjFinished.SetActive(true);
            m_kObjFinishedCard.SetActive(true);
            Singleton<UIManager>.Instance().SetGray(m_kGridReward.gameObject, true);
        }
        else
        {
            m_kObjFinished.SetActive(false);
            m_kObjFinishedCard.SetActive(false);
            Singleton<UIManager>.Instance().SetGray(m_kGridReward.gameObject, false);
        }

        // 拼图 逐渐展示
        RenderUtility.LoadUITexture(m_kTexCard, csvJigsawItem.strCardPath,
                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // Exactly 35 shows the whole card. The finish effect plays only when the last confirmed
        // index was 34, so the final cell was unlocked from this panel; the index then resets so
        // that later refreshes do not replay it.
        if (m_nCurCellIndex == m_nCellCount)
        {
            if (m_nLastCellIndex == m_nCellCount - 1)
            {
                m_kFxFinishPingTu.SetActive(true);
                m_nLastCellIndex = 0;
            }
            m_kTexCard.gameObject.SetActive(true);
            m_kGrid.gameObject.SetActive(false);
            m_kObjCurCell.SetActive(false);
        }
        else
        {
            m_kTexCard.gameObject.SetActive(false);
            m_kFxFinishPingTu.SetActive(false);

            m_kGrid.gameObject.SetActive(true);
            m_kObjCurCell.SetActive(true);
            // The first grid refresh clones the template 35 times; later refreshes only swap
            // textures on the existing cells.
            if (m_kDicJigsaw.Count == 0)
            {
                for (int i = 0; i < m_nCellCount; i++)
                {
                    // 生成
                    GameObject kGm = NGUITools.AddChild(m_kGrid.gameObject, m_kTexCell.gameObject);
                    UITexture kTex = kGm.GetComponent<UITexture>();

                    kTex.gameObject.transform.localScale = new Vector3(53, 63.5f, 1);

                    if (i < m_nCurCellIndex)
                    {
                        // Cell paths append the 1-based cell number and _Tex to the colour or grey
                        // prefix, so cell index 0 loads prefix + 1_Tex.
                        RenderUtility.LoadUITexture(kTex, csvJigsawItem.strColorPicItemPath + (i + 1) + "_Tex",
                                                                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    }
                    else
                    {
                        RenderUtility.LoadUITexture(kTex, csvJigsawItem.strGrayPicItemPath + (i + 1) + "_Tex",
                                                                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    }

                    m_kDicJigsaw.Add(i, kTex);
                    // All collider centres start at z 0; the coroutine later offsets only the
                    // current cell's.
                    m_kDicJigsaw[i].gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
                }
                m_kGrid.repositionNow = true;
            }
            else if (m_kDicJigsaw.Count == m_nCellCount)
            {
                for (int i = 0; i < m_nCellCount; i++)
                {
                    if (i < m_nCurCellIndex)
                    {
                        RenderUtility.LoadUITexture(m_kDicJigsaw[i], csvJigsawItem.strColorPicItemPath + (i + 1) + "_Tex",
                                                                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    }
                    else
                    {
                        RenderUtility.LoadUITexture(m_kDicJigsaw[i], csvJigsawItem.strGrayPicItemPath + (i + 1) + "_Tex",
                                                                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    }

                    m_kDicJigsaw[i].gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
                }
            }
            else
            {
                // A partly built dictionary is logged and the refresh stops before the selection
                // coroutine.
                Debug.LogError("m_kDicJigsaw.Count = " + m_kDicJigsaw.Count);
                return;
            }
            m_kGrid.repositionNow = true;

            // The coroutine is started on Game.Instance(), not on this component, and places the
            // highlight a frame later.
            Game.Instance().StartCoroutine(_RefreshSelectAndClick());
        }
    }

    private IEnumerator _RefreshSelectAndClick()
    {
        // One frame of delay lets the grid apply repositionNow before cell positions are read.
        yield return null;

        if (m_nCurCellIndex < m_nCellCount)
        {
            // The highlight is positioned in the panel's space by summing the jigsaw root, grid
            // and cell local positions.
            m_kObjCurCell.transform.localPosition = m_kJigsawRoot.transform.localPosition
                + m_kGrid.gameObject.transform.localPosition + m_kDicJigsaw[m_nCurCellIndex].gameObject.transform.localPosition;
            // Only the current cell gets the click handler here; earlier cells keep older
            // handlers, which OnClickCell ignores because it compares the clicked object with the
            // current cell.
            UIEventListener.Get(m_kDicJigsaw[m_nCurCellIndex].gameObject).onClick = OnClickCell;
            // The previously confirmed cell's collider goes back to z 0 and the current one moves
            // to z -5, so only one cell keeps the offset.
            m_kDicJigsaw[m_nLastCellIndex].gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            m_kDicJigsaw[m_nCurCellIndex].gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0, -5);
        }
    }

    void Update()
    {
        // Either counter changing triggers a full RefreshUI, so an asset change also updates the
        // owned amounts and cost colours.
        if (m_nDirtFlag != Singleton<SYSJigsawSystem>.Instance().GetJigsawInfoDirtyFlag()
            || m_nAssetsDirtyFlag != SYSInfoSystem.Instance().GetAssetDirty())
        {
            m_nDirtFlag = Singleton<SYSJigsawSystem>.Instance().GetJigsawInfoDirtyFlag();
            m_nAssetsDirtyFlag = SYSInfoSystem.Instance().GetAssetDirty();

            RefreshUI();
        }
    }
    private void OnClickCell(GameObject kGm)
    {
        // Clicks on any cell other than the current one are ignored.
        if (kGm == m_kDicJigsaw[m_nCurCellIndex].gameObject)
        {
            Debug.Log("clicked");

            GameObject kObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Jigsaw_Text01);

            // Both handlers are added to the confirm box that ShowConfirmAskUI returns, once for
            // each click.
            kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmBox;
            kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseBox;
        }
    }

    /// <summary>
    /// Checks the costs stored by the latest refresh; the first failure shows its message and stops
    /// without sending.
    /// </summary>
    private void OnConfirmBox()
    {
        for (int i = 0; i < m_kCostResData.Count; i++)
        {
            string error = SYSInfoSystem.Instance().CheckResource(m_kCostResData[i].nCount, m_kCostResData[i].eType, m_kCostResData[i].kParam[0]);
            if (!string.IsNullOrEmpty(error))
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(error);
                return;
            }
        }
        // Remembering the index before sending lets the next RefreshUI detect the completion and
        // reset this cell's collider.
        m_nLastCellIndex = m_nCurCellIndex;
        Singleton<SYSJigsawSystem>.Instance().SendActiveCell(m_nActivityID);
        
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_JIGSAW_INFO, 0.5f, 3.0f);
    }

    private void OnCloseBox()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    private void OnClickOutlineBtn(GameObject kGo)
    {
        // Shows the tip for the card found among the rewards and passes whether it is already
        // collected.
        Singleton<SYSCardSystem>.Instance().ShowCardTip(this.GetCardCsvId(), Singleton<SYSCardSystem>.Instance().Collected(this.GetCardCsvId()), true, false);
    }

    /// <summary>
    /// Returns the value of the first reward whose type field is 1 and whose value is not 0, so
    /// 1|2005|1 gives 2005; with no such reward it returns 0. int.Parse throws if either of the
    /// first two fields is not a whole number.
    /// </summary>
    private int GetCardCsvId()
    {
        for (int i = 0; i < m_kRewardData.Count; i++)
        {
            string[] strInfo = m_kRewardData[i].Split(new char[] { '|' });
            int type = int.Parse(strInfo[0]);
            int value = int.Parse(strInfo[1]);

            if (type == 1 && value != 0)
            {
                return value;
            }
        }

        return 0;
    }
}
