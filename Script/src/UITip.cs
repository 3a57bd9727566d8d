/*
 * A tip window that passes each kind of content to the matching sub-panel and destroys itself when
 * closed from the close button or by a click on its own object. Optional arguments are handed
 * through unchanged.
 */
using UnityEngine;

public class UITip : MonoBehaviour
{
    public UITipWeapon m_kPanelWeapon = null;
    public UITipItem m_kPanleItem = null;
    public UITipCommon m_kPanelCommon = null;
    public UITipCommonText m_kPanelCommonText = null;
    public UITipRewards m_kPanelTipRewards = null;
    public UITipBuyGoods m_kPanelTipBuyGoods = null;
    public UITipBuyRewards m_kPanelTipBuyRewards = null;

    public GameObject m_kBtnClose = null;

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += CloseTip;
    }

    public void SetWeapon(MagicWeapon kWeapon)
    {
        m_kPanelWeapon.SetTipWeapon(kWeapon);
    }

    public void SetItem(int nType, int nSubType = -1)
    {
        m_kPanleItem.SetItem(nType, nSubType);
    }

    public void SetCommonTip(ResData data)
    {
        m_kPanelCommon.SetData(data);
    }

    public void SetCommonTipPos(Vector2 vec)
    {
        // Moves the common panel in x and y and keeps its z.
        m_kPanelCommon.transform.position  = new Vector3( vec.x, vec.y, m_kPanelCommon.transform.position.z);
    }
     
    public void CloseTip(GameObject kGo = null)
    {
        CloseUI();
    }

    public void CloseUI()
    {
        // Destroys the whole tip object, sub-panels included.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// NGUI sends OnClick when this object's own collider is clicked, so such a click also closes
    /// the tip.
    /// </summary>
    void OnClick()
    {
        CloseTip(null);
    }

    public void SetCommonText(TipTextData data)
    {
        m_kPanelCommonText.SetData(data);
    }

    public void SetRewardsTip(TipRewardsData data)
    {
        m_kPanelTipRewards.SetData(data);
    }

    public void SetBuyGoodsTip(ResData data, UITipBuyGoods.OnConfirm kFunc, int nSmarketCSVID = 0)
    {
        m_kPanelTipBuyGoods.SetData(data, kFunc, nSmarketCSVID);
    }

    public void SetBuyRewardsTip(TipBuyRewardsData data, UITipBuyRewards.OnConfirm kFunc)
    {
        m_kPanelTipBuyRewards.SetData(data, kFunc);
    }

}
