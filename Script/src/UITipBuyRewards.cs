/*
 * Shows a purchase confirmation tip for a list of reward resources, with a title, a row of icons
 * in a grid, and confirm and cancel buttons. SetData stores the data and callback. IntiUI then
 * grows a pool of icons to fit the list, fills and shows the first entries, hides the rest, and
 * has the grid lay them out again. Buttons are created once and get their handlers and labels
 * reapplied on every call. Confirm invokes the stored callback and then closes through m_kTip;
 * cancel only closes.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Input for UITipBuyRewards.SetData; kListData must be non-null for the tip to be built and shown.
/// </summary>
public class TipBuyRewardsData
{
    public string strTitle;
    public string strPrice;
    public List<ResData> kListData;
}

/// <summary>
/// 购买奖励时 Tip 提示框
/// </summary>
public class UITipBuyRewards : MonoBehaviour
{
    public UILabel m_kTitle;         ///名字
    public UIGrid m_kGrid;         ///道具 Grid
    public UIResIcon m_kUIResIcon;  ///道具图标

    public UITip m_kTip;
    private UICommonButton m_kBtnConfirm;      ///确定按钮模版
    private UICommonButton m_kBtnClose;      ///取消按钮模版
    public GameObject m_kObjMain;      ///Tip 主体对象

    private TipBuyRewardsData m_kData;

    private float fTipWidth = 540f;
    private float fResSpacing = 90f;
    private float fResIconScale = 108f;

    private List<UIResIcon> m_kListReward = new List<UIResIcon>();

    public delegate void OnConfirm();
    public event OnConfirm m_eventOnConfirm;

    void Start()
    {
    }
   
    public void SetData(TipBuyRewardsData data, OnConfirm kFuncConfirm)
    {
        m_kData = data;
        // The callback is stored before the null check, so it is replaced even when the data is
        // rejected and the tip is not shown.
        m_eventOnConfirm = kFuncConfirm;
       
        if (null == m_kData || null == m_kData.kListData)
            return;

        IntiUI();
        gameObject.SetActive(true);


    }

    /// <summary>
    /// Builds icons and buttons the first time and reuses them on later calls, refreshing the
    /// title and rewards.
    /// </summary>
    private void IntiUI()
    {
        m_kTitle.text = m_kData.strTitle;

        List<ResData> kListData = m_kData.kListData;

        // Starting at the pool's current size creates only the shortfall. With 3 pooled icons and
        // 5 rewards, indices 3 and 4 are added; with 5 pooled and 2 rewards, none are.
        for (int i = m_kListReward.Count; i < kListData.Count; ++i)
        {
            UIResIcon resIcon = SYSInfoSystem.Instance().GetResIcon();
            resIcon.transform.parent = m_kGrid.gameObject.transform;
            resIcon.transform.localPosition = new Vector3(0f, 0f, -7f);
            // New icons are shrunk to 0.7 of their size and placed at the grid origin; the grid
            // repositions them at the end of IntiUI.
            resIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);

            m_kListReward.Add(resIcon);
        }

        //刷新道具
        for (int i = 0; i < m_kListReward.Count; ++i)
        {
            // The parent is the grid object the icon was attached to when created, so activating
            // it makes the grid visible whenever there are rewards to show.
            GameObject goParent = m_kListReward[i].transform.parent.gameObject;

            // Slots past the current list are hidden rather than destroyed, so a later, longer
            // list can reuse them.
            if (i < kListData.Count)
            {
                m_kListReward[i].gameObject.SetActive(true);
                m_kListReward[i].SetResData(kListData[i]);
           
                // The name label and BoxCollider are switched on for every shown icon on each
                // refresh, whatever state an earlier use of the pooled icon left them in.
                m_kListReward[i].m_kResName.gameObject.SetActive(true);
                m_kListReward[i].GetComponent<BoxCollider>().enabled = true;
                goParent.SetActive(true);
            }
            else
            {
                m_kListReward[i].gameObject.SetActive(false);
            }

            //计算道具ICON宽度
            foreach (Transform kChild in m_kListReward[i].transform)
            {
                if (kChild.name == "Texture_Border")
                {
                    //都为等比图
                     fResIconScale= kChild.localScale.x;
                    break;
                }
            }
        }


        Vector3 kPos;
        kPos = new Vector3(-120f, -130f, -8f);
        // The confirm button is created only on the first call at x = -120, while its label and
        // handler are set again every time.
        if (null == m_kBtnConfirm)
            m_kBtnConfirm = UIManager.Instance().GetCommonButton(m_kObjMain, kPos);

        m_kBtnConfirm.SetStaticData(EButtonBgType.EBBT_NormalGreen, OnConfirmBuy,
           ConstString.UT_Gift_Notice03, string.Empty, string.Empty);

        // Children named Tex_bg are given a fixed 121 by 50 scale on every call, and so is the
        // cancel button's below.
        foreach (Transform child in m_kBtnConfirm.transform)
        {
            if (child.gameObject.name == "Tex_bg")
            {
                child.gameObject.transform.localScale = new Vector3(121, 50, 1);
            }
        }

        kPos = new Vector3(120f, -130f, -8f);
        if (null == m_kBtnClose)
            m_kBtnClose = UIManager.Instance().GetCommonButton(m_kObjMain, kPos);


        m_kBtnClose.SetStaticData(EButtonBgType.EBBT_NormalRed, OnClose,
           ConstString.UI_Arena_PurchaseCancel, string.Empty, string.Empty);

        foreach (Transform child in m_kBtnClose.transform)
        {
            if (child.gameObject.name == "Tex_bg")
            {
                child.gameObject.transform.localScale = new Vector3(121, 50, 1);
            }
        }

        // repositionNow asks the grid to lay out its active icons again after the show and hide
        // changes above.
        m_kGrid.repositionNow = true;

    }

    private void OnConfirmBuy()
    {
        // The callback runs first, then the tip closes.
        if (m_eventOnConfirm != null)
            m_eventOnConfirm();

        OnClose();
    }

    private void OnClose()
    {
        m_kTip.CloseTip();
    }
}
