/*
 * Drives a reusable price or reward button. Callers set label overrides, background color and the
 * click callback through SetStaticData, then pass a price and reward type through SetButtonState
 * or an activity state through SetActivityRewardType. Each of these setters stores its inputs and
 * calls RefreshUI. RefreshUI settles the button state (normal, finish or disable), chooses the
 * label text, loads the background for that color and state, and resizes the background and
 * collider to fit the measured text. OnClick forwards to the stored callback unless the state is
 * finish.
 */
using UnityEngine;

/// <summary>
/// 通用按钮类
/// </summary>
public class UICommonButton : MonoBehaviour
{	
	public delegate void OnClickButton();
	/// <summary>
	/// Invoked from OnClick in every state except finish.
	/// </summary>
	public OnClickButton m_kEventClickButton = null;

	public UILabel m_kLabContent;
	public UILabel m_kLabPrice;
	
	public UITexture m_kTexIcon;
	public UITexture m_kTexBg;
	
	public GameObject m_kObjIcon;
	public GameObject m_kFx;
	
	public BoxCollider m_kCollider;
	/// <summary>
	/// RefreshUI recomputes this as the label's relative width times its x scale. For the normal
	/// backgrounds, a value below 80 with the icon hidden selects the narrow 121-wide background.
	/// </summary>
	public float m_fWordLengh; //-->文字长度,需要返回给外部控制,别删
	/// <summary>
	/// The default finish value makes RefreshUI skip the activity branch, so the state comes from
	/// the price check instead.
	/// </summary>
	EActivityrRewardState m_eActivityRewardType = EActivityrRewardState.EABT_Finish;
	
	/// <summary>
	/// These are per-state label overrides. While one is empty, GetButtonLabelDesc falls back to
	/// built-in text chosen by reward kind.
	/// </summary>
	string m_strDisable     = string.Empty;
	string m_strNormal      = string.Empty;
	string m_strFinish      = string.Empty;
	
	EButtonBgType m_eBgType = EButtonBgType.EBBT_NormalYellow;
	int           m_nPrice  = 0;
	ERewardType   m_eRewardType = ERewardType.RT_None;
	int           m_nRewardSubType = 0;
	/// <summary>
	/// RefreshUI changes this only when an activity state or a reward type other than none is set;
	/// otherwise it keeps its previous value.
	/// </summary>
	EButtonState  m_eState = EButtonState.EBS_Nomral;
	
	bool m_bFxFlag = false;
	
	public void SetStaticData(EButtonBgType eBgColorType, OnClickButton kFunClick, string strNormal = "", string strFinish = "", string strDisable = "", bool bFxFlag=false)
	{
		// Empty arguments keep earlier overrides, so a string cannot be cleared through this
		// method.
		if (strDisable != string.Empty)
			m_strDisable = strDisable;
		
		if (strNormal != string.Empty)
			m_strNormal = strNormal;
		
		if (strFinish != string.Empty)
			m_strFinish = strFinish;
		
		m_eBgType = eBgColorType;
		m_kEventClickButton = kFunClick;
		
		m_bFxFlag = bFxFlag;
		RefreshUI();
		gameObject.SetActive(true);
	}
	
	public void SetButtonContent(string strNormal, string strFinish = "", string strDisable = "")
	{
		m_strNormal = strNormal;
		
		if (strFinish != string.Empty)
			m_strFinish = strFinish;
		
		if (strDisable != string.Empty)
			m_strDisable = strDisable;
		RefreshUI();
	}
	
	public void SetActivityRewardType(EActivityrRewardState eType)
	{
		m_eActivityRewardType = eType;
		RefreshUI();
	}
	
	public void RefreshUI()
	{
		// refresh label position
		string resIcon = SYSInfoSystem.Instance().GetResourceTextureName(m_eRewardType, 0, m_nRewardSubType);
		// The price layout needs both an icon name and a positive price. Example: price 50 with an
		// icon shows the icon and "50", moves the label to x 20 and limits it to 80-wide lines.
		// Price 0 falls to ShowContentType instead.
		if (!string.IsNullOrEmpty(resIcon) && m_nPrice > 0)
		{
			m_kLabContent.transform.localPosition = new Vector3(20, -2, -9);
			m_kLabContent.transform.localScale = new Vector3(20, 20, 1);
			m_kLabContent.lineWidth = 80;
			RenderUtility.LoadUITexture(m_kTexIcon, resIcon);
			m_kObjIcon.SetActive(true);
			m_kLabPrice.text = m_nPrice.ToString();
		}else
			ShowContentType();
		
		// refresh state
		if (m_eActivityRewardType != EActivityrRewardState.EABT_Finish)
		{
			// Any activity state other than finish decides the state and takes precedence over the
			// resource check.
			switch(m_eActivityRewardType)
			{
			case EActivityrRewardState.EABT_Disable:
				m_eState = EButtonState.EBS_Disable;
				break;
			case EActivityrRewardState.EABT_Enable:
				m_eState = EButtonState.EBS_Nomral;
				break;
			case EActivityrRewardState.EABT_Finish:
				m_eState = EButtonState.EBS_Finish;
				break;
			}
		}else if (m_eRewardType != ERewardType.RT_None)
		{
			// An empty result means the button stays normal. Any text disables it, which also
			// turns the price red below.
			string strErrorRes = SYSInfoSystem.Instance().CheckResource(m_nPrice, m_eRewardType, m_nRewardSubType);
			if (string.IsNullOrEmpty(strErrorRes))
			{
				m_eState = EButtonState.EBS_Nomral;
			}else
				m_eState = EButtonState.EBS_Disable;
		}
		
		switch(m_eState)
		{
		case EButtonState.EBS_Nomral:
		{
			
			// The effect shows only when the fx flag is set and the reward kind is condition or
			// free, meaning reward type none or lot-card count.
			if(m_bFxFlag)
			{
				m_kFx.SetActive(GetButtonRewardType() == EPriceType.EPT_Condition || GetButtonRewardType() == EPriceType.EPT_Free);		
			}else
			{
				m_kFx.SetActive(false);
			}	
			m_kLabPrice.color = Color.white;
			}
			break;
		case EButtonState.EBS_Finish:
			{
				m_kFx.SetActive(false);
				m_kLabPrice.color = Color.white;
			}
			break;
		case EButtonState.EBS_Disable:
			{
				m_kFx.SetActive(false);
				m_kLabPrice.color = Color.red;	
			}
			break;
		}
		

		m_kLabContent.text = GetButtonLabelDesc();
		// The texture depends on the state, so the state must be settled before this line.
		string texName = UIManager.Instance().GetButtonTex(m_eBgType,m_eState);
		RenderUtility.LoadUITexture(m_kTexBg, texName);
		// This is measured after the label text is assigned, so it reflects the new text.
		m_fWordLengh = m_kLabContent.relativeSize.x * m_kLabContent.transform.localScale.x;
		switch(m_eBgType)
		{ 
		case EButtonBgType.EBBT_NormalYellow:
			// Example: width 60 with the icon hidden gives 121x48. Width 90, or any visible icon,
			// gives 141x48.
			if(m_fWordLengh < 80 && !m_kObjIcon.activeSelf)
			{
				m_kTexBg.transform.localScale = new Vector3(121, 48, 1);
			}else
			{
				m_kTexBg.transform.localScale = new Vector3(141, 48, 1);
			}
			break;
		case EButtonBgType.EBBT_NormalGreen:
			{
				if(m_fWordLengh < 80 && !m_kObjIcon.activeSelf)
				{
					m_kTexBg.transform.localScale = new Vector3(121, 50, 1);
				}else
				{
					m_kTexBg.transform.localScale = new Vector3(141, 53, 1);
				}
			}
			break;
		case EButtonBgType.EBBT_NormalRed:
			{
				if(m_fWordLengh < 80 && !m_kObjIcon.activeSelf)
				{
					m_kTexBg.transform.localScale = new Vector3(121, 50, 1);
				}else
				{
					m_kTexBg.transform.localScale = new Vector3(141, 53, 1);
				}
			}
			break;
		case EButtonBgType.EBBT_GiftGreen:
		case EButtonBgType.EBBT_GiftYellow:
			// Gift backgrounds are rescaled only in the price layout; otherwise they keep their
			// previous scale.
			if (!string.IsNullOrEmpty(resIcon) && m_nPrice > 0)
			{
				m_kTexBg.transform.localScale = new Vector3(150, 55, 1);
				m_kObjIcon.transform.localPosition = new Vector3(5, 0, 0);
				m_kLabContent.transform.localPosition = new Vector3(14, -2, -9);
				m_kLabContent.maxLineCount = 2;
			}
			break;
		}
		// The hit area is the background minus 20 by 17. Example: 141x53 gives 121x36.
		m_kCollider.size = new Vector3(m_kTexBg.transform.localScale.x - 20, m_kTexBg.transform.localScale.y - 17, 1);
	}
	
	public void SetFxShow(bool bShow)
	{
		m_kFx.SetActive(bShow);
	}
	
	/// <summary>
	/// None maps to condition, lot-card count maps to free, and every other type maps to price.
	/// </summary>
	EPriceType GetButtonRewardType()
	{
		if (m_eRewardType == ERewardType.RT_None)
			return EPriceType.EPT_Condition;
		
		if(m_eRewardType == ERewardType.RT_LotCardCount)
			return EPriceType.EPT_Free;
		
		return EPriceType.EPT_Price;
	}
	
	/// <summary>
	/// Uses the caller's override for the current state when it is non-empty, otherwise built-in
	/// text chosen by reward kind.
	/// </summary>
	string GetButtonLabelDesc()
	{
		string strDesc = string.Empty;
		switch(m_eState)
		{
		case EButtonState.EBS_Nomral:
		{
				if (!string.IsNullOrEmpty(m_strNormal))
				{
					strDesc = m_strNormal;
				}else if (GetButtonRewardType() == EPriceType.EPT_Free || GetButtonRewardType() == EPriceType.EPT_Condition)
				{
					strDesc = ConstString.UI_Rebate_ReqReward;
				}else
					strDesc = ConstString.UI_TrainingBookStoreBuy;
			}
			break;
		case EButtonState.EBS_Finish:
			{
				if (!string.IsNullOrEmpty(m_strFinish))
				{
					strDesc = m_strFinish;
				}else if (GetButtonRewardType() == EPriceType.EPT_Free)
				{
					strDesc = ConstString.Received;
				}else if (GetButtonRewardType() == EPriceType.EPT_Condition)
				{
					strDesc = ConstString.UT_Gift_Notice06;
				}else
					strDesc = ConstString.GiftPackageBought;
			}
			break;
		case EButtonState.EBS_Disable:
			{
				if (!string.IsNullOrEmpty(m_strDisable))
				{
					strDesc = m_strDisable;
				}else if (GetButtonRewardType() == EPriceType.EPT_Free)
				{
					strDesc = ConstString.UI_CardShop_Notice05;
				}else if (GetButtonRewardType() == EPriceType.EPT_Condition)
				{
					strDesc = ConstString.UT_Gift_Notice05;
				}else if (GetButtonRewardType() == EPriceType.EPT_Price)
				{
					strDesc = ConstString.UI_TrainingBookStoreBuy;
				}else
					strDesc = ConstString.UT_Gift_Notice05;
			}
			break;
		}
		return strDesc;
	}
	
	/// <summary>
	/// A type other than none makes RefreshUI run CheckResource, unless the activity state is
	/// something other than finish.
	/// </summary>
	public void SetButtonState(int nPrice, ERewardType eRewType, int nSubType = 0)
	{
		m_nPrice = nPrice;
		m_eRewardType = eRewType;
		m_nRewardSubType = nSubType;
		RefreshUI();
	}
	
	public void SetButtonState(string strParam)
	{
		ResData resData = SYSInfoSystem.Instance().FillResData(strParam);
		m_nPrice 		= resData.nCount;
		m_eRewardType 	= resData.eType;
		// The first parameter becomes the subtype, or 0 when there are none.
		m_nRewardSubType = resData.kParam.Count <= 0 ? 0 : resData.kParam[0];
		RefreshUI();
	}
	
	void OnClick()
	{
		// Finish buttons swallow clicks.
		if (m_eState == EButtonState.EBS_Finish)
			return;

		m_kEventClickButton();
	}
	
	/// <summary>
	/// Only the layout changes and RefreshUI is not called. The next RefreshUI restores the price
	/// layout if the price and icon still qualify.
	/// </summary>
	public void HidePrice()
	{
		// refresh label position
		ShowContentType();
	}
	
	void ShowContentType()
	{
		m_kLabContent.transform.localPosition = new Vector3(0, -2, -9);
		m_kLabContent.transform.localScale = new Vector3(22, 22, 1);
		// Clears the 80 line width that the price layout set.
		m_kLabContent.lineWidth = 0;
		m_kObjIcon.SetActive(false);
	}
}
