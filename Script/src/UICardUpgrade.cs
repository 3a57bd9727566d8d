/*
 * Shows a card's level and the soul cost of one more level. On the button it checks the soul, asks
 * SYSCardSystem for one level, and shows the effect object until HideFx runs FX_TIME later. HideFx
 * reads the card again through SetCardData, so the labels show the new level once the effect ends.
 * IsFxActive tells callers whether that is still to come.
 */
using UnityEngine;

/// <summary>
/// Card upgrade panel: shows the card's level and the soul one more level costs; the button asks
/// the server for one level and plays the upgrade effect for FX_TIME seconds.
/// </summary>
public class UICardUpgrade : MonoBehaviour
{
    private const float FX_TIME = 1.0f;

    public UILabel m_kLabLevel;
    public UILabel m_kLabNeedSoul;
    public GameObject m_kBtnUpgrade;
    public GameObject m_kObjFx;

    /// <summary>
    /// Invalid until SetCardData runs; both the button and HideFx use this stored guid.
    /// </summary>
    private int m_nGuid = SYSCardSystem.INVALID_GUID;

    void Start()
    {
        UIEventListener.Get(m_kBtnUpgrade).onClick += OnBtnUpgrade;
    }

    public void SetCardData(int nGuid)
    {
        m_nGuid = nGuid;
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        if (kCard == null)
        {
            return;
        }
        m_kLabLevel.text = kCard.GetLevel().ToString();
        int nSoul = Singleton<SYSCardSystem>.Instance().UpgradeNeedSoul(nGuid, 1);
        m_kLabNeedSoul.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(nSoul, ERewardType.RT_CardSoul);
    }

    public bool IsFxActive()
    {
        return m_kObjFx.activeSelf;
    }

    void OnBtnUpgrade(GameObject go)
    {
        int nSoul = Singleton<SYSCardSystem>.Instance().UpgradeNeedSoul(m_nGuid, 1);
        string strError = SYSInfoSystem.Instance().CheckResource(nSoul, ERewardType.RT_CardSoul);
        if (!string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }
        Singleton<SYSCardSystem>.Instance().UpgradeCard(m_nGuid, 1);
        m_kObjFx.SetActive(true);
        // Pressing again within FX_TIME queues a second HideFx, so the effect hides when the first
        // one runs.
        Invoke("HideFx", FX_TIME);
    }

    void HideFx()
    {
        m_kObjFx.SetActive(false);
        SetCardData(m_nGuid);
    }
}
