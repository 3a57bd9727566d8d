/*
 * Builds the awakening talent page of one card: three passive-talent tier rows of choice icons,
 * the card's JueXing skill icon, a point counter and special-skill buttons.
 * UICardJueXingTalent.SetData finds the card, and RefreshUI clones the rows once from a hidden
 * template and calls each row's SetData. Each row then feeds every icon the guid, its tier index
 * and a 1-based choice number. Each icon derives an open, closed or free state from the card's
 * JueXing level, the tier's required level and the choices stored in SYSJueXing, and a click hands
 * that state to the shared tip panel. The page refreshes again whenever MN_JueXing_Upgrade is
 * broadcast.
 */
using System.Collections.Generic;
using UnityEngine;

//*/////////////////////////////////////////////////////////
// UICardJueXingTalentPassiveItem
//*/////////////////////////////////////////////////////////
public class UICardJueXingTalentPassiveItem : MonoBehaviour
{
	private const int Max_Skill_Each = 2;
	public UICardJueXingTalentPassiveTip m_kPanelTip;
	public GameObject m_kObjFree;
	public List<UICardJueXingTalentPassiveIcon> m_kListIcon = new List<UICardJueXingTalentPassiveIcon>();
	private Card m_kCard;
	private int m_nIndex;
	private int m_nGuid = SYSCardSystem.INVALID_GUID;
	private Color kColorOpen = Color.white;
	private Color kColorClose = new Color(0.6f, 0.6f,0.6f);
	
	// Use this for initialization
	void Start() 
	{
	}
	
	/// <summary>
	/// Stores the tier and the card and gives the child icons choice numbers 1, 2, … in list order;
	/// an unknown guid returns before the icons are set or the row is activated.
	/// </summary>
	public void SetData(int nIndex, int nGuid)
	{
		m_nGuid = nGuid;
		m_nIndex = nIndex;
		m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		if(null == m_kCard)
		{
			return ;
		}
		int i;
		for(i=0; i<m_kListIcon.Count; ++i)
		{
			m_kListIcon[i].SetData(m_nGuid, m_nIndex, i+1);
		}
		
		// A choice of 0 is treated as nothing chosen: on tiers 0 and 1 the free marker is shown
		// bright while unchosen and greyed once a choice exists, and deeper tiers hide it.
		int nSelected = Singleton<SYSJueXing>.Instance().GetCardTalentChoose(m_kCard, nIndex);
		
		if(nIndex < 2)
		{
			m_kObjFree.SetActive(true);
			foreach(UITexture kTex in m_kObjFree.GetComponentsInChildren<UITexture>())
			{
				if(0 == nSelected)
				{
					kTex.color = kColorOpen;
				}
				else
				{
					kTex.color = kColorClose;
				}
			}
		}
		else
		{
			m_kObjFree.SetActive(false);
		}
		
		gameObject.SetActive(true);
	}
}
//*/////////////////////////////////////////////////////////
// UICardJueXingTalentPassiveIcon
//*/////////////////////////////////////////////////////////
public class UICardJueXingTalentPassiveIcon : MonoBehaviour
{
	public UICardJueXingTalentPassiveTip m_kPanelTip;
	public GameObject m_kObjClose;
	public GameObject m_kObjFree;
	public GameObject m_kObjParent;
	public UITexture m_kTexBorder;
	public UITexture m_kTexIcon;
	
	private int m_nGuid = SYSCardSystem.INVALID_GUID;
	private Card m_kCard;
	private ETalentButtonType m_eType;
	private CSVPassiveSkill.Item m_kItem;
	private int m_nIndex;
	private int m_nType;
	private int m_nSkillId;
	private Color kColorOpen = new Color(1.0f, 1.0f, 1.0f);
	private Color kColorNotOpen = new Color(0.3f, 0.3f, 0.3f);
	
	public void SetData(int nGuid, int nIndex, int nType)
	{
		m_nGuid = nGuid;
		m_nIndex = nIndex;
		m_nType = nType;
		m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
		// The card is not null-checked here; the row only calls this after its own lookup
		// succeeded.
		int nJueXingLevel = m_kCard.GetJueXingLevel();
		List<int> kTalentList = Singleton<SYSJueXing>.Instance().GetCardTalentLevelList(m_kCard);
		List<int> kSkillList = Singleton<SYSJueXing>.Instance().GetCardTalentIDList(m_kCard.Style());
		// Skill ids are stored two per tier, in choice order, so tier 1 choice 2 reads entry 1 × 2
		// + 1 = 3.
		m_nSkillId = kSkillList[nIndex*2 + (nType - 1)];
		int nLevel = kTalentList[nIndex];
		int nCardSelected = Singleton<SYSJueXing>.Instance().GetCardTalentChoose(m_kCard, nIndex);
		
		m_kObjClose.SetActive(false);
		m_kObjFree.SetActive(false);
		
		// Tiers 0 and 1 have no parent tier, so the link object is shown only from tier 2 on.
		if(nIndex < 2)
		{
			m_kObjParent.SetActive(false);
		}
		else
		{
			m_kObjParent.SetActive(true);
		}
		
		// Below the tier's required level the icon is closed. Tiers 0 and 1 are free while
		// unchosen, open if this choice was taken and closed otherwise. Deeper tiers are closed
		// unless the previous tier chose the same choice number, and then free or open depending
		// on this tier's own choice.
		if(nJueXingLevel < nLevel)
		{
			m_eType = ETalentButtonType.ETBT_Close;
		}
		else if(nIndex < 2)
		{
			if(nCardSelected == 0)
			{
				m_eType = ETalentButtonType.ETBT_Free;
			}
			else if(nCardSelected == nType)
			{
				m_eType = ETalentButtonType.ETBT_Open;
			}
			else
			{
				m_eType = ETalentButtonType.ETBT_Close;
			}
		}
		else
		{
			int nParentSelected = Singleton<SYSJueXing>.Instance().GetCardTalentChoose(m_kCard, nIndex-1);
			if(nParentSelected == 0)
			{
				m_eType = ETalentButtonType.ETBT_Close;
			}
			else if(nParentSelected == nType)
			{
				if(nCardSelected == 0)
				{
					m_eType = ETalentButtonType.ETBT_Free;
				}
				else
				{
					m_eType = ETalentButtonType.ETBT_Open;
				}
				
			}
			else
			{
				m_eType = ETalentButtonType.ETBT_Close;
			}
		}
		RefreshIcon();
	}
	
	void RefreshIcon()
	{
		RenderUtility.LoadUITexture(m_kTexBorder, "Common/Button/icon_border01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		// The border is loaded before the lookup, so a skill id missing from CSVPassiveSkill
		// leaves the border and the overlays from the previous state.
		m_kItem = CSVPassiveSkill.Instance().GetItem(m_nSkillId);
		if(null == m_kItem)
		{
			return ;
		}
		RenderUtility.LoadUITexture(m_kTexIcon, m_kItem.strIconName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		// Open shows full colour; closed and free are both dimmed and differ only in which overlay
		// object is visible.
		switch(m_eType)
		{
		case ETalentButtonType.ETBT_Open:
			m_kObjClose.SetActive(false);
			m_kObjFree.SetActive(false);
			m_kTexBorder.color = kColorOpen;
			m_kTexIcon.color = kColorOpen;
			break;
		case ETalentButtonType.ETBT_Close:
			m_kObjClose.SetActive(true);
			m_kObjFree.SetActive(false);
			m_kTexBorder.color = kColorNotOpen;
			m_kTexIcon.color = kColorNotOpen;
			break;
		case ETalentButtonType.ETBT_Free:
			m_kObjClose.SetActive(false);
			m_kObjFree.SetActive(true);
			m_kTexBorder.color = kColorNotOpen;
			m_kTexIcon.color = kColorNotOpen;
			break;
		}
	}
	
	/// <summary>
	/// NGUI sends OnClick to this component when its collider is clicked; the tip panel gets the
	/// state computed by the last SetData.
	/// </summary>
	void OnClick()
	{
		List<int> kTalentList = Singleton<SYSJueXing>.Instance().GetCardTalentLevelList(m_kCard);
		
		m_kPanelTip.SetData(m_nGuid, m_nSkillId, m_eType, m_nIndex, m_nType);
	}
}

//*****************************
// UICardJueXingTalent
//*****************************
public class UICardJueXingTalent : MonoBehaviour
{
	private Card m_kCard;
	private CSVCardJuexingTalent.Item m_kJueXingItem;
	private CSVPassiveSkill.Item m_kJueXingSkillItem;
	public List<GameObject> m_kListSpSkill = new List<GameObject>();
	public List<UITexture> m_kListSpIcon = new List<UITexture>();
	public List<UILabel> m_kListNotice = new List<UILabel>();
	
	public UICardJueXingTalentPassiveTip m_kPanelTip;
	public UIGrid m_kGrid;
	public UICardJueXingTalentPassiveItem m_kItem;
	public UITexture m_kTexSkillIcon;
	public UITexture m_kTexSkillBorder;
	public GameObject m_kBtnSkill;
	public UILabel m_kLabPoint;
	public GameObject m_kBtnClear;
	/// <summary>
	/// Set once Start has registered the upgrade listener, so OnDestroy only removes a listener
	/// that was actually added.
	/// </summary>
	private bool bOpened = false;
	private List<UICardJueXingTalentPassiveItem> m_kList = new List<UICardJueXingTalentPassiveItem>();
	
	private const int Max_PassiveItem_Count = 3;
	private int m_nGuid = SYSCardSystem.INVALID_GUID;
	private int m_nPoint = 0;
	
	public UICardJueXingTalent()
	{
	}
	
	// Use this for initialization
	void Start() 
	{
		UIEventListener.Get(m_kBtnSkill).onClick = OnShowSkill;
		UIEventListener.Get(m_kBtnClear).onClick = OnClearTalent;
		
		for(int i=0; i<m_kListSpSkill.Count; ++i)
		{
			UIEventListener.Get(m_kListSpSkill[i]).onClick = OnSelectSpSkill;
		}
		
		// RefreshUI reads m_kCard, which only SetData assigns, so the upgrade message relies on
		// SetData having run.
		MessageHelper.AddListener(MessageName.MN_JueXing_Upgrade, RefreshUI);
		bOpened = true;
	}
	
	void RefreshNotice()
	{
		List<int> kTalentList = Singleton<SYSJueXing>.Instance().GetCardTalentLevelList(m_kCard);
		
		// Label 0 holds a fixed heading, and label i shows the level required by tier i − 1;
		// labels beyond the tier list are blanked.
		m_kListNotice[0].text = ConstString.UT_GeneralSoul24;
		for(int i=1; i<m_kListNotice.Count; ++i)
		{
			if(i-1 < kTalentList.Count)
			{
				m_kListNotice[i].text = string.Format(ConstString.UT_GeneralSoul23, kTalentList[i-1]);
			}
			else
			{
				m_kListNotice[i].text = string.Empty;
			}
		}
	}
	
	void OnDestroy()
	{
		if(bOpened)
		{
		    MessageHelper.RemoveListener(MessageName.MN_JueXing_Upgrade, RefreshUI);
		}
	}
	
	void RefreshUI()
	{
		// Rows are cloned from the hidden template only while fewer than three exist, which is the
		// first refresh; later refreshes reuse them.
		if(Max_PassiveItem_Count > m_kList.Count)
		{
			m_kItem.gameObject.SetActive(false);
			
			for(int i=0; i<Max_PassiveItem_Count; ++i)
			{
				GameObject kGo = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
				UICardJueXingTalentPassiveItem kItem = kGo.GetComponent<UICardJueXingTalentPassiveItem>();
				
				m_kList.Add(kItem);
			}
		}
		List<int> kSkillList = Singleton<SYSJueXing>.Instance().GetCardTalentIDList(m_kCard.Style());
		for(int i=0; i<m_kList.Count; ++i)
		{
			// Each row's position in the list is its tier index.
			m_kList[i].SetData(i, m_nGuid);
		}
		// repositionNow makes the grid lay out the rows again on its next update.
		m_kGrid.repositionNow = true;
		
		//@ Special Skill
		for(int i=0; i<m_kListSpSkill.Count; ++i)
		{
			RenderUtility.LoadUITexture(m_kListSpIcon[i], "UI/PassiveSkill/icon_addition_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
		
		int nLevel = m_kCard.GetJueXingLevel();
		m_kJueXingItem = Singleton<SYSJueXing>.Instance().GetCardJueXingTalentCSV(m_kCard.Style(), nLevel);
		// A missing talent entry or skill item returns early, leaving the skill icon, points and
		// notices from before. The fields keep the null lookup result, so OnShowSkill then shows
		// nothing.
		if(null == m_kJueXingItem)
		{
			return ;
		}
		int nSkillID = Singleton<SYSJueXing>.Instance().OnGetJueXingSkillId(m_kCard);
		string strIcon = m_kJueXingItem.nSkillIcon;
		
		m_kJueXingSkillItem = CSVPassiveSkill.Instance().GetItem(nSkillID);
		if(null == m_kJueXingSkillItem)
		{
			return ;
		}
		RenderUtility.LoadUITexture(m_kTexSkillIcon, strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		RenderUtility.LoadUITexture(m_kTexSkillBorder, "Common/Button/icon_border01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		
		
		m_nPoint = Singleton<SYSJueXing>.Instance().GetJueXingPoint(m_kCard);
		m_kLabPoint.text = string.Format(ConstString.UT_GeneralSoul13, m_nPoint);
		
		RefreshNotice();
	}
	
	public void SetData(int nGuid)
	{
		m_nGuid = nGuid;
		m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
		if(null == m_kCard)
		{
			return ;
		}
		gameObject.SetActive(true);
		RefreshUI();
	}
	
	void OnShowSkill(GameObject kGo)
	{
		// Nothing is shown unless RefreshUI found both table items.
		if(null == m_kJueXingItem || null == m_kJueXingSkillItem)
		{
			return ;
		}
		m_kPanelTip.SetSkillData(m_kJueXingItem.nSkillIcon, "Common/Button/icon_border01_tex", m_kJueXingSkillItem.strName, m_kJueXingSkillItem.strDesc);
	}
	void OnClearTalent(GameObject kGo)
	{
		// The dialog is shifted one unit along negative z from where it opened; the clear request
		// is sent only from its confirm handler.
		GameObject kConfirmUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UT_GeneralSoul19);
		kConfirmUI.gameObject.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
		kConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += DoClearTalent;
		kConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
	}
	void DoClearTalent()
	{
		Singleton<SYSJueXing>.Instance().OnReqClearTalent(m_nGuid);
	}
	void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
	
	void OnSelectSpSkill(GameObject kGo)
	{
		// Buttons are matched by position 0, 1 and 2 in m_kListSpSkill, and any other object gets
		// an empty description.
		string strDesc = string.Empty;
		if(kGo == m_kListSpSkill[0].gameObject)
		{
			strDesc = ConstString.UT_GeneralSoul26;
		}
		else if(kGo == m_kListSpSkill[1].gameObject)
		{
			strDesc = ConstString.UT_GeneralSoul27;
		}
		else if(kGo == m_kListSpSkill[2].gameObject)
		{
			strDesc = ConstString.UT_GeneralSoul28;
		}
		
		m_kPanelTip.SetSkillData("UI/PassiveSkill/icon_addition_tex", string.Empty, ConstString.UT_GeneralSoul25, strDesc);
	}
}
