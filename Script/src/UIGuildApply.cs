/*
 * Guild application list. Each enable requests the applicant list. Update rebuilds the rows when
 * the apply-list flag changes and hides the panel when the refuse-all flag changes. Rows are
 * pooled UIGuildApplyItem clones of a template under the grid; the pool grows as needed and
 * surplus rows are hidden. Refuse-all first checks that at least one row is visible, then asks for
 * confirmation before sending the request.
 */
using UnityEngine;
using sanguoprotocol;
using System.Collections.Generic;

public class UIGuildApply : MonoBehaviour
{
    public UIGrid m_kGrid;
    public UIGuildApplyItem m_kItem;
    public GameObject m_kBtnRefuseAll;
    public GameObject m_kBtnClose;
    private const int Default_Child_Num = 1;
    private List<UIGuildApplyItem> m_kList = new List<UIGuildApplyItem>();
    private int m_nSApplyListFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildApplyList);       // 玩家申请列表标签
    private int m_nSRefuseFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildRefuseAll);          // 拒绝全部标签

    void Awake()
    {
    }

    void Start()
    {
        UIEventListener.Get(m_kBtnRefuseAll).onClick += OnRefuseConfirm;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
    }

    void OnEnable()
    {
        Singleton<SYSGuild>.Instance().OnReqApplyList(); 
    }

    void Update()
    {
        int nCurSApplyListFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildApplyList);
        if (nCurSApplyListFlag != m_nSApplyListFlag)
        {
            RefreshUI();
            m_nSApplyListFlag = nCurSApplyListFlag;
        }
        int nCurSRefuseFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildRefuseAll);
        if (nCurSRefuseFlag != m_nSRefuseFlag)
        {
            // A change of the refuse-all flag closes the panel instead of redrawing it.
            this.gameObject.SetActive(false);
            m_nSRefuseFlag = nCurSRefuseFlag;
        }
    }

    void RefreshUI()
    {
        // The template itself is kept hidden so it never shows as a row; clones made from it start
        // hidden too, and SetParam shows them.
        m_kItem.gameObject.SetActive(false);
        SCReqGuildApplicants kInfo = Singleton<SYSGuild>.Instance().OnGetApplyList();
        if (kInfo == null || kInfo.applicants == null)
        {
            return;
        }

        // The pool only grows: with 3 rows and 5 applicants it clones 2 more. A failed clone or a
        // missing component stops the growth, and the loop below fills only rows that exist.
        if (kInfo.applicants.Count > m_kList.Count)
        {
            int nExtraNum = kInfo.applicants.Count - m_kList.Count;
            for (int i = 0; i < nExtraNum; i++)
            {
                GameObject kChild = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                if (kChild == null)
                {
                    break;
                }
                UIGuildApplyItem kApply = kChild.GetComponent<UIGuildApplyItem>();
                if (kApply == null)
                {
                    break;
                }
                m_kList.Add(kApply);
            }
        }

        // Rows past the applicant count are hidden but kept for reuse; for example, 5 rows and 2
        // applicants leave rows 2 to 4 hidden.
        for (int i = 0; i < m_kList.Count; i++)
        {
            if (i < kInfo.applicants.Count)
            {
                m_kList[i].SetParam(kInfo.applicants[i]);
            }
            else
            {
                m_kList[i].gameObject.SetActive(false);
            }
        }

        // Asks the grid to lay out the visible rows again.
        m_kGrid.repositionNow = true;
    }

    void OnRefuseConfirm(GameObject kGo)
    {
        bool bActive = false;
        // Visible rows stand for pending applicants; with none, a notice is shown and no dialog
        // opens.
        for (int i = 0; i < m_kList.Count; i++)
        {
            if (m_kList[i].gameObject.activeSelf)
            {
                bActive = true;
            }
        }

        if (!bActive)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_ApplyErr01);
            return;
        }

        GameObject kGoConfirm = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_RefuseAllConfirm);
        kGoConfirm.transform.localPosition += new Vector3(0,0,-1);
        // Confirm sends the refuse-all request; cancel closes the ask dialog.
        kGoConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(OnRefuse);
        kGoConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnRefuse()
    {
        Singleton<SYSGuild>.Instance().OnReqRefuseAll();
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }
}
