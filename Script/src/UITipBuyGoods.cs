/*
 * Fills a purchase confirmation tip from a ResData with the item's name, held count, description
 * and icon, plus a green confirm button and a red cancel button. SetData is the only entry point.
 * On its first call it creates the icon and both buttons under m_kObjMain, and later calls reuse
 * them. The description comes from the CSVSMarketItem row when a nonzero market id is passed,
 * otherwise from the resource's own icon data. Confirm runs the stored callback and then closes
 * through m_kTip. With no callback, both buttons are hidden.
 */
using UnityEngine;

/// <summary>
/// 购买道具时 Tip 提示框
/// </summary>
public class UITipBuyGoods : MonoBehaviour
{
    public UITip m_kTip;
    public GameObject m_kObjMain;      

    public UILabel m_kLabName;         ///道具名字
    public UILabel m_kLabDesc;         ///道具介绍

    public UILabel m_kLabNum;  ///持有个数

    private UICommonButton m_kBtnConfirm;
    private UICommonButton m_kBtnClose;

    private UIResIcon m_kIcon;

    public delegate void OnConfirm();
    public event OnConfirm m_eventOnConfirm;

    public void SetData(ResData kData, OnConfirm kFuncConfirm, int nSmarketCSVID)
    {
        // Missing data or icon data closes the tip at once instead of showing a half-filled one,
        // and the rest of SetData is skipped, so the previously stored confirm callback stays in
        // place.
        if (null == kData || null == kData.resIconData)
        {
            OnClose();
            return;
        }
        //tip主体内容
        m_kLabName.text = kData.resIconData.strName;
        // kParam[0] is the resource id passed to the held-count lookup and falls back to 0 when
        // the list is null or empty; kParam[1] is read the same way only when there are at least
        // two entries.
        int iId = (kData.kParam == null || kData.kParam.Count <= 0) ? 0 : kData.kParam[0];
        int value = (kData.kParam == null || kData.kParam.Count <= 1) ? 0 : kData.kParam[1];
        string strNum_2nd = StringHelper.NumberShorthand(SYSInfoSystem.Instance().GetResourceNum(kData.eType, iId));
        m_kLabNum.text = ConstString.UI_GuildWar_Notice04 + strNum_2nd; 

        string strDesc = string.Empty;
        // A nonzero nSmarketCSVID takes the market row's description; if that row is not found the
        // description stays empty rather than falling back to the resource's own text.
        if (0 != nSmarketCSVID)
        {
            CSVSMarketItem.Item kItem = CSVSMarketItem.Instance().GetItem(nSmarketCSVID);
            if (null != kItem)
                strDesc = kItem.strDesc;
        }
        else
        {
            strDesc = kData.resIconData.strDesc;
        }
        m_kLabDesc.text = strDesc;
        // relativeSize.y is measured at the label's current scale, so a value over 4 switches to
        // scale 16: a value of 5 gives 80 units instead of 100.
        if (m_kLabDesc.relativeSize.y > 4)
        {
            m_kLabDesc.transform.localScale = new Vector3(16f, 16f, 1f);

        }
        else
        {
            m_kLabDesc.transform.localScale = new Vector3(20f, 20f, 1f);
        }

        // The icon is fetched once and parented at a fixed spot under m_kObjMain; later calls only
        // refresh its data.
        if (null == m_kIcon)
        {
            m_kIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kIcon.transform.parent = m_kObjMain.transform;
            m_kIcon.transform.localScale = new Vector3(1f, 1f, 1f);
            m_kIcon.transform.localPosition = new Vector3(-135f, 33f, -5f);
        }
        m_kIcon.SetResData(kData);

        // Plain assignment replaces any earlier callback, so a reused tip calls only the latest
        // one.
        m_eventOnConfirm = kFuncConfirm;
       
        //按键
        Vector3 kPos;
        kPos = new Vector3(-105f, -92f, -3f);
        // Buttons are created once at x = -105 and x = 105; these positions are not reapplied on
        // later calls.
        if (null == m_kBtnConfirm)
            m_kBtnConfirm = UIManager.Instance().GetCommonButton(m_kObjMain, kPos);
        
        kPos = new Vector3(105f, -92f, -3f);
        if (null == m_kBtnClose)
            m_kBtnClose = UIManager.Instance().GetCommonButton(m_kObjMain, kPos);

        if (kFuncConfirm != null)
        {
            m_kBtnClose.SetStaticData(EButtonBgType.EBBT_NormalRed, OnClose,
            ConstString.UI_Arena_PurchaseCancel, string.Empty, string.Empty);

            m_kBtnConfirm.SetStaticData(EButtonBgType.EBBT_NormalGreen, OnConfirmBuy,
            ConstString.UT_Gift_Notice03, string.Empty, string.Empty);
        }
        else
        {
            m_kBtnClose.gameObject.SetActive(false);
            m_kBtnConfirm.gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The callback runs before the close, so it executes while the tip is still open.
    /// </summary>
    private void OnConfirmBuy()
    {
        if (m_eventOnConfirm != null)
            m_eventOnConfirm();

        OnClose();
    }

    private void OnClose()
    {
        m_kTip.CloseTip();
    }

    //返回按钮回调
    private void OnTitleReturn()
    {
        OnClose();
    }
}
