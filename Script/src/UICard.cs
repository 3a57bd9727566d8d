using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Big card picture with name and level. A card the player owns is given by guid; any other card
/// is passed in with the invalid guid. A press held for LONG_PRESS_TIME counts as a long press,
/// which the click that follows it reads through GetPressState.
/// </summary>
public class UICard : MonoBehaviour
{
    public const string strChecked = "ButtonChoose_Tex";
    public const string strUncheck = "ButtonNot_Tex";
    private const float LONG_PRESS_TIME = 0.5f;

    public GameObject m_kCheckBox;
    public UISprite m_kCheckSpr;
    public UITexture m_kTexCard;
    public UILabel m_kLabName;
    public UILabel m_kLabLevel;
    public GameObject m_kObjInfo;
    public GameObject m_kObjFx;

    private Card m_kCard;
    private bool m_bPressing;
    private bool m_bLongPress;
    private float m_fPressTime;

    public void SetData(int nGuid, Card kCard, MagicWeapon kWeapon, List<ECardBonusType> kRemoveList, EBigCardDisplayType eType)
    {
        m_kCard = nGuid != SYSCardSystem.INVALID_GUID ? Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid) : kCard;
        if (m_kCard == null)
        {
            return;
        }
        m_kLabName.text = m_kCard.Name();
        m_kLabLevel.text = m_kCard.GetLevel().ToString();
        RenderUtility.LoadUITexture(m_kTexCard, CSVUtility.GetWarriorBitIcon(m_kCard.GetCsvId()), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, RenderUtility.CARD_BIG_DEFAULT);
    }

    public void SetInfoHide(bool bHide)
    {
        m_kObjInfo.SetActive(!bHide);
    }

    public void SetFxActive(bool bActive)
    {
        m_kObjFx.SetActive(bActive);
    }

    /// <summary>
    /// While a skill is cast only the picture shows.
    /// </summary>
    public void SkillCastHide()
    {
        SetInfoHide(true);
        SetFxActive(false);
        m_kCheckBox.SetActive(false);
    }

    public bool GetPressState()
    {
        return m_bLongPress;
    }

    void OnPress(bool bPressed)
    {
        m_bPressing = bPressed;
        if (bPressed)
        {
            m_bLongPress = false;
            m_fPressTime = Time.realtimeSinceStartup;
        }
    }

    void Update()
    {
        if (m_bPressing && Time.realtimeSinceStartup - m_fPressTime >= LONG_PRESS_TIME)
        {
            m_bLongPress = true;
        }
    }
}
