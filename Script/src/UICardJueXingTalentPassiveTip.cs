/*
 * Shows a popup describing one passive skill and, when allowed, sends a talent request for a card.
 * SetData fills the popup from the passive-skill table and shows the confirm button, while
 * SetSkillData fills it from caller-supplied strings and hides that button. The icon is created on
 * the first fill and reused afterwards. OnConfirm acts only when SetData was given ETBT_Free: it
 * maps the stored level index to a value from the card's talent level list, sends the request and
 * hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardJueXingTalentPassiveTip : MonoBehaviour 
{
    public UILabel						m_kLabName;
    public UILabel						m_kLabDesc;
    public GameObject					m_kBtnConfirm;
    public GameObject                   m_kBtnClose;

    public UITexture                    m_kTexButton; 
    
    private UIResIcon					m_kIcon;
	/// <summary>
	/// Holds INVALID_GUID until SetData stores the card whose talent OnConfirm requests.
	/// </summary>
	private int m_nGuid = SYSCardSystem.INVALID_GUID;
	private int                         m_nLevel;
    private int                         m_nType;
    private int                         m_nSkillID;
    /// <summary>
    /// True only when SetData received ETBT_Free. It picks the lit or dimmed button texture and
    /// gates OnConfirm.
    /// </summary>
    private bool                        m_bOpen;

    private void Start()
    {
        UIEventListener.Get(m_kBtnConfirm).onClick = OnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
    }
    public void SetData(int nGuid, int nSkillId, ETalentButtonType eType, int nLevel, int nType)
    {
        m_kBtnConfirm.SetActive(true);
		m_nGuid = nGuid;
        m_nLevel = nLevel;
        m_nType = nType;
        m_nSkillID = nSkillId;
        // The fields are already stored when a missing table row returns early, but the labels,
        // icon and visibility keep whatever they showed before.
        CSVPassiveSkill.Item  item = CSVPassiveSkill.Instance().GetItem(m_nSkillID);
        if (item == null)
        {
            return;
        }

        if (eType == ETalentButtonType.ETBT_Free)
        {
            m_bOpen = true;
        }
        else
        {
            m_bOpen = false;
        }

        if (m_bOpen)
        {
            RenderUtility.LoadUITexture(m_kTexButton, "Common/Button/ButtonYellowBg03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
        }
        else
        {
            RenderUtility.LoadUITexture(m_kTexButton, "Common/Button/ButtonYellowBg03_off_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
        }
        
        // The icon is fetched, parented, scaled to 0.9 and placed once, and later fills only
        // change its data. SetSkillData repeats the same setup.
        if (m_kIcon == null)
        {
            m_kIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kIcon.gameObject.transform.parent = this.gameObject.transform;
            m_kIcon.transform.localScale = new UnityEngine.Vector3(0.9f, 0.9f, 1f);
            m_kIcon.gameObject.transform.localPosition = new Vector3(-95f, 100f, -2f);
        }

        m_kIcon.SetResData(SYSInfoSystem.Instance().SetNewResIconData("Common/Button/icon_border01_tex",item.strIconName, string.Empty, string.Empty, ERewardType.RT_None));
        m_kLabName.text = item.strName;
        m_kLabDesc.text = item.strDesc;
        this.gameObject.SetActive(true);
    }
    public void SetSkillData(string strIcon, string strBorder, string strName, string strDesc)
    {
        // The confirm button is hidden because raw strings carry no skill id, guid or type that
        // OnConfirm could send.
        m_kBtnConfirm.SetActive(false);
      
        if (m_kIcon == null)
        {
            m_kIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kIcon.gameObject.transform.parent = this.gameObject.transform;
            m_kIcon.transform.localScale = new UnityEngine.Vector3(0.9f, 0.9f, 1f);
            m_kIcon.gameObject.transform.localPosition = new Vector3(-95f, 100f, -2f);
        }

        m_kIcon.SetResData(SYSInfoSystem.Instance().SetNewResIconData(strBorder, strIcon, string.Empty, string.Empty, ERewardType.RT_None));
        m_kLabName.text = strName;
        m_kLabDesc.text = strDesc;
        this.gameObject.SetActive(true);
    }

    private void OnConfirm(GameObject kGo)
    {
        if (!m_bOpen)
        {
            return;
        }
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
        List<int> kList = Singleton<SYSJueXing>.Instance().GetCardTalentLevelList(kCard);

        int nLevel = 0;

        // m_nLevel is an index into the card's talent level list, not a level. For a list [3, 6,
        // 9], m_nLevel 1 sends 6, and m_nLevel 3 is out of range and sends 0.
        if (m_nLevel < kList.Count)
        {
            nLevel = kList[m_nLevel];
        }
        Singleton<SYSJueXing>.Instance().OnReqJueXingTalent(m_nGuid,nLevel,m_nType);
        this.gameObject.SetActive(false);
    }
    private void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }
}
