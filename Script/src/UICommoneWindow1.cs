/*
 * Multi-choice window. Callers set the title, callbacks and size through SetType, then pass
 * entries through SetCommonData or SetCommonDataForLua, which builds entries from parallel lists.
 * SetType only stores the size, so it must come first. RefreshUI restores the saved default
 * layout, applies close-button, grid and background settings for the size, then fills either the
 * big or the small grid with pooled item copies. SetChoiceBanner records the selection, fires the
 * confirm event and redraws.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 通用的多按钮封装窗口
/// </summary>
public class UICommoneWindow1 : MonoBehaviour 
{
	public GameObject m_kBtnClose;
	public UITexture m_kTexCloseBg;
	public UIGrid  m_kGridBig;
	public UIGrid  m_kGridSmall;

	public UILabel m_kLabTitle;
	public GameObject m_kObjParentBig;
	public GameObject m_kObjParentSmall;
	
	public UICommoneWindow1Item m_kItemBig;
	public UICommoneWindow1Item m_kItemSmall;

	public UISprite m_kSprBannerBg;
	
	public List<GameObject> m_kListBg = new List<GameObject>();

	/// <summary>
	/// Values before EWS_Small_One use the big layout.
	/// </summary>
	ECommonWindowSize m_eType = ECommonWindowSize.EWS_Big_One;
	List<UICommoneWindow1Item> m_kListItemBig = new List<UICommoneWindow1Item>();
	List<UICommoneWindow1Item> m_kListItemSmall = new List<UICommoneWindow1Item>();
	
	List<CommonWindowData> m_kData = null;
	
	int m_nSelectId = 0;
	
	/// <summary>
	/// The first RefreshUI saves these defaults, and every refresh restores them before the size
	/// switch, so the EWS_Big_Three moves do not carry over to other sizes.
	/// </summary>
	bool m_bLayoutDefaultsSaved = false;
	bool m_bCloseBgDefaultActive = true;
	Vector3 m_vParentBigDefaultPos = Vector3.zero;
	Vector3 m_vTitleDefaultPos = Vector3.zero;
	
	public delegate void OnClickButton(int nSelectID);
	public delegate void OnCloseWindow();
    public event OnClickButton m_eventOnConfirm;
	public event OnCloseWindow m_eventOnClose;
	

	void Start () 
	{
		// Assignment replaces any other click handler on the close button.
		UIEventListener.Get(m_kBtnClose).onClick = OnClose;
	}
	
	public int GetSelectId()
	{
		return m_nSelectId;
	}
	
	public void SetCommonData(List<CommonWindowData> data)
	{
		m_kData = data;
		RefreshUI();
		gameObject.SetActive(true);
	}
	
	public void SetCommonDataForLua(List<string> strBtnName, List<string>  strContent = null, List<string>  strIcon = null, List<string>  strTexBg = null, List<bool> bShowPrompt = null)
	{
		List<CommonWindowData> kData = new List<CommonWindowData>();
		
		// Entry ids are list indexes. Each optional list is read at the same index, so it must be
		// at least as long as the names list.
		for (int i = 0; i < strBtnName.Count; i++)
		{
			CommonWindowData kData1 = new CommonWindowData();
			kData1.nId = i;
			kData1.strName = strBtnName[i];
			if (strContent != null)
			{
				kData1.strContent = strContent[i];
			}
			if (strIcon != null)
			{
				kData1.strIcon = strIcon[i];
			}
			if (strTexBg != null)
			{
				kData1.strTexBg = strTexBg[i];
			}
			if (bShowPrompt != null)
			{
				kData1.bShowPrompt = bShowPrompt[i];
			}
			kData.Add(kData1);
		}
		
		SetCommonData(kData);
	}
	
	private void RefreshUI()
	{
		// The templates are hidden so only clones show; null data stops here with nothing visible.
		m_kItemBig.gameObject.SetActive(false);
		m_kItemSmall.gameObject.SetActive(false);
		if (m_kData == null)
			return ;
		
		Vector3 vPosCloseBtn = Vector3.zero;
		Vector3 vPosGrid = Vector3.zero;
		// Selects the single active background. Example: EWS_Big_Three activates index 3, and
		// EWS_Small_One shares index 0 with EWS_Big_One.
		int nIndex = 0;
		if (!m_bLayoutDefaultsSaved)
		{
			m_bCloseBgDefaultActive = m_kTexCloseBg.gameObject.activeSelf;
			m_vParentBigDefaultPos = m_kObjParentBig.transform.localPosition;
			m_vTitleDefaultPos = m_kLabTitle.transform.localPosition;
			m_bLayoutDefaultsSaved = true;
		}
		m_kTexCloseBg.gameObject.SetActive(m_bCloseBgDefaultActive);
		m_kObjParentBig.transform.localPosition = m_vParentBigDefaultPos;
		m_kLabTitle.transform.localPosition = m_vTitleDefaultPos;
		switch(m_eType)
		{
		case ECommonWindowSize.EWS_Big_One:
			vPosCloseBtn = new Vector3(430, 260, 0);
			nIndex = 0;
			break;
		case ECommonWindowSize.EWS_Big_Two:
			vPosCloseBtn = new Vector3(388, 250, 0);
			nIndex = 1;
			break;
		case ECommonWindowSize.EWS_Big_Three:
			vPosCloseBtn = new Vector3(395, 230, 0);
			m_kTexCloseBg.gameObject.SetActive(false);
			nIndex = 3;
			m_kObjParentBig.transform.localPosition = new Vector3(-260, 0, 0);
			m_kLabTitle.transform.localPosition = new Vector3(0, 263, -9);
			break;
		case ECommonWindowSize.EWS_Small_One:
			vPosCloseBtn = new Vector3(427.5f, 259, 0);
			vPosGrid = new Vector3(-175, 175, -5);
			nIndex = 0;
			break;
		case ECommonWindowSize.EWS_Small_Two:
			vPosCloseBtn = new Vector3(241, 259, 0);
			vPosGrid = new Vector3(11.5f, 175, -5);
			nIndex = 1;
			break;
		case ECommonWindowSize.EWS_Small_Three:
			vPosCloseBtn = new Vector3(304, 259, 0);
			vPosGrid = new Vector3(-51, 175, -5);
			nIndex = 2;
			break;
		}
		
		for (int i = 0; i < m_kListBg.Count; i ++)
		{
			m_kListBg[i].SetActive(i == nIndex);
		}
		
		m_kBtnClose.transform.localPosition = vPosCloseBtn;
		// Big sizes leave vPosGrid at zero, which resets the small grid's position.
		m_kGridSmall.gameObject.transform.localPosition = vPosGrid;
		
		if (m_eType < ECommonWindowSize.EWS_Small_One) // 大窗口
		{
			m_kObjParentBig.SetActive(true);
			m_kObjParentSmall.SetActive(false);
			
			// Only the shortfall is cloned. Example: 2 items and 4 entries adds 2 clones. A clone
			// without the item component ends the refresh early.
			if (m_kListItemBig.Count < m_kData.Count)
			{
				for (int i = 0, size = m_kData.Count - m_kListItemBig.Count; i < size; i++)
				{
					GameObject kObject = NGUITools.AddChild(m_kGridBig.gameObject, m_kItemBig.gameObject);
					UICommoneWindow1Item kItem = kObject.GetComponent<UICommoneWindow1Item>();
					if (kItem == null)
						return ;
					
					m_kListItemBig.Add(kItem);
				}
			}
			
			for (int i = 0; i < m_kListItemBig.Count; i++)
			{
				if (i < m_kData.Count)
				{
					m_kListItemBig[i].SetData(m_kData[i]);
				}else
				{
					// Items beyond the data are hidden.
					m_kListItemBig[i].gameObject.SetActive(false);
				}
			}
			m_kGridBig.repositionNow = true;
		}else // 小窗口
		{
			m_kObjParentBig.SetActive(false);
			m_kObjParentSmall.SetActive(true);
			if (m_kListItemSmall.Count < m_kData.Count)
			{
				for (int i = 0, size = m_kData.Count - m_kListItemSmall.Count; i < size; i++)
				{
					GameObject kObject = NGUITools.AddChild(m_kGridSmall.gameObject, m_kItemSmall.gameObject);
					UICommoneWindow1Item kItem = kObject.GetComponent<UICommoneWindow1Item>();
					if (kItem == null)
						return ;
					
					m_kListItemSmall.Add(kItem);
				}
			}
			
			for (int i = 0; i < m_kListItemSmall.Count; i++)
			{
				if (i < m_kData.Count)
				{
					m_kListItemSmall[i].SetData(m_kData[i]);
				}else
				{
					m_kListItemSmall[i].gameObject.SetActive(false);
				}
			}
			m_kGridSmall.repositionNow = true;
		}
	}
	
	public void SetType(string strTitle, OnClickButton kFunClick = null, OnCloseWindow kFuncClose = null, ECommonWindowSize eType = ECommonWindowSize.EWS_Big_One)
	{
		// A null argument keeps the previous handler; a non-null one replaces all subscribers.
		if (kFunClick != null)
			m_eventOnConfirm = kFunClick;
		
		if (kFuncClose != null)
			m_eventOnClose = kFuncClose;
		
		m_kLabTitle.text = strTitle;
		m_eType = eType;
	}
	
	public ECommonWindowSize GetWindowSize()
	{
		return m_eType;
	}
	
	public void SetChoiceBanner(int nId)
	{
		m_nSelectId = nId;
		
		// The confirm event fires before the redraw.
		if (m_eventOnConfirm != null)
			m_eventOnConfirm(nId);
		
		RefreshUI();
	}
	
	public void RefreshPrompt(List<bool> bShowPrompt)
	{
		// Only the overlapping range is updated; m_kData must already be set.
		for(int i=0; i<m_kData.Count && i<bShowPrompt.Count; ++i)
		{
			m_kData[i].bShowPrompt = bShowPrompt[i];
		}
		RefreshUI();
	}
	
	void OnClose(GameObject kGo)
	{
		if (m_eventOnClose != null)
			m_eventOnClose();
	}
}
