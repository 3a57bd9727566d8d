/*
 * Shows the unlock panel for one card and sends the activate request once two costs are met.
 * SetData looks up the card and config row 1, starts a fade-in and calls RefreshUI. RefreshUI
 * fills three labels and two icons and records in flags whether each cost is met. The first cost
 * depends on the card: fate pieces for quality 5, sub-quality 3 cards, otherwise one copy of a
 * material card. The second cost is the generic resource in costOthers. OnConfirm reads those
 * flags, or rechecks fate pieces directly, and either posts a notice or opens a confirmation
 * dialog whose confirm sends the request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardJueXingUnLock : MonoBehaviour
{
    public GameObject                   m_kBtnConfirm;
    public UIGrid                       m_kGrid;
    public List<UILabel>                m_kListCondition = new List<UILabel>();
    public TweenAlpha                   m_kScriptAlpha;
    public UIWidgetAlphaCtrl            m_kAlphaCtrl;

    private List<UIResIcon>             m_kListIcon = new List<UIResIcon>();
    private int                         m_nGuid;
    private Card                        m_kCard;
    private CSVCardJuexingConf.Item     m_kItem;
	/// <summary>
	/// Holds the csv id of the material card, taken from csvCard.nMaterialID. It is set only in the
	/// non-fate-piece branch and is read by OnConfirm to name the missing card.
	/// </summary>
	private int m_nNeedCard = SYSCardSystem.INVALID_GUID;
	/// <summary>
	/// m_bCondition1 records the card-specific cost and m_bCondition3 the generic cost, both as of
	/// the last RefreshUI.
	/// </summary>
	private bool                        m_bCondition1;
    private bool                        m_bCondition2;
    private bool                        m_bCondition3;

    private void Start()
    {
        UIEventListener.Get(m_kBtnConfirm).onClick = OnConfirm;
    }
    public void SetData(int id)
    {
        m_nGuid = id;
        m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
        // Config row 1 is used for every card, and its costOthers holds [resource type, amount].
        m_kItem = CSVCardJuexingConf.Instance().GetItem(1);
        m_kAlphaCtrl.enabled = true;
        // The alpha controller stays enabled for one second while the tween replays from the
        // start, and then DisableAlphaCtrl turns it off.
        Invoke("DisableAlphaCtrl", 1.0f);
        this.gameObject.SetActive(true);
        m_kScriptAlpha.Reset();
        m_kScriptAlpha.Play(true);
        RefreshUI();
    }
    void DisableAlphaCtrl()
    {
        m_kAlphaCtrl.enabled = false;
    }
    private void RefreshUI()
    {
        // Both flags are cleared before any early return, so a failed lookup leaves them false
        // rather than keeping the previous card's result.
        m_bCondition1 = false;
        m_bCondition3 = false;
        if (null == m_kCard)
        {
            return;
        }
        // Two icons are created on the first refresh and reused afterwards: index 0 for the
        // card-specific cost and index 1 for the generic cost.
        if (m_kListIcon.Count == 0)
        {
            for(int i=0; i < 2; i++)
            {
                UIResIcon icon = SYSInfoSystem.Instance().GetResIcon();
                icon.gameObject.transform.parent = m_kGrid.gameObject.transform;
                icon.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
                icon.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                m_kListIcon.Add(icon);
            }
        }
        m_kGrid.repositionNow = true;
        
        CSVCard.Item csvCard = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
        if (null == csvCard)
        {
            return;
        }
        // Quality 5, sub-quality 3 cards need nAdvResAmt fate pieces of their own csv id. Owning
        // 12 of 20 shows "name\n[f64848]12[-]/20" and leaves m_bCondition1 false, while owning 20
        // or more switches the count to the [FFFFFF] tag.
        if (m_kCard.Quality() == 5 && m_kCard.SubQuality() == 3)
        {
            CSVCard.Item cardData = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
            int nOwn = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_REBEL_FATE_PIECE, m_kCard.GetCsvId());
            string str1;
            if (nOwn >= cardData.nAdvResAmt)
            {
                str1 = "[FFFFFF]" + nOwn + "[-]";
                m_bCondition1 = true;
            }
            else
            {
                str1 = "[f64848]" + nOwn + "[-]";
            }
            // Label 0 is cleared in both branches, label 1 shows the card-specific cost and label
            // 2 shows the generic cost.
            m_kListCondition[0].text = string.Empty;
            string strResourceName = SYSInfoSystem.Instance().GetResourceName(ERewardType.RG_REBEL_FATE_PIECE, m_kCard.GetCsvId(), 0, 0);
            m_kListCondition[1].text = strResourceName + "\n" + str1 + "/" + cardData.nAdvResAmt;
            m_kListIcon[0].SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RG_REBEL_FATE_PIECE, m_kCard.GetCsvId(), 0, 0));
        }
        else
        {
            m_nNeedCard = csvCard.nMaterialID;
            var needCard = CSVCard.Instance().GetItem(m_nNeedCard);
            if (needCard == null)
            {
                return;
            }
            // Any other card needs at least one copy of its material card, counted by
            // GetCardCountByCsvID with the flag true.
            int nCnt = Singleton<SYSCardSystem>.Instance().GetCardCountByCsvID(m_nNeedCard, true);
            string strOwnCnt;
            if (nCnt >= 1)
            {
                strOwnCnt = "[FFFFFF]" + nCnt + "[-]";
                m_bCondition1 = true;
            }
            else
            {
                strOwnCnt = "[f64848]" + nCnt + "[-]";
            }
            m_kListCondition[0].text = string.Empty;
            m_kListCondition[1].text = needCard.strName + "\n" + strOwnCnt + "/" + 1;
            m_kListIcon[0].SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_Card, m_nNeedCard, 0, 0));
        }
        
        // The resource type is cast to ERewardType and queried with id 0. Owning 500 of a required
        // 1000 shows "[f64848]500[-]/1000" and leaves m_bCondition3 false.
        int nResType = m_kItem.costOthers[0];
        int nResNum = m_kItem.costOthers[1];
        string str3;
        if (SYSInfoSystem.Instance().GetResourceNum((ERewardType)nResType, 0) >= nResNum)
        {
            str3 = "[FFFFFF]" + SYSInfoSystem.Instance().GetResourceNum((ERewardType)nResType, 0) + "[-]";
            m_bCondition3 = true;
        }
        else
        {
            str3 = "[f64848]" + SYSInfoSystem.Instance().GetResourceNum((ERewardType)nResType, 0) + "[-]";
        }
        m_kListCondition[2].text = SYSInfoSystem.Instance().GetResourceName((ERewardType)nResType, -1, 0, 0) + "\n" + str3 + "/" + nResNum;
        m_kListIcon[1].SetResData(SYSInfoSystem.Instance().SetNewResData((ERewardType)nResType, 0, 0, 0));
    }
    private void OnConfirm(GameObject kGo)
    {
        // Fate-piece cards are rechecked through CheckResource instead of the flag, and any
        // non-empty result is posted as the notice and stops the confirm.
        if (m_kCard.Quality() == 5 && m_kCard.SubQuality() == 3)
        {
            CSVCard.Item cardData = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
            string strCond;
            strCond = SYSInfoSystem.Instance().CheckResource(cardData.nAdvResAmt, ERewardType.RG_REBEL_FATE_PIECE, m_kCard.GetCsvId());
            if (strCond != string.Empty)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(strCond);
                return;
            }
        }
        else
        {
            // Other cards rely on m_bCondition1 from the last RefreshUI, so counts that changed
            // since then are not seen here.
            if (!m_bCondition1)
            {
                string strResourceName = string.Empty;
                var needCard = CSVCard.Instance().GetItem(m_nNeedCard);
                if (needCard != null)
                {
                    strResourceName = needCard.strName;
                }
                SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_ResourceNotEnough, strResourceName));
                return;
            }
        }
        
        // The generic cost is checked only after the card-specific cost has passed, so at most one
        // notice appears per press.
        if (!m_bCondition3)
        {
            int nResTyp = m_kItem.costOthers[0];
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_ResourceNotEnough, SYSInfoSystem.Instance().GetResourceName((ERewardType)nResTyp, 0, 0, 0)));
            return;
        }
        // The confirmation dialog is nudged -1 on z. Its confirm sends the activate request and
        // its cancel only closes the dialog.
        GameObject kBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UT_GeneralSoul06, m_kCard.Name()));
        kBox.gameObject.transform.localPosition += new Vector3(0f, 0f, -1f);
        kBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += DoJueXing;
        kBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }
    void DoJueXing()
    {
        // Only the request is sent here, and this method neither hides nor refreshes the panel.
        Singleton<SYSJueXing>.Instance().OnReqJueXingActive(m_nGuid);
    }
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
