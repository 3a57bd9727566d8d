/*
 * Shows the current and next level of one resource production unit, chosen by index, and offers
 * upgrades paid in card soul or money. Update compares two cached dirty flags with PlayerData's
 * flags and rebuilds the view when either changes, so changes from upgrade requests appear without
 * an explicit call. RefreshUI caches the next-level table item. The upgrade handlers read that
 * item for the price, and treat a null item as the maximum level.
 */
using UnityEngine;

public class UIResProduceManager : MonoBehaviour
{
    public GameObject m_kBtnClose;
    public GameObject m_kBtnUpgrade1;
    public GameObject m_kBtnUpgrade2;
    public GameObject m_kObjCur;
    public GameObject m_kObjNext;
    public UILabel m_kLabTitle;
    public UILabel m_kLabCurLevel;
    public UILabel m_kLabCurRate;
    public UILabel m_kLabCurLimit;
    public UILabel m_kLabNextLevel;
    public UILabel m_kLabNextRate;
    public UILabel m_kLabNextLimit;

    private sanguoprotocol.SCResourceProduceAsset.ResUnit m_kData;
    private CSVResProductUnit.Item m_kCurItem;
    private CSVResProductUnit.Item m_kNextItem;

    private int m_nIndex;
    private int m_nLevel;

    private int m_nDataDirtyflag;
    /// <summary>
    /// Starting at -1, unlike the other flag's 0, makes the first Update differ from the store
    /// unless it reports -1, which forces a refresh.
    /// </summary>
    private int m_nBaseDataDirtyflag = -1;

    private void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
        UIEventListener.Get(m_kBtnUpgrade1).onClick = OnUpgrade1;
        UIEventListener.Get(m_kBtnUpgrade2).onClick = OnUpgrade2;
    }

    private void Update()
    {
        /* 当数据有更新的时候才刷新界面 */
        if (m_nDataDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Res) || m_nBaseDataDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets))
        {
            m_nDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Res);
            m_nBaseDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);

            RefreshUI();
        }
    }

    private void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes at once. The Update flag check may refresh again on a later frame.
    /// </summary>
    public void SetData(int nIndex)
    {
        m_nIndex = nIndex;
        this.gameObject.SetActive(true);
        RefreshUI();
    }

    private void RefreshUI()
    {
        sanguoprotocol.SCResourceProduceAsset res = PlayerData.Instance().GetDataObject<sanguoprotocol.SCResourceProduceAsset>(DataTypeIndex.DTI_Res);
        // An out-of-range index leaves the labels from the previous refresh in place.
        if (m_nIndex < 0 || m_nIndex >= res.arrUnit.Count)
        {
            return;
        }
        m_kData = res.arrUnit[m_nIndex];
        m_nLevel = m_kData.iLevel;
        m_kCurItem = Singleton<SysResProduce>.Instance().GetResProductCSVItem(m_nIndex, m_nLevel);
        m_kLabTitle.text = string.Format(ConstString.UT_ResProduce1, m_kCurItem.strName);

        m_kLabCurLevel.text = "Lv." + m_nLevel;
        // The table rate times 60 is the base. Example: rate 7 gives 420; with a 15 percent guild
        // bonus, 420*15/100 truncates to 63, giving 483.
        int curRate = Singleton<SysResProduce>.Instance().GetResProduceRate(m_nIndex, false) * 60;

        int percent = 0;
        sanguoprotocol.SCGuildBaseInfo kGuildBase = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        // No guild, or a guild id of 0, means no bonus.
        if (kGuildBase == null || kGuildBase.guild_info == null || kGuildBase.guild_info.id == 0)
        {
            percent = 0;
        }
        else
        {
            int techLevel = (int)kGuildBase.guild_info.level;
            CSVGuildTech.Item kTechItem = CSVGuildTech.Instance().GetItem(techLevel);
            percent = kTechItem.nResourcePercentCount;
        }
        curRate = curRate + curRate * percent / 100;
        m_kLabCurRate.text = curRate.ToString();
        // The limit uses the raw table rate times 60 times 8, with no guild bonus. Example: nRate
        // 5 gives 2400.
        m_kLabCurLimit.text = (m_kCurItem.nRate * 60 * 8).ToString();

        // A missing next-level item marks the maximum level. The next block is hidden, and both
        // upgrade buttons then show the max notice.
        m_kNextItem = Singleton<SysResProduce>.Instance().GetResProductCSVItem(m_nIndex, m_nLevel + 1);
        if (m_kNextItem == null)
        {
            m_kObjNext.SetActive(false);
        }
        else
        {
            m_kObjNext.SetActive(true);
            m_kLabNextLevel.text = "Lv." + (m_nLevel + 1);
            int nextRate = m_kNextItem.nRate * 60;
            nextRate = nextRate + nextRate * percent / 100;
            m_kLabNextRate.text = nextRate.ToString();
            m_kLabNextLimit.text = (m_kNextItem.nRate * 60 * 8).ToString();
        }
    }

    private void OnUpgrade1(GameObject kGo)
    {
        if (m_kNextItem == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_Max);
            return;
        }
        string strMsg = ConstString.RT_CardSoul + m_kNextItem.nCardSoul;
        GameObject goMsg = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UT_ResProduce7, strMsg));
        goMsg.gameObject.transform.localPosition += new Vector3(0f, 0f, -1f);

        goMsg.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(UpgradeUseCardSoul);
        goMsg.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(OnCloseAskUI);
    }

    private void OnUpgrade2(GameObject kGo)
    {
        if (m_kNextItem == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_Max);
            return;
        }
        string strMsg = ConstString.RT_Money + m_kNextItem.nMoney;
        GameObject goMsg = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UT_ResProduce7, strMsg));
        goMsg.gameObject.transform.localPosition += new Vector3(0f, 0f, -1f);

        goMsg.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(UpgradeUseDiamond);
        goMsg.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(OnCloseAskUI);
    }

    private void UpgradeUseCardSoul()
    {
        // Reads m_kNextItem when the dialog is confirmed. Update may have replaced it since the
        // dialog opened.
        int nCardSoul = m_kNextItem.nCardSoul;
        string strError = SYSInfoSystem.Instance().CheckResource(nCardSoul, ERewardType.RT_CardSoul, 0);

        if (strError != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }

        // The second argument picks the payment: 1 for card soul here, 2 for money in
        // UpgradeUseDiamond.
        Singleton<SysResProduce>.Instance().OnReqUpgradeCity(m_nIndex, 1);
    }

    private void UpgradeUseDiamond()
    {
        int nMoney = m_kNextItem.nMoney;
        string strError = SYSInfoSystem.Instance().CheckResource(nMoney, ERewardType.RT_Money, 0);

        if (strError != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }

        Singleton<SysResProduce>.Instance().OnReqUpgradeCity(m_nIndex, 2);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
