/*
 * Shows one resource-production task as a list entry. SetData binds a ResTask, loads its table
 * row, quality art, duration text and a pooled row of reward icons. Update then keeps the
 * countdown, the finish marker and the rare effect current each frame. Clicking the entry passes
 * the task to the owning panel's SetSelectTask.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIResProduceTaskItem : MonoBehaviour
{
    public UIDraggablePanel m_kPanelDraggable;
    public UIResProduceTask m_kPanelMain;
    public UILabel m_kLabTitle;
    public UILabel m_kLabTime;

    public UITexture m_kTexQuality;
    public UITexture m_kTexIcon;

    public UIGrid m_kGrid;

    public GameObject m_kFxRare;
    public GameObject m_kObjFinish;

    private CSVResProductTask.Item m_kItem;

    private ResTask m_kTaskData;

    private List<UIResIcon> m_kListItem = new List<UIResIcon>();

    /// <summary>
    /// Bounds on the draggable panel's local x inside which this row counts as on screen. Both stay
    /// 0 until SetData runs, and Update treats that 0 as "not bound yet".
    /// </summary>
    private float fHideXL;
    private float fHideXR;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A start time of 0 means the task has not been started, so no countdown is shown. Once it
        // has started, SysResProduce returns the remaining time, and 0 swaps the timer text for
        // the finish marker.
        if (m_kTaskData != null && m_kTaskData.iStartTime != 0)
        {
            ulong dwSurplusTime = (ulong)Singleton<SysResProduce>.Instance().GetTaskResetTime(m_kTaskData.iCsvTaskId, m_kTaskData.iStartTime);
            if (dwSurplusTime == 0)
            {
                m_kLabTime.text = string.Empty;
                m_kObjFinish.SetActive(true);
            }
            else
            {
                m_kLabTime.text = UT_TimeSystem.GetFormatTime(dwSurplusTime);
                m_kObjFinish.SetActive(false);
            }
        }
        else
        {
            m_kObjFinish.SetActive(false);
        }

        if (fHideXL != 0f && m_kItem != null)
        { 
            Vector3 poss = m_kPanelDraggable.transform.localPosition;
            if(poss.x < fHideXL || m_kPanelDraggable.transform.localPosition.x > fHideXR)
            {
                m_kFxRare.SetActive(false);
            } 
            else
            {
                m_kFxRare.SetActive(m_kItem.nQuality == 5);
            }
        }
        else
        {
            m_kFxRare.SetActive(false);
        }
    }

    public void SetData(ResTask kData,int nIndex)
    {
        m_kTaskData = kData;
        m_kFxRare.SetActive(false);

        // Each row lies 260 units further right, so the window moves left by 260 per index: index
        // 0 gives -20..380 and index 2 gives -540..-140. fHideXL can never be 0 for an integer
        // index, so Update's 0 test only holds before the first SetData.
        fHideXL = -20 - nIndex * 260;
        fHideXR = 380 - nIndex * 260;

        m_kItem = CSVResProductTask.Instance().GetItem(m_kTaskData.iCsvTaskId);
        if (m_kItem == null)
        {
            gameObject.SetActive(false);
            return;
        }

        m_kLabTitle.text = m_kItem.strTitle;

        RenderUtility.LoadUITexture(m_kTexQuality, Singleton<SysResProduce>.Instance().GetTexNameByTaskQuality(m_kItem.nQuality), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RenderUtility.LoadUITexture(m_kTexIcon, "UI/ResProduce/Bg_Task_Picture0" + m_kItem.nQuality + "_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_kLabTime.text = string.Format(ConstString.UI_ResProduceNotice02, Singleton<SysResProduce>.Instance().GetTaskNeedTimeDesc(m_kItem.nLastTime));

        List<ResData> reward = Singleton<SysResProduce>.Instance().GetTaskRewardById(m_kTaskData.iCsvTaskId, 2);
        // Reward icons are pooled. The list only grows to the largest reward count seen, and
        // surplus icons are hidden rather than destroyed when a task has fewer rewards.
        if (m_kListItem.Count < reward.Count)
        {
            int nAddCount = reward.Count - m_kListItem.Count;
            for (int i = 0; i < nAddCount; i++)
            {
                UIResIcon icon = SYSInfoSystem.Instance().GetResIcon();
                icon.transform.parent = m_kGrid.gameObject.transform;
                icon.transform.localPosition = new Vector3(0, 0, -5);
                icon.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                m_kListItem.Add(icon);
            }
        }

        for (int j = 0; j < m_kListItem.Count; j++)
        {
            if (j < reward.Count)
            {
                m_kListItem[j].gameObject.SetActive(true);
                m_kListItem[j].SetResData(reward[j]);
            }
            else
            {
                m_kListItem[j].gameObject.SetActive(false);
            }
        }

        m_kGrid.repositionNow = true;
        gameObject.SetActive(true);
    }

    private void OnClick()
    {
        m_kPanelMain.SetSelectTask(m_kTaskData);
    }
}
