/*
 * Drives the weapon screen: a drag-panel list of the player's magic weapons plus three right-side
 * views (detail, recycle and operation) chosen by the buttons in m_kListRightBtns. RefreshUI
 * rebuilds the list from SYSMagicWeapon, filtering and sorting it, then restores a selection that
 * fits the current view. Update polls three triggers: new filter parameters, a change in the
 * weapon data dirty flag while recycling, and the operation panel closing. The MN_Refresh_Weapon
 * message also calls RefreshUI. The recycle view uses multi-select, totals the selected weapons'
 * returns, and after confirmation sends their Guids to SYSMagicWeapon.Decompose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


//武器列表界面
public class UIWeaponMain : MonoBehaviour
{
    /// <summary>
    /// Each button's position matches an EWeaponRightViewType value: index 0 is detail, 1 is
    /// recycle and 2 is operation.
    /// </summary>
    public List<GameObject> m_kListRightBtns = new List<GameObject>();
    /// <summary>
    /// Parallel to the button list and may be shorter; buttons without a background are skipped
    /// when tinting.
    /// </summary>
    public List<UITexture> m_kListRightBtnBg = new List<UITexture>();

    public GameObject       m_kAnchor;
    public GameObject       m_kPanelFilter;
    public GameObject       m_kPanelRecycle;

    public GameObject       m_kBtnConfirm;
    
    //回收界面
    public GameObject       m_kCheckAll;        
    public UISprite         m_kCheckAllSprite;
    public UIGrid           m_kRecycleGrid;
    public GameObject       m_kObjRecycleTip;
    public GameObject       m_kObjRecycleBg;
    public GameObject       m_kObjRecycleMore;

    public GameObject       m_kBtnHelp;
    //主面板
    public GameObject       m_kHousePanel;

    private enum EWeaponRightViewType { Detail, Recycle, Operation }
    /// <summary>
    /// Stays -1 until InitUI switches to the first button.
    /// </summary>
    private int m_nRightViewIndex = -1;

    private UIWeaponSelectDetail m_kWeaponDetail;
    private UITitle         m_kTitle;

    private int m_nFilterType = 0; //筛选类型
    private int m_nSelectWeaponIndex = 0; //列表选中图纸索引
    private bool m_bFilterDirty = false;  //筛选界面是否刷新
    private bool m_bSelectAll = false;   //回收界面是否全选
    private bool m_bSelectAllByCode = false;

    private List<UIMagicWeapon> m_kWeaponItemList = new List<UIMagicWeapon>();
    public UT_UIDragPanel m_kUIDragPanel;

    private List<UIResIcon> m_kResList = new List<UIResIcon>();
    public SpringPanel      m_kSpring;
    public SpringPanel      m_kRecycleSpring;

    /// <summary>
    /// Element 0 is the filter kind and the remaining elements are its values.
    /// </summary>
    List<int> m_kFilterParam = new List<int>();
    private bool m_bFromOperation = false;

    /// <summary>
    /// A snapshot of the weapon data dirty flag. Update compares it with the live flag to detect
    /// changes.
    /// </summary>
    private int m_nDecFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);

    void Awake()
    {
        for (int i = 0; i < m_kListRightBtns.Count; ++i)
        {
            UIEventListener.Get(m_kListRightBtns[i]).onClick += OnRightViewChange;
        }
               
        UIEventListener.Get(m_kCheckAll).onClick += OnCheckAll;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnDecompose;
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;

        InitUI();
        MessageHelper.AddListener<bool, bool>(MessageName.MN_Refresh_Weapon, RefreshUI);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<bool, bool>(MessageName.MN_Refresh_Weapon, RefreshUI);
    }

    void Update()
    {
        // The flag is cleared even when the panel is hidden, so that refresh is dropped rather
        // than delayed.
        if (m_bFilterDirty)
        {
            if(m_kHousePanel.activeSelf)
                RefreshUI(true, false);
            m_bFilterDirty = false;
        }

        int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
        // Only the recycle view refreshes on a data change, for example after a decompose. The
        // snapshot is still updated in the other views.
        if (m_nDecFlag != nFlag)
        {
            if(m_kPanelRecycle.activeSelf)
                RefreshUI(true, false);
            m_nDecFlag = nFlag;
        }

        // This fires once after an operation panel opened from here is hidden. It refreshes with
        // bMove so the previously chosen weapon is selected again.
        if (m_kUIWeaponOperation != null && !m_kUIWeaponOperation.gameObject.activeSelf && m_bFromOperation)
        {
            m_bFromOperation = false;
            RefreshUI(false, true);
        }
            
    }

    void InitUI()
    {
        // The title is created only once, and SetTitleType then sets the resource types it shows.
        if (m_kTitle == null)
        {
            m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        }
        m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul);

        // The detail tip has to exist before the call below to OnRightViewChange, which shows it
        // for the detail view.
        GameObject go = Singleton<UIManager>.Instance().ShowWeaponTip();
        go.transform.parent = m_kHousePanel.transform;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        go.transform.localPosition = new Vector3(685f, 1f, -2f);
        m_kWeaponDetail = go.GetComponent<UIWeaponSelectDetail>();
        m_kWeaponDetail.SetCollider(false);        
        go.SetActive(false);

        UIMagicWeapon tmpPrefabObj = SYSMagicWeapon.GetUIWeapon();
        tmpPrefabObj.transform.parent = m_kUIDragPanel.gameObject.transform.parent;
        m_kUIDragPanel.m_kCloneItem = tmpPrefabObj;

        // Starts in the detail view, so RefreshUI then selects the first weapon.
        OnRightViewChange(m_kListRightBtns[0]);
        RefreshUI(true, false);        
    }

    /// <summary>
    /// Closes the screen and clears SYSMagicWeapon's ZhanLi map.
    /// </summary>
    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Weapon);        
		Singleton<SYSMagicWeapon>.Instance().ClearWeaponZhanLiMap();
    }

    public void SetFilterParam(List<int> kList)
    {
        m_kFilterParam = kList;
        // The list must not be empty. The refresh waits for the next Update.
        m_nFilterType = kList[0];
        m_bFilterDirty = true;
    }

    void OnEnable()
    {

        RefreshUI(true, false);

    }
    /// <summary>
    /// If the player has no weapons, the screen closes. For example, m_kFilterParam [1, 3, 5] adds
    /// a type filter over {3, 5}. Kinds other than 0, 1 and 2 add no kind filter.
    /// </summary>
    void RefreshUI(bool bToTop = true, bool bMove = false)
    {
        if(!m_kHousePanel.activeSelf)
            m_kHousePanel.SetActive(true);
        List<MagicWeapon> weaponList = new List<MagicWeapon>();
        weaponList.AddRange(Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Values);
        if(weaponList.Count == 0)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Weapon);
            return;
        }

        bool bRecycle = (m_nRightViewIndex == (int)EWeaponRightViewType.Recycle);
        if (m_kFilterParam.Count == 0 && !bRecycle)
        {
            MagicWeaponSort sort = new MagicWeaponSort();
            sort.Sort(weaponList, false);
        }
        else
        {
            MagicWeaponFilterController controller = new MagicWeaponFilterController();

            // A list holding only the filter kind adds no kind filter, so outside recycle view Run
            // has nothing to filter by and only the sort below applies.
            if (m_kFilterParam.Count > 1)
            {
                int nCount = m_kFilterParam.Count -1;
                int[] nFilterParams = new int[nCount];
                for (int i = 0; i < nCount; ++i)
                {
                    nFilterParams[i] = m_kFilterParam[i + 1];
                }

                switch (m_nFilterType)
                {
                    case 0:
                        controller.AddFilter(new MagicWeaponQualityFilter(nFilterParams), true);
                        break;
                    case 1:                        
				        controller.AddFilter(new MagicWeaponTypeFilter(nFilterParams), true);
                        break;
                    case 2:
                        controller.AddFilter(new MagicWeaponUltraAttrFilter(nFilterParams), true);
                        break;
                }
                
            }

            // Only in recycle view are the troop and lock filters added; they are added whether
            // or not filter parameters exist.
            if(bRecycle)
            {
                controller.AddFilter(new MagicWeaponTroopFilter(),false);
                controller.AddFilter(new MagicWeaponLockFilter(),false);
            }
		        

            controller.Run(weaponList);

            MagicWeaponSort sort = new MagicWeaponSort();
            sort.Sort(weaponList, bRecycle);
        }
        
        UIWeaponFilter filter = m_kPanelFilter.GetComponent<UIWeaponFilter>();
        filter.RefreshFilterByRecycle(bRecycle);

        Transform labelTran = m_kPanelFilter.transform .Find("Title/Label_Count");
        // The count shows the number of weapons left after filtering, out of a fixed 200.
        labelTran.gameObject.GetComponent<UILabel>().text = weaponList.Count.ToString() + " / " + 200;
        
        List<object> allMgWeaponList = new List<object>();
        if (weaponList.Count >= 0)
        {
            foreach (MagicWeapon mg in weaponList)
            {
                UIMagicWeapon.UIMagicWeapnonData d = new UIMagicWeapon.UIMagicWeapnonData();
                d.mg = mg;
                d.csvid = mg.CsvID;
                d.showAllEquip = true;
                allMgWeaponList.Add(d);
            }

            m_kUIDragPanel.SetData(allMgWeaponList, false);

            switch (m_nRightViewIndex)
            {
                // On a plain refresh the first weapon is selected. With bMove, the list scrolls
                // and the index saved in OnDragItemSelect is selected again.
                case (int)EWeaponRightViewType.Detail:
                    if (!bMove)
                    {
                        m_kUIDragPanel.SetSelected(0, true);
                    }
                    else
                    {
                        m_kUIDragPanel.DoMove();
                        m_kUIDragPanel.SetSelected(m_nSelectWeaponIndex, true);                        
                    }
                    break;
                case (int)EWeaponRightViewType.Recycle:
                    // A rebuilt recycle list always starts with nothing selected, and the reward
                    // display is reset to match.
                    ClearAllSelected();

                    RefreshRecycleReward();
                    break;
                case (int)EWeaponRightViewType.Operation:
                    // The operation view is left for the detail view before the saved weapon is
                    // selected again.
                    OnRightViewChange(m_kListRightBtns[0]);
                    m_kUIDragPanel.DoMove();
                    m_kUIDragPanel.SetSelected(m_nSelectWeaponIndex,true);
                    break;
            }
        }
        // Setting the spring target to y 0 scrolls the list back to its top.
        if (bToTop)
        {
            m_kSpring.target.y = 0;
            m_kSpring.enabled = true;
        }        
    }

    /// <summary>
    /// os[0] carries the item data and os[1] the select action. In the detail view a pick shows
    /// that weapon and stores its index for later refreshes with bMove.
    /// </summary>
    void OnDragItemSelect(object o)
    {
        object[] os = o as object[];
        if (os == null || os.Length < 2)
        {
            return;
        }

        UIMagicWeapon.UIMagicWeapnonData data = os[0] as UIMagicWeapon.UIMagicWeapnonData;
        SelectAction EWeaponSelectAction = (SelectAction)System.Convert.ToInt32(os[1]);
        if (EWeaponSelectAction == SelectAction.Select && data != null && m_nRightViewIndex == (int)EWeaponRightViewType.Detail)
        {
            OnRightViewChange(m_kListRightBtns[0]);
            m_kWeaponDetail.SetData(data.mg, false);
            m_nSelectWeaponIndex = m_kUIDragPanel.GetSelectedIndex();
        }

        if (m_nRightViewIndex == (int)EWeaponRightViewType.Recycle)
        {
            if (EWeaponSelectAction == SelectAction.Select)
            {
                // Select-all turns on only when every item is picked and the list is not empty.
                // For example, 5 of 5 picked sets it; any cancel clears it.
                if (m_kUIDragPanel.GetSelected().Count == m_kUIDragPanel.GetData().Count)
                    m_bSelectAll = (m_kUIDragPanel.GetData().Count > 0);
            }
            if (EWeaponSelectAction == SelectAction.Cancel)
            {
                m_bSelectAll = false;
            }
            RefreshRecycleReward();
        }
    }

    void OnRightViewChange(GameObject kGo)
    {
        if (kGo == null)
            return;

        // This checks the view being left. Leaving recycle drops its multi-selection and marks the
        // list dirty, so Update rebuilds it without the recycle filters.
        if (m_nRightViewIndex == (int)EWeaponRightViewType.Recycle)
        {
            ClearAllSelected();

            //回来刷新一下 
            m_bFilterDirty = true;
        }

        for (int i = 0; i < m_kListRightBtns.Count; ++i)
        {
            if (i < m_kListRightBtnBg.Count)
            {
                if (kGo == m_kListRightBtns[i])
                {
                    // The chosen button is tinted white and all others grey.
                    m_kListRightBtnBg[i].color = Color.white;
                }
                else
                {
                    m_kListRightBtnBg[i].color = Color.grey;
                }
            }
                

            // The button's list position becomes the view index.
            if (kGo == m_kListRightBtns[i])
                m_nRightViewIndex = i;
        }

        switch (m_nRightViewIndex)
        {
            case (int)EWeaponRightViewType.Detail:
                m_kCheckAll.SetActive(false);

                m_kWeaponDetail.gameObject.SetActive(true);
                m_kPanelRecycle.SetActive(false);
                // The operation button is available only from the detail view; the recycle view
                // hides it.
                m_kListRightBtns[(int)EWeaponRightViewType.Operation].SetActive(true);
                break;
            case (int)EWeaponRightViewType.Recycle:
                m_kWeaponDetail.gameObject.SetActive(false);
                m_kListRightBtns[(int)EWeaponRightViewType.Operation].SetActive(false);
                ShowPanelRecycle();
                break;
            case (int)EWeaponRightViewType.Operation:
                // Lets Update refresh the list once the operation panel is hidden again.
                m_bFromOperation = true;
                ShowUIWeaponOperation();
                break;
        }

        // Only the recycle view allows multi-select.
        m_kUIDragPanel.selectType = (m_nRightViewIndex == (int)EWeaponRightViewType.Recycle) ? UT_UIDragPanel.SelectType.Multi : UT_UIDragPanel.SelectType.Single;
    }

    void ShowPanelRecycle()
    {
        //也刷新一下
        m_bFilterDirty = true;

        m_kObjRecycleTip.SetActive(true);
        m_kObjRecycleBg.SetActive(!m_kObjRecycleTip.activeSelf);
        m_kPanelRecycle.SetActive(true);
        m_kCheckAll.SetActive(true);
    }
    void RefreshRecycleReward()
    {
        // The sprite switches between the unchecked and checked textures.
        if (!m_bSelectAll)
        {
            m_kCheckAllSprite.spriteName = "ButtonNot_Tex";
        }
        else
        {
            m_kCheckAllSprite.spriteName = "ButtonChoose_Tex";
        }
        // The tip shows when nothing is selected; the reward background shows otherwise.
        m_kObjRecycleTip.SetActive(m_kUIDragPanel.GetSelected().Count == 0);
        m_kObjRecycleBg.SetActive(!m_kObjRecycleTip.activeSelf);
        List<ResData> resList = calcRecycleRes();

        // The icon pool grows when it is empty or too small, adding one icon per reward entry on
        // top of those already pooled. For example, a pool of 3 with 5 rewards becomes 8 icons:
        // the first 5 are shown and 3 hidden.
        if (m_kResList.Count < 1 || m_kResList.Count < resList.Count)
        {
            for (int i = 0; i < resList.Count; ++i)
            {
                UIResIcon tmpIcon = SYSInfoSystem.Instance().GetResIcon();

                tmpIcon.transform.parent = m_kRecycleGrid.gameObject.transform;
                tmpIcon.transform.localPosition = new Vector3(0f, 0f, -5);
                tmpIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);

                m_kResList.Add(tmpIcon);
            }
        }

        for (int i = 0; i < m_kResList.Count; ++i)
        {
            if (i < resList.Count)
            {
                m_kResList[i].SetResData(resList[i]);
                m_kResList[i].gameObject.SetActive(true);
            }
            else
            {
                m_kResList[i].gameObject.SetActive(false);
            }
        }
        // Reward icons are shown in the order calcRecycleRes builds them.
        m_kRecycleGrid.repositionNow = true;

        //更多提示
        m_kObjRecycleMore.SetActive(resList.Count > 12);
        m_kRecycleSpring.target.y = 0;
        m_kRecycleSpring.enabled = true;
    }
    void OnCheckAll(GameObject kGo)
    {
        // With an empty list the button does nothing.
        if (m_kUIDragPanel.GetData().Count == 0)
            return;

        if (!m_bSelectAll)
        {
            m_kUIDragPanel.SelecteAll();
            m_bSelectAll = true;
        }
        else
        {

            ClearAllSelected();
        }
        RefreshRecycleReward();
    }
    void ClearAllSelected()
    {
        m_kUIDragPanel.ClearSelected();
        m_bSelectAll = false;
    }

    /// <summary>
    /// Needs at least one selection. Weapons of quality 4 or above are counted and shown in red in
    /// the confirm text; if there are none, the plain decompose text is used.
    /// </summary>
    void OnDecompose(GameObject kGo)
    {
        if (m_kUIDragPanel.GetSelected().Count == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_PlsSelectOneWeapon);
            return;
        }

        //计算 品质4及以上 图纸个数
        List<MagicWeapon> weaponList = GetSelectWeapon();
        int nRed = 0;
        foreach (MagicWeapon mag in weaponList)
        {
            if (mag.GetQuality() >= 4)
            {
                ++nRed;
            }
        }


		string recoverDesc;
		if(nRed==0)
		{
			recoverDesc=ConstString.UI_Card_DecomposeCheck;
		}
		else
		{
			recoverDesc=string.Format(ConstString.UI_Weapon_DecomposeDesc, UT_UIHelper.AddColor(nRed.ToString(),"[FF0000]"));
		}
        GameObject m_kConfirmAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(recoverDesc);
        // The dialog is moved 1 unit forward on z.
        m_kConfirmAskUI.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
        m_kConfirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(OnRecycleConfirm);
        m_kConfirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(OnCloseAskUI);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnRecycleConfirm()
    {
        // Only the selected weapons' Guids are sent to SYSMagicWeapon.Decompose.
        List<int> kList = new List<int>();
        foreach (MagicWeapon selectWeapon in GetSelectWeapon())
        {
            kList.Add(selectWeapon.Guid);
        }
		Singleton<SYSMagicWeapon>.Instance().Decompose(kList);
    }

    /// <summary>
    /// The order is material items, then blood (only when above zero), then one MagicSoul entry per
    /// soul id.
    /// </summary>
    List<ResData> calcRecycleRes()
    {
		List<ResData> kRes = new List<ResData>();
		//图纸材料
		Dictionary<int, int> kMwMat = calcMagicWeaponMaterial();
		foreach(var kv in kMwMat)
		{
			kRes.Add(SYSInfoSystem.Instance().FormatReward((int)eReward.Item,kv.Key.ToString(),kv.Value));
		}
        //回收鲜血
        int blood = calcBlood();
		if(blood>0)
		{
			kRes.Add(SYSInfoSystem.Instance().FormatReward((int)eReward.Blood,"1",blood));
		}

        //刃魂
        Dictionary<int, int> kPskillExp = calcPSkillExp();
        foreach (var kv in kPskillExp)
        {
            kRes.Add(SYSInfoSystem.Instance().FormatReward((int)eReward.MagicSoul, kv.Key.ToString(), kv.Value));
        }
        return kRes;
    }

	/// 图纸分解返回材料计算
	Dictionary<int, int> calcMagicWeaponMaterial()
	{
		// Each weapon returns its own formula's material value plus those of every formula row
		// with the same subtype and a lower level, summed per material type. For example, rows at
		// levels 1, 2 and 3 worth 10, 20 and 30 give 60 for a level-3 weapon. A null weapon or
		// missing formula ends the loop, and later weapons are left out.
		Dictionary<int, int> kCalc=new Dictionary<int, int>();
		var weapons = GetSelectWeapon();
		foreach (MagicWeapon weapon in weapons)
		{
			if(weapon == null)
                break;

            CSVMagicWeaponFormula.Item wfitem = CSVMagicWeaponFormula.Instance().GetItem(weapon.FormulaID);
            if(wfitem == null)
                break;
            int nNum = wfitem.nMaterialValue;
            //每个材料值是累积值，所以需要遍历图纸表
            foreach (var wf in CSVMagicWeaponFormula.Instance().m_kItems)
            {
                if (wf.Value.nSubType == wfitem.nSubType && wf.Value.nLevel < wfitem.nLevel)
                    nNum += wf.Value.nMaterialValue;
            }

            if (kCalc.ContainsKey(wfitem.nMaterialType))
            {
                kCalc[wfitem.nMaterialType] += nNum;
            }
            else
            {
                kCalc.Add(wfitem.nMaterialType, nNum);
            }
		}
		return kCalc;
	}

    //图纸分解返回刃魂计算
    Dictionary<int, int> calcPSkillExp()
    {
        List<MagicWeapon> weapons = GetSelectWeapon();
        Dictionary<int, int> kCalc = new Dictionary<int, int>();
        foreach (MagicWeapon weapon in weapons)
        {
            if (weapon == null)
                break;

            Dictionary<int, int> expList = new Dictionary<int, int>();
            Singleton<SYSMagicWeapon>.Instance().CalcWeaponTotalExp(weapon, out expList);
            foreach (KeyValuePair<int, int> pair in expList)
            {
                int soulId = pair.Key;
                // Soul ids of 1000 and above are merged into id 1000. For example, experience
                // under 1002 and 1005 both adds to 1000.
                if (soulId >= 1000)
                    soulId = 1000;
                if (kCalc.ContainsKey(soulId))
                    kCalc[soulId] += pair.Value;
                else
                    kCalc.Add(soulId, pair.Value);
            }
        }
        return kCalc;
    }

	/// 图纸分解返回鲜血计算
    int calcBlood()
    {
        int nCalc = 0;
        List<MagicWeapon> weapons = GetSelectWeapon();
        foreach (MagicWeapon weapon in weapons)
        {
            if (weapon == null)
                break;

            int nLevel = weapon.GetEnhanceLev();
            // Sums the blood cost of enhance rows 1 through the weapon's level; level 3 reads rows
            // 1, 2 and 3. A missing row ends only that weapon's sum.
            for (int i = 1; i < nLevel + 1; i++)
            {
                CSVMagicWeaponEnhance.Item item = CSVMagicWeaponEnhance.Instance().GetItem(i);
                if (item == null)
                    break;
                nCalc += item.nCostBlood;
            }
        }
        // The total is scaled by the configured rate and truncated: 250 at rate 0.8 gives 200.
        return (int)(nCalc * Singleton<SYSMagicWeapon>.Instance().m_mwConfig.fDecompseBloodRate);
    }

    /// <summary>
    /// Maps the drag panel's selected item data to weapons, in the order GetSelected returns them.
    /// </summary>
    List<MagicWeapon> GetSelectWeapon()
    {
        List<MagicWeapon> weaponList = new List<MagicWeapon>();
        
        UIMagicWeapon.UIMagicWeapnonData dataCtl = null;
		foreach(object k  in m_kUIDragPanel.GetSelected() )
		{
            dataCtl =  k as UIMagicWeapon.UIMagicWeapnonData;
            weaponList.Add(dataCtl.mg);
		}

        return weaponList;
    }

    void ShowUIWeaponOperation()
    {
        List<MagicWeapon> weaponList = new List<MagicWeapon>();
        weaponList.AddRange(Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Values);
        if (weaponList.Count == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_NoWeapon);
            return;
        }

        // The operation panel is created once under the anchor at z -50 and reused. It shows the
        // weapon currently selected in the detail tip.
        if (m_kWeaponDetail != null)
        {
            if (m_kUIWeaponOperation == null)
            {
                m_kUIWeaponOperation = Singleton<UIManager>.Instance().GetUIWeaponOperation(m_kAnchor);
                m_kUIWeaponOperation.gameObject.transform.localPosition = new Vector3(0, 0, -50);
                m_kUIWeaponOperation.gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
            m_kUIWeaponOperation.SetWeapon(m_kWeaponDetail.GetSelectedWeapon());
            m_kUIWeaponOperation.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Also read by Update to detect when the operation panel is hidden.
    /// </summary>
    private UIWeaponOperation m_kUIWeaponOperation = null;    

    void OnHelp(GameObject kGo)
    {
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, MessageBoxType.MBT_CANCEL_CONFIRM, 0, null, null);

        if (go != null)
        {
            // The help UI is moved 1 unit forward on z.
            go.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
        }
    }
}
