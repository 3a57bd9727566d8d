/*
 * Card filter panel with seven categories of toggle buttons, each button paired by index with a
 * sprite that shows chosen or not, plus a private list holding the values of the chosen buttons.
 * Awake wires every non-null button to its category's toggle handler and counts them into
 * Max_Filter_Count, which the check-all button compares against the total selection to choose
 * between selecting everything and clearing everything. Confirm hands the seven lists either to a
 * Lua callback, if one is set, or up the hierarchy with SendMessageUpwards, then hides the panel.
 * ClearList resets all selections and sprites from outside.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class UICardFilter : MonoBehaviour
{
	/// <summary>
	/// Selected values per category: diamond sub-quality, quality, country and gender store button
	/// index plus one, while military type, advancement and common level store the zero-based
	/// index.
	/// </summary>
	List<int> m_kDiamondSubQualityList = new List<int>();
	List<int> m_kQualityList = new List<int>();
	List<int> m_kMiliTypeList = new List<int>();
	List<int> m_kAdvList = new List<int>();
	List<int> m_kCommonList = new List<int>();
	List<int> m_kCountryList = new List<int>();
	List<int> m_kGenderList = new List<int>();
	
	/// <summary>
	/// Button and sprite lists are parallel, so the sprite at index i shows the state of the button
	/// at index i; both lists of a category need the same order and at least as many sprites as
	/// buttons.
	/// </summary>
	public List<GameObject> m_kDiamondSubQualityFilter = new List<GameObject>();
	public List<UISprite> m_kDiamondSubQualityFilterSprite = new List<UISprite>();
	public List<GameObject> m_kQualityFilter = new List<GameObject>();
	public List<UISprite> m_kQualityFilterSprite = new List<UISprite>();
	public List<GameObject> m_kMiliTypeFilter = new List<GameObject>();
	public List<UISprite> m_kMiliTypeSprite = new List<UISprite>();
	public List<GameObject> m_kAdvFilter = new List<GameObject>();
	public List<UISprite> m_kAdvSprite = new List<UISprite>();
	public List<GameObject> m_kCommonFilter = new List<GameObject>();
	public List<UISprite> m_kCommonSprite = new List<UISprite>();
	public List<GameObject> m_kCountryFilter = new List<GameObject>();
	public List<UISprite> m_kCountrySprite = new List<UISprite>();
	public List<GameObject> m_kGenderFilter = new List<GameObject>();
	public List<UISprite> m_kGenderSprite = new List<UISprite>();
	
	public GameObject m_kConfirm;
	public GameObject m_kCheckAll;
	public UISprite m_kCheckAllSprite;
	public GameObject m_kClose;
	/// <summary>
	/// Number of non-null buttons across all seven categories, counted once in Awake; it stays zero
	/// until then.
	/// </summary>
	private int Max_Filter_Count = 0;
	
	/// <summary>
	/// Optional Lua callback for Confirm; when set it replaces the SendMessageUpwards path
	/// entirely.
	/// </summary>
	public LuaFunction m_listenerLuaFunction = null;
	/// <summary>
	/// Handlers are added with +=, so they join any already on the buttons. A null category list or
	/// a null button is skipped and not counted, so Max_Filter_Count covers only buttons that can
	/// be clicked.
	/// </summary>
	private void Awake()
	{
		if(m_kDiamondSubQualityFilter != null)
		{
			for(int i = 0; i < m_kDiamondSubQualityFilter.Count; ++i)
			{
				if(m_kDiamondSubQualityFilter[i] != null)
				{
					UIEventListener.Get(m_kDiamondSubQualityFilter[i]).onClick += OnCheckDiamondSubQuality;
					Max_Filter_Count++;
				}
			}
		}
		if(m_kQualityFilter != null)
		{
			for(int i = 0; i < m_kQualityFilter.Count; ++i)
			{
				if(m_kQualityFilter[i] != null)
				{
					UIEventListener.Get(m_kQualityFilter[i]).onClick += OnCheckQuality;
					Max_Filter_Count++;
				}
			}
		}
		if(m_kMiliTypeFilter != null)
		{
			for(int i = 0; i < m_kMiliTypeFilter.Count; ++i)
			{
				if(m_kMiliTypeFilter[i] != null)
				{
					UIEventListener.Get(m_kMiliTypeFilter[i]).onClick += OnCheckMiliTypeType;
					Max_Filter_Count++;
				}
			}
		}
		if(m_kAdvFilter != null)
		{
			for(int i = 0; i < m_kAdvFilter.Count; ++i)
			{
				if(m_kAdvFilter[i] != null)
				{
					UIEventListener.Get(m_kAdvFilter[i]).onClick += OnCheckAdvLevel;
					Max_Filter_Count++;
				}
			}
		}
		if(m_kCommonFilter != null)
		{
			for(int i = 0; i < m_kCommonFilter.Count; ++i)
			{
				if(m_kCommonFilter[i] != null)
				{
					UIEventListener.Get(m_kCommonFilter[i]).onClick += OnCheckCommonLevel;
					Max_Filter_Count++;
				}
			}
		}
		if(m_kCountryFilter != null)
		{
			for(int i = 0; i < m_kCountryFilter.Count; ++i)
			{
				if(m_kCountryFilter[i] != null)
				{
					UIEventListener.Get(m_kCountryFilter[i]).onClick += OnCheckCountry;
					Max_Filter_Count++;
				}
			}
		}
		if(m_kGenderFilter != null)
		{
			for(int i = 0; i < m_kGenderFilter.Count; ++i)
			{
				if(m_kGenderFilter[i] != null)
				{
					UIEventListener.Get(m_kGenderFilter[i]).onClick += OnCheckGender;
					Max_Filter_Count++;
				}
			}
		}
		// The confirm, check-all and close objects are not null-checked and must be assigned.
		UIEventListener.Get(m_kConfirm).onClick += OnConfirm;
		UIEventListener.Get(m_kCheckAll).onClick += OnCheckAll;
		UIEventListener.Get(m_kClose).onClick += OnClose;
	}
	
	/// <summary>
	/// Scans for the clicked button, then toggles its value. Example: clicking the second button
	/// when 2 is absent adds 2 and shows ButtonChoose_Tex; clicking again removes 2, shows
	/// ButtonNot_Tex and turns the check-all sprite off. Selecting never turns check-all on, even
	/// when it completes the set.
	/// </summary>
	void OnCheckDiamondSubQuality(GameObject kGo)
	{
		for(int i = 0; i < m_kDiamondSubQualityFilter.Count; ++i)
		{
			if(kGo == m_kDiamondSubQualityFilter[i])
			{
				if(m_kDiamondSubQualityList.Contains(i+1))
				{
					m_kDiamondSubQualityList.Remove(i+1);
					m_kDiamondSubQualityFilterSprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kDiamondSubQualityList.Add(i+1);
					m_kDiamondSubQualityFilterSprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}
	
	/// <summary>
	/// Same toggle, storing index plus one: the third quality button maps to 3.
	/// </summary>
	void OnCheckQuality(GameObject kGo)
	{
		for(int i = 0; i < m_kQualityFilter.Count; ++i)
		{
			if(kGo == m_kQualityFilter[i])
			{
				if(m_kQualityList.Contains(i+1))
				{
					m_kQualityList.Remove(i+1);
					m_kQualityFilterSprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kQualityList.Add(i+1);
					m_kQualityFilterSprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike quality, this category stores the zero-based index: the third button maps to 2 and
	/// the first maps to 0.
	/// </summary>
	void OnCheckMiliTypeType(GameObject kGo)
	{
		for(int i = 0; i < m_kMiliTypeFilter.Count; ++i)
		{
			if(kGo == m_kMiliTypeFilter[i])
			{
				if(m_kMiliTypeList.Contains(i))
				{
					m_kMiliTypeList.Remove(i);
					m_kMiliTypeSprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kMiliTypeList.Add(i);
					m_kMiliTypeSprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}

	/// <summary>
	/// Stores the zero-based index, as military type does.
	/// </summary>
	void OnCheckAdvLevel(GameObject kGo)
	{
		for(int i = 0; i < m_kAdvFilter.Count; ++i)
		{
			if(kGo == m_kAdvFilter[i])
			{
				if(m_kAdvList.Contains(i))
				{
					m_kAdvList.Remove(i);
					m_kAdvSprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kAdvList.Add(i);
					m_kAdvSprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}
	
	/// <summary>
	/// Zero-based like advancement level, so the first button stores 0.
	/// </summary>
	void OnCheckCommonLevel(GameObject kGo)
	{
		for(int i = 0; i < m_kCommonFilter.Count; ++i)
		{
			if(kGo == m_kCommonFilter[i])
			{
				if(m_kCommonList.Contains(i))
				{
					m_kCommonList.Remove(i);
					m_kCommonSprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kCommonList.Add(i);
					m_kCommonSprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}
	
	/// <summary>
	/// Stores index plus one, so the first country button maps to 1.
	/// </summary>
	void OnCheckCountry(GameObject kGo)
	{
		for(int i = 0; i < m_kCountryFilter.Count; ++i)
		{
			if(kGo == m_kCountryFilter[i])
			{
				if(m_kCountryList.Contains(i+1))
				{
					m_kCountryList.Remove(i+1);
					m_kCountrySprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kCountryList.Add(i+1);
					m_kCountrySprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}
	
	/// <summary>
	/// Stores index plus one, as country does.
	/// </summary>
	void OnCheckGender(GameObject kGo)
	{
		for(int i = 0; i < m_kGenderFilter.Count; ++i)
		{
			if(kGo == m_kGenderFilter[i])
			{
				if(m_kGenderList.Contains(i+1))
				{
					m_kGenderList.Remove(i+1);
					m_kGenderSprite[i].spriteName = "ButtonNot_Tex";
					SetCheckAll(false);
				}
				else
				{
					m_kGenderList.Add(i+1);
					m_kGenderSprite[i].spriteName = "ButtonChoose_Tex";
				}
			}
		}
	}
	
	/// <summary>
	/// Changes only the check-all sprite; the selection lists are untouched.
	/// </summary>
	void SetCheckAll(bool bAll)
	{
		m_kCheckAllSprite.spriteName = bAll ? "ButtonChoose_Tex" : "ButtonNot_Tex";
	}
	
	/// <summary>
	/// Decides from the total number of selected values in all categories. Example with
	/// Max_Filter_Count 10: 4 selected fills every list and marks all chosen, exactly 10 clears
	/// every list, and 0 also fills every list. The first and last branches do the same work, so
	/// any count other than exactly Max_Filter_Count selects everything.
	/// </summary>
	void OnCheckAll(GameObject kGo)
	{
		// These null checks never trigger, because each list is created at its declaration and
		// never reassigned.
		int nDiamondSubQualityCount = m_kDiamondSubQualityList != null ? m_kDiamondSubQualityList.Count : 0;
		int nQualityCount = m_kQualityList != null ? m_kQualityList.Count : 0;
		int nMiliTypeTypeCount = m_kMiliTypeList == null ? 0 : m_kMiliTypeList.Count;
		int nAdvLevelCount = m_kAdvList == null ? 0 : m_kAdvList.Count;
		int nCommonLevelCount = m_kCommonList == null ? 0 : m_kCommonList.Count;
		int nCountryCount = m_kCountryList == null ? 0 : m_kCountryList.Count;
		int nGenderCount = m_kGenderList == null ? 0 : m_kGenderList.Count;
		int nAll = nDiamondSubQualityCount + nQualityCount
					+ nMiliTypeTypeCount + nAdvLevelCount + nCommonLevelCount
					+ nCountryCount + nGenderCount;
		// Partial selection: marks every button chosen and adds each missing value using the same
		// index or index-plus-one encoding as the toggle handlers; Contains stops a value from
		// being added twice.
		if(nAll > 0 && nAll < Max_Filter_Count)
		{
			for(int i = 0; i < m_kDiamondSubQualityFilter.Count; ++i)
			{
				// This loop skips on a null button, while the loops after it skip on a null
				// sprite.
				if(m_kDiamondSubQualityFilter[i] == null) continue;
				m_kDiamondSubQualityFilterSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kDiamondSubQualityList.Contains(i+1))
					m_kDiamondSubQualityList.Add(i+1);
			}
			for(int i = 0; i < m_kQualityFilter.Count; ++i)
			{
				if(m_kQualityFilterSprite[i] == null) continue;
				m_kQualityFilterSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kQualityList.Contains(i+1))
					m_kQualityList.Add(i+1);
			}
			for(int i = 0; i < m_kMiliTypeFilter.Count; ++i)
			{
				if(m_kMiliTypeSprite[i] == null) continue;
				m_kMiliTypeSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kMiliTypeList.Contains(i))
					m_kMiliTypeList.Add(i);
			}
			for(int i = 0; i < m_kAdvFilter.Count; ++i)
			{
				if(m_kAdvSprite[i] == null) continue;
				m_kAdvSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kAdvList.Contains(i))
					m_kAdvList.Add(i);
				
			}
			for(int i = 0; i < m_kCommonFilter.Count; ++i)
			{
				if(m_kCommonSprite[i] == null) continue;
				m_kCommonSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kCommonList.Contains(i))
					m_kCommonList.Add(i);
			}
			for(int i = 0; i < m_kCountryFilter.Count; ++i)
			{
				if(m_kCountrySprite[i] == null) continue;
				m_kCountrySprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kCountryList.Contains(i+1))
					m_kCountryList.Add(i+1);
			}
			for(int i = 0; i < m_kGenderFilter.Count; ++i)
			{
				if(m_kGenderSprite[i] == null) continue;
				m_kGenderSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kGenderList.Contains(i+1))
					m_kGenderList.Add(i+1);
			}
			SetCheckAll(true);
		}
		else if(nAll == Max_Filter_Count)
		{
			// Everything is already selected, so check-all acts as clear-all.
			for(int i = 0; i < m_kDiamondSubQualityFilter.Count; ++i)
			{
				if(m_kDiamondSubQualityFilterSprite[i] == null) continue;
				m_kDiamondSubQualityFilterSprite[i].spriteName = "ButtonNot_Tex";
				// Clear runs inside the loop, so a category's list is emptied only when that
				// category has at least one non-null sprite.
				m_kDiamondSubQualityList.Clear();
			}
			for(int i = 0; i < m_kQualityFilter.Count; ++i)
			{
				if(m_kQualityFilterSprite[i] == null) continue;
				m_kQualityFilterSprite[i].spriteName = "ButtonNot_Tex";
				m_kQualityList.Clear();
			}
			for(int i = 0; i < m_kMiliTypeFilter.Count; ++i)
			{
				if(m_kMiliTypeSprite[i] == null) continue;
				m_kMiliTypeSprite[i].spriteName = "ButtonNot_Tex";
				m_kMiliTypeList.Clear();
			}
			for(int i = 0; i < m_kAdvFilter.Count; ++i)
			{
				if(m_kAdvSprite[i] == null) continue;
				m_kAdvSprite[i].spriteName = "ButtonNot_Tex";
				m_kAdvList.Clear();
				
			}
			for(int i = 0; i < m_kCommonFilter.Count; ++i)
			{
				if(m_kCommonSprite[i] == null) continue;
				m_kCommonSprite[i].spriteName = "ButtonNot_Tex";
				m_kCommonList.Clear();
			}
			for(int i = 0; i < m_kCountryFilter.Count; ++i)
			{
				if(m_kCountrySprite[i] == null) continue;
				m_kCountrySprite[i].spriteName = "ButtonNot_Tex";
				m_kCountryList.Clear();
			}
			for(int i = 0; i < m_kGenderFilter.Count; ++i)
			{
				if(m_kGenderSprite[i] == null) continue;
				m_kGenderSprite[i].spriteName = "ButtonNot_Tex";
				m_kGenderList.Clear();
			}
			SetCheckAll(false);
		}
		else
		{
			// Nothing selected, or a total above Max_Filter_Count: selects everything, just as the
			// partial case does.
			for(int i = 0; i < m_kDiamondSubQualityFilter.Count; ++i)
			{
				if(m_kDiamondSubQualityFilterSprite[i] == null) continue;
				m_kDiamondSubQualityFilterSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kDiamondSubQualityList.Contains(i+1))
					m_kDiamondSubQualityList.Add(i+1);
			}
			for(int i = 0; i < m_kQualityFilter.Count; ++i)
			{
				if(m_kQualityFilterSprite[i] == null) continue;
				m_kQualityFilterSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kQualityList.Contains(i+1))
					m_kQualityList.Add(i+1);
			}
			for(int i = 0; i < m_kMiliTypeFilter.Count; ++i)
			{
				if(m_kMiliTypeSprite[i] == null) continue;
				m_kMiliTypeSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kMiliTypeList.Contains(i))
					m_kMiliTypeList.Add(i);
			}
			for(int i = 0; i < m_kAdvFilter.Count; ++i)
			{
				if(m_kAdvSprite[i] == null) continue;
				m_kAdvSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kAdvList.Contains(i))
					m_kAdvList.Add(i);
				
			}
			for(int i = 0; i < m_kCommonFilter.Count; ++i)
			{
				if(m_kCommonSprite[i] == null) continue;
				m_kCommonSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kCommonList.Contains(i))
					m_kCommonList.Add(i);
			}
			for(int i = 0; i < m_kCountryFilter.Count; ++i)
			{
				if(m_kCountrySprite[i] == null) continue;
				m_kCountrySprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kCountryList.Contains(i+1))
					m_kCountryList.Add(i+1);
			}
			for(int i = 0; i < m_kGenderFilter.Count; ++i)
			{
				if(m_kGenderSprite[i] == null) continue;
				m_kGenderSprite[i].spriteName = "ButtonChoose_Tex";
				if(!m_kGenderList.Contains(i+1))
					m_kGenderList.Add(i+1);
			}
			SetCheckAll(true);
		}
	}
	
	/// <summary>
	/// Only hides the panel; the lists and sprites keep their state, so reopening shows the earlier
	/// selection.
	/// </summary>
	void OnClose(GameObject kGo)
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Delivers the seven lists in a fixed order: diamond sub-quality, quality, military type,
	/// advancement, common, country, gender, and the Lua callback receives them as positional
	/// arguments in that order.
	/// </summary>
	void OnConfirm(GameObject kGo)
	{
		if (m_listenerLuaFunction != null)
		{
			m_listenerLuaFunction.Call(
				m_kDiamondSubQualityList,
				m_kQualityList,
				m_kMiliTypeList,
				m_kAdvList,
				m_kCommonList,
				m_kCountryList,
				m_kGenderList
			);
		}
		else
		{
			// Without a Lua callback, each list goes to a named method on this object or its
			// ancestors, so receivers must implement these exact method names.
			SendMessageUpwards("SetDiamondSubQualityFilterList",m_kDiamondSubQualityList);
			SendMessageUpwards("SetQualityFilterList",m_kQualityList);
			SendMessageUpwards("SetMiliTypeFilterList",m_kMiliTypeList);
			SendMessageUpwards("SetAdvLevelFilterList",m_kAdvList);
			SendMessageUpwards("SetCommonFilterList",m_kCommonList);
			SendMessageUpwards("SetCountryFilterList",m_kCountryList);
			SendMessageUpwards("SetGenderFilterList",m_kGenderList);
		}
		
		// The panel hides after either delivery path.
		OnClose(gameObject);
	}
	
	/// <summary>
	/// Resets state without hiding the panel: empties all seven lists, then walks up to the longest
	/// sprite list so categories of different lengths are all covered, skipping indexes past a
	/// shorter list's end and any null sprite.
	/// </summary>
	public void ClearList()
	{
		m_kDiamondSubQualityList.Clear();
		m_kQualityList.Clear();
		m_kMiliTypeList.Clear();
		m_kAdvList.Clear();
		m_kCommonList.Clear();
		m_kCountryList.Clear();
		m_kGenderList.Clear();
		
		int nDiamondSubCount = m_kDiamondSubQualityFilterSprite.Count;
		int nQualityCount = m_kQualityFilterSprite.Count;
		int nMiliTypeCount = m_kMiliTypeSprite.Count;
		int nAdvLevelCount = m_kAdvSprite.Count;
		int nCommonLevelCount = m_kCommonSprite.Count;
		int nCountryCount = m_kCountrySprite.Count;
		int nGenderCount = m_kGenderSprite.Count;
		// Example: sprite counts of 5, 3 and 8 give 8 passes, and the 5- and 3-sprite categories
		// stop changing after their own counts.
		int nMaxCount = Mathf.Max(nDiamondSubCount, nQualityCount, nMiliTypeCount, nAdvLevelCount, nCommonLevelCount, nCountryCount, nGenderCount);
		for(int i = 0; i < nMaxCount; ++i)
		{
			if(m_kDiamondSubQualityFilterSprite.Count > i && m_kDiamondSubQualityFilterSprite[i] != null) 
				m_kDiamondSubQualityFilterSprite[i].spriteName = "ButtonNot_Tex";
			if(m_kQualityFilterSprite.Count > i && m_kQualityFilterSprite[i] != null)
				m_kQualityFilterSprite[i].spriteName = "ButtonNot_Tex";
			if(m_kMiliTypeSprite.Count > i && m_kMiliTypeSprite[i] != null) 
				m_kMiliTypeSprite[i].spriteName = "ButtonNot_Tex";
			if(m_kAdvSprite.Count > i && m_kAdvSprite[i] != null) 
				m_kAdvSprite[i].spriteName = "ButtonNot_Tex";
			if(m_kCommonSprite.Count > i && m_kCommonSprite[i] != null)
				m_kCommonSprite[i].spriteName = "ButtonNot_Tex";
			if(m_kCountrySprite.Count > i && m_kCountrySprite[i] != null)
				m_kCountrySprite[i].spriteName = "ButtonNot_Tex";
			if(m_kGenderSprite.Count > i && m_kGenderSprite[i] != null)
				m_kGenderSprite[i].spriteName = "ButtonNot_Tex";
		}
		SetCheckAll(false);
	}
}
