/*
 * Shows magic weapons in a drag panel for picking, preselects those already in the caller's
 * existing list, and passes the picked ids to m_eventOnWeaponSelect on confirm. Callers set it up
 * with SetExistList, SetMaxSelectCount, SetMulitySelect and then SetWeaponList. SetExistList has
 * to come first because SetWeaponList reads the existing list while it builds the items.
 * UpdatePrompt rebuilds the prompt whenever the cap, the data or the selection changes. Confirm
 * and cancel both destroy the object, and OnDestroy then notifies UIManager.
 */
using UnityEngine;
using System.Collections.Generic;



public class UIWeaponList : MonoBehaviour 
{
    public delegate void OnWeaponSelected(List<MagicWeapon> weapons);

    public event OnListItemSelect m_eventOnWeaponSelect;
    public event OnWeaponSelected m_eventOnWeaponChanged;


    public GameObject		m_kConfirm;
    public GameObject		m_kCancel;

    public UT_UIDragPanel	m_kUIDragPanel;
    public UILabel          m_kSelectPrompt;

    /// <summary>
    /// Zero means no cap. The prompt then counts against the whole list, and the max-selection
    /// notice never fires.
    /// </summary>
    private int				m_nMaxSelectCount = 0;

    private List<MagicWeapon> m_kExistWeaponList = null;
    private List<MagicWeapon> m_kWeaponList = null;

    private bool m_bSelectMulity = false;
    
    //特殊备注字段
    private string strDefaultNotice = string.Empty;

    void Awake()
    {
        // The click handlers are attached only when both buttons are assigned.
        if (m_kCancel != null && m_kConfirm != null)
        {
            UIEventListener.Get(m_kCancel).onClick += OnClose;
            UIEventListener.Get(m_kConfirm).onClick += OnConfirm;
        }

        // The item template comes from SYSMagicWeapon and is parented as a sibling of the drag
        // panel.
        m_kUIDragPanel.m_kCloneItem = SYSMagicWeapon.GetUIWeapon();
        m_kUIDragPanel.m_kCloneItem.transform.parent = m_kUIDragPanel.gameObject.transform.parent;
        UpdatePrompt();
    }

    /// <summary>
    /// A non-empty notice from SetWeaponList takes priority. Otherwise multi-select shows "selected
    /// of total" through FilterDescFormat2, and single-select hides the prompt. For example, a cap
    /// of 3 with one pick formats (1, 3); no cap with 8 weapons formats (1, 8).
    /// </summary>
    void UpdatePrompt()
    {
        int selectPanelCnt = 0;
        int totalSelectableCnt = 0;

        if (m_kUIDragPanel != null)
        {
            selectPanelCnt = m_kUIDragPanel.GetSelected().Count;
        }

        if (m_nMaxSelectCount != 0)
        {
            totalSelectableCnt = m_nMaxSelectCount;
        }
        else if (m_kWeaponList != null)
        {
            totalSelectableCnt = m_kWeaponList.Count;
        }

        //特殊备注
        if(strDefaultNotice != string.Empty)
        {
            m_kSelectPrompt.text = strDefaultNotice;        
            m_kSelectPrompt.gameObject.SetActive(true);
        }
        else if (m_bSelectMulity)
        {
            m_kSelectPrompt.text = string.Format(ConstString.FilterDescFormat2, selectPanelCnt, totalSelectableCnt);
            m_kSelectPrompt.gameObject.SetActive(true);
        }
        else
        {
            m_kSelectPrompt.gameObject.SetActive(false);
        }
    }


	public void SetExistList(List<MagicWeapon> kList)
	{
		m_kExistWeaponList = kList;
	}

	public void SetMaxSelectCount(int nNum) 
	{
		m_nMaxSelectCount = nNum;
		// The drag panel gets the cap as well. The field here feeds the prompt and the limit
		// notice.
		m_kUIDragPanel.maxSelect = nNum;
        UpdatePrompt();
	}

	void OnClose(GameObject kGo)
	{
		GameObject.Destroy(this.gameObject);
	}

    /// <summary>
    /// This runs after both cancel and confirm, because each of them destroys this object.
    /// </summary>
    void OnDestroy()
    {
        Singleton<UIManager>.Instance().CloseWeaponSelectUI();
    }

    void OnConfirm(GameObject kGo)
    {
		List<int> selectWeaponInsGuidlist = new List<int>();

        foreach (object k in m_kUIDragPanel.GetSelected())
        {
            UIMagicWeapon.UIMagicWeapnonData dataCtl = k as UIMagicWeapon.UIMagicWeapnonData;
            if (dataCtl != null)
            {
                // Kungfu weapons report their CsvID instead of their instance Guid, so the
                // listener may receive a mix of both kinds of id.
                if (!dataCtl.mg.GetKungfu())
                    selectWeaponInsGuidlist.Add(dataCtl.mg.Guid);
                else
                    selectWeaponInsGuidlist.Add(dataCtl.mg.CsvID);
            }
        }
		if(m_eventOnWeaponSelect != null)
		{
			m_eventOnWeaponSelect(selectWeaponInsGuidlist);
		}
        // The object is destroyed only after the listener has received the ids.
        GameObject.Destroy(this.gameObject);
    }
     
	/// <summary>
	/// 接口使用
	/// 是否多选
	/// </summary>
	/// <param name="muliti"></param>
	public void SetMulitySelect(bool muliti)
	{
		m_bSelectMulity = muliti;
		// The prompt is not refreshed here; the new mode appears at the next UpdatePrompt call.
		m_kUIDragPanel.selectType = (muliti?UT_UIDragPanel.SelectType.Multi:UT_UIDragPanel.SelectType.Single);
	}

	/// <summary>
	/// 接口使用
	/// 设置武器列表
	/// </summary>
    public void SetWeaponList(List<MagicWeapon> weaponList, string strNotice = "")
	{
		if(weaponList == null)
		{
			return;
		}
        // An item's index in kList equals nSelectedId. A weapon whose Guid is in the existing list
        // is preselected at its own position: weapons [A, B, C] with existing [C] selects index 2.
        List<object> kList = new List<object>();
		int nSelectedId = 0;
        foreach (MagicWeapon weapon in weaponList)
		{
            UIMagicWeapon.UIMagicWeapnonData data = new UIMagicWeapon.UIMagicWeapnonData();

			data.mg = weapon;
            data.csvid = weapon.CsvID;
            kList.Add(data);
			
			if(m_kExistWeaponList!=null)
			{
				for(int i=0;i<m_kExistWeaponList.Count;++i)
				{
                    MagicWeapon ew = m_kExistWeaponList[i];
					if(ew.Guid == weapon.Guid)
					{
						m_kUIDragPanel.SetSelected(nSelectedId,true);
					}
				}
			}
			nSelectedId++;
		}
        m_kUIDragPanel.SetData(kList, false);
		m_kWeaponList = weaponList;

        // An empty notice leaves any notice set by an earlier call in place.
        if(strNotice != string.Empty)
            strDefaultNotice = strNotice;

        UpdatePrompt();
	}


    void OnDragItemSelect(object o)
    {
        object[] os = o as object[];
        if (os == null || os.Length < 2)
        {
            return;
        }

        // os[0] holds the item data and os[1] the select action. The notice fires once a pick
        // brings the selection up to the cap, for example on the second pick with a cap of 2.
        SelectAction EWeaponSelectAction = (SelectAction)System.Convert.ToInt32(os[1]);
        if(EWeaponSelectAction == SelectAction.Select && m_nMaxSelectCount > 0 && m_kUIDragPanel.GetSelected().Count == m_nMaxSelectCount)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_MaxSelectOnce);
        }

        UpdatePrompt();
    }

    public void GuideSelect()
    {
        // SetWeaponList must have run with a non-null list first, because m_kWeaponList stays null
        // until then.
        if (m_kWeaponList.Count > 0)
        {
            m_kUIDragPanel.SetSelected(0, true);
        }
    }

    public void ClickGuideFirstWeapon()
    {
        // Confirms the current selection (normally the item GuideSelect picked) and closes the
        // list.
        OnConfirm(null);
    }
}
