/*
 * Drag-list entry for an ordinary resource. RefreshData builds a resource icon under m_kIconPos
 * and sets the name and a shorthand count from SYSInfoSystem. A click opens the shared tip for
 * this reward type and csv id. Challenge-item rewards skip the drawing step, so the icon and
 * labels stay as they were.
 */
using System;

using UnityEngine;
using sanguoprotocol;

public class UIPlayerResNormalItem : UIDragBaseItem
{
    public class ResourceItemData
    {
        public ERewardType rewardType;
        public int iCsvID;
    }

    public GameObject m_kIconPos;

    public UILabel m_kResName;
    public UILabel m_kResCount;

    private UIResIcon m_resIcon;

    private ERewardType m_eRewardType;
    private int m_nItemCsvID = 0;

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick += OnItemClicked;
    }

    protected override void RefreshData()
    {
        ResourceItemData itemData = Data as ResourceItemData;
        m_eRewardType = itemData.rewardType;
        m_nItemCsvID = itemData.iCsvID;
        Vector3 iconOriginPos = m_kIconPos.transform.localPosition;

        if (m_eRewardType != ERewardType.RT_ChallengeItems)
        {
            bool isDeInit = false;
            // Each refresh destroys the current icon and takes a new one. Unity defers Destroy to
            // the end of the frame, so m_resIcon does not compare equal to null yet, and isDeInit
            // forces the rebuild.
            if (m_resIcon != null)
            {
                UnityEngine.Object.Destroy(m_resIcon.gameObject);
                isDeInit = true;
            }

            if (m_resIcon == null || isDeInit)
            {
                m_resIcon = SYSInfoSystem.Instance().GetResIcon();
                UIManager.AddChild(m_kIconPos, m_resIcon.gameObject);
                m_resIcon.gameObject.SetActive(true);
                m_resIcon.SetResData(SYSInfoSystem.Instance().SetNewResData(m_eRewardType, m_nItemCsvID, 0, 0));
            }
            // Weapon icons are scaled by 43/39 ≈ 1.103; all other types use 1.
            if (m_eRewardType == ERewardType.RT_WeaponItem)
            {
                m_resIcon.SetGameObjectScale(43f / 39f);
            }
            else
            {
                m_resIcon.SetGameObjectScale(1.0f);
            }
            int iNum = SYSInfoSystem.Instance().GetResourceNum(m_eRewardType, m_nItemCsvID);
            string strName = SYSInfoSystem.Instance().GetResourceName(m_eRewardType, m_nItemCsvID, 0, 0);
            this.m_kResName.text = strName;
            // The count is shown as "x" followed by the shorthand form of the owned amount.
            this.m_kResCount.text = "x" + StringHelper.NumberShorthand(iNum);
        }
    }

    void OnItemClicked(GameObject kgo)
    {
        GameObject tipGo = Singleton<UIManager>.Instance().ShowTip();

        UITip uiTip = tipGo.GetComponent<UITip>();
        // If the tip object has no UITip, nothing is shown.
        if (uiTip == null)
            return;
        uiTip.SetItem((int)m_eRewardType, m_nItemCsvID);
    }
}
