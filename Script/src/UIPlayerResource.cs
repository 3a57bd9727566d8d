/*
 * Shows the player's owned resources in a panel with a left tab column, one tab per resource
 * category. Awake adds the title bar and builds the tabs. Picking a tab sets the current category
 * and fills the drag panel. Each frame, Update compares six cached counters with their live values
 * and rebuilds the list when any of them differ. Every listed entry is a pair of reward type and
 * CSV id. Most categories take these pairs from the resource CSV by tab. Two categories build them
 * from live holdings instead.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家资源 
/// </summary>
public class UIPlayerResource : MonoBehaviour {

    // 玩家资源tab类型
    public enum EPlayerResourceType
    {
        /// <summary>
        /// Values are used as tab ids. Tab index i from the left column maps to value i + 1, and
        /// CSVResources rows are matched against these numbers through nResTapType, so reordering
        /// members changes which rows each tab shows.
        /// </summary>
        PRT_None,                   // 无
        PRT_BASE_RESOURCE,          // 基础资源
        PRT_SHOP_COIN,              // 商店币
        PRT_ACTIVITY_PROP,          // 活动道具
        PRT_PSKILL_EXP,				// 武将信物
        PRT_WEAPON_MATERIAL,        // 神兵材料
        PRT_CARD_PIECE,             // 武将碎片
        PRT_CARD_SPECIAL,           // 特殊道具
        PRT_DISANXI_PIECE,          // 典藏阁碎片
        PRT_DISANXI_RESOURCE,     // 典藏阁资源
        PRT_COUNT,
    };

    private bool m_bIsFirstClick = true;

	public UnityEngine.GameObject m_kAnchor;
    public UT_UIDragPanel m_kUIDragPanel1;
    private float m_fOrignalPosX = 0.0f;
    public SpringPanel m_kSpring1;
    public UnityEngine.GameObject m_kPanelNormal;

    public UnityEngine.GameObject m_kMoreArrow;

    public UILabel m_kLabEmptyTip;
    //tab相关
    public const int TAB_BTN_COUNT = 7;
    private const int OffsetX = 2;
    /// <summary>
    /// Above this many items the more-arrow is shown: 13 items show it, 12 do not.
    /// </summary>
    private const int MaxItemCount = 12;

    public GameObject[] m_kBtnTabs = new GameObject[TAB_BTN_COUNT];
    public UISprite[] m_kSprites = new UISprite[TAB_BTN_COUNT];
    public UILabel[] m_kLabels = new UILabel[TAB_BTN_COUNT];

    /// <summary>
    /// Maps the 0-based tab index to the tab data handed to the left anchor; it is filled in
    /// InitLeftTabs.
    /// </summary>
    private Dictionary<int, TabData> m_kDicTapsData = new Dictionary<int, TabData>();
    private Dictionary<UnityEngine.GameObject, EPlayerResourceType> m_dBtnTab2ResourceType = new Dictionary<GameObject, EPlayerResourceType>();
    private int m_nTabBtnCount;
	private UIAnchorLeft m_kAnchorLeftTab;

    /// <summary>
    /// Stays PRT_None until the first tab switch. While it does, a rebuild from Update produces an
    /// empty list and an empty tip.
    /// </summary>
    private EPlayerResourceType m_eCurrentShowType = EPlayerResourceType.PRT_None;

    /// <summary>
    /// These baselines for isResFlagChanged are read from the live systems when the component is
    /// constructed. A later difference from any of them triggers a list rebuild.
    /// </summary>
    private int m_nAssetDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
    private int m_nEquipmentAssertFlag = SYSInfoSystem.Instance().GetEquipmentAssetFlag();
    private int m_nRenownCount = Singleton<SysDispatch>.Instance().GetRenown();
    private int m_nGlobalHonorCount = Singleton<SYSGlobalBattleSystem>.Instance().m_iGlobalHonor;
    private int m_nDonateCount = Singleton<SYSGuild>.Instance().GetDonateNum();
    private int m_nCardDirtyFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();

    /// <summary>
    /// Tab name keys in tab order: entry i labels tab i, which shows category i + 1.
    /// </summary>
    private static string[] m_arrTapName = new string[] { 
     ConstString.PRT_BASE_RESOURCE,
     ConstString.PRT_SHOP_COIN,
     ConstString.PRT_ACTIVITY_PROP,
     ConstString.PRT_PSKILL_EXP,
     ConstString.PRT_WEAPON_MATERIAL,
     ConstString.PRT_CARD_PIECE,
     ConstString.PRT_CARD_SPECIAL,
     ConstString.PRT_DISANXI_PIECE,
     ConstString.PRT_DISANXI_RESOURCE
    };

	void Awake()
    {
		// Adds the panel's title bar, which shows the RT_Money, RT_Junling and RT_CardSoul reward
		// types.
		Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);

        // PRT_COUNT minus one skips PRT_None: 10 - 1 = 9 tabs, one per real category, matching the
        // nine names in m_arrTapName.
        m_nTabBtnCount = (int)EPlayerResourceType.PRT_COUNT - 1;

		InitLeftTabs();
	}

    /// <summary>
    /// 初始化左侧tab相关
    /// </summary>
    private void InitLeftTabs()
    {
        // Keys run 0 to 8. A missing name falls back to an empty string, so the loop never indexes
        // past m_arrTapName.
        for (int i = 0; i < m_nTabBtnCount; i++)
        {
            string tabTextureName = (i < m_arrTapName.Length) ? m_arrTapName[i] : string.Empty;
            m_kDicTapsData.Add(i, Singleton<UIManager>.Instance().GetTabData(tabTextureName, false, true));
        }

        // Reuses an existing left anchor instead of adding a second one.
        if (m_kAnchorLeftTab == null)
        {
            m_kAnchorLeftTab = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }

        m_kAnchorLeftTab.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
		m_kAnchorLeftTab.SetTitleName("_Word/icon_Title_Cangku_Tex", false);
        // Registers TabSwitch as the callback for these tabs.
        m_kAnchorLeftTab.SetLeftTabData(m_kDicTapsData, TabSwitch);
    }

    /// <summary>
    /// 是否资源发生变化
    /// </summary>
    /// <returns></returns>
    private bool isResFlagChanged()
    {
        // All six checks run without short-circuiting, so every changed baseline is updated in the
        // same call and the next frame does not rebuild again for the same change. Returns true if
        // at least one counter moved.
        bool isResFlagChanged = false;
        if (m_nAssetDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets))
        {
            m_nAssetDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
            isResFlagChanged = true;
        }

        if (m_nEquipmentAssertFlag != SYSInfoSystem.Instance().GetEquipmentAssetFlag())
        {
            m_nEquipmentAssertFlag = SYSInfoSystem.Instance().GetEquipmentAssetFlag();
            isResFlagChanged = true;
        }

        if (m_nRenownCount != Singleton<SysDispatch>.Instance().GetRenown())
        {
            m_nRenownCount = Singleton<SysDispatch>.Instance().GetRenown();
            isResFlagChanged = true;
        }

        if (m_nGlobalHonorCount != Singleton<SYSGlobalBattleSystem>.Instance().m_iGlobalHonor)
        {
            m_nGlobalHonorCount = Singleton<SYSGlobalBattleSystem>.Instance().m_iGlobalHonor;
            isResFlagChanged = true;
        }

        if (m_nDonateCount != Singleton<SYSGuild>.Instance().GetDonateNum())
        {
            m_nDonateCount = Singleton<SYSGuild>.Instance().GetDonateNum();
            isResFlagChanged = true;
        }

        if (m_nCardDirtyFlag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
        {
            m_nCardDirtyFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
            isResFlagChanged = true;
        }

        return isResFlagChanged;
    }


    void Update()
    {
        // Rebuilds the list for the current tab whenever a tracked counter changes, so the panel
        // follows gains and spending while it is open.
        if (isResFlagChanged())
        {
            DragPanelSetData();
        }
    }

    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_PLAYER_RESOURCE);
    }

    private void TabSwitch(int index)
    {
        // Tab index 0 is PRT_BASE_RESOURCE; for example, index 4 gives type 5,
        // PRT_WEAPON_MATERIAL. Types above PRT_DISANXI_RESOURCE are ignored and leave the current
        // tab unchanged.
        int type = index + 1;
        if (type < 0 || type > (int)EPlayerResourceType.PRT_COUNT - 1)
        {
            return;
        }

        m_eCurrentShowType = (EPlayerResourceType)type;
        m_kPanelNormal.SetActive(true);

        // 设置拖动面板的回弹为原始位置
        m_kSpring1.target.y = -5.0F;
        // Enabling the spring starts the move toward the target set above; without it, the changed
        // target would not move the panel.
        m_kSpring1.enabled = true;

        DragPanelSetData();
    }

    // 获取玩家拥有资源数据
    private List<KeyValuePair<int, int>> GetResourceData()
    {

        // Each pair is (reward type, CSV id), and the key is later cast to ERewardType. PRT_None
        // and any unlisted value fall through and return this empty list.
        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        switch (m_eCurrentShowType)
        {
            // The first three categories pass false, listing every configured item even when the
            // player holds none. The CSV-based categories after them pass true and list only items
            // with a positive count.
            case EPlayerResourceType.PRT_BASE_RESOURCE:
                //返回资源界面中所有在此tab下的项
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_BASE_RESOURCE, false);
                break;
            case EPlayerResourceType.PRT_SHOP_COIN:
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_SHOP_COIN, false);
                break;
            case EPlayerResourceType.PRT_ACTIVITY_PROP:
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_ACTIVITY_PROP, false);
                break;
            case EPlayerResourceType.PRT_PSKILL_EXP://武将信物
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_PSKILL_EXP, true);
                break;
            case EPlayerResourceType.PRT_WEAPON_MATERIAL://神兵材料
                // Only materials with a positive count are kept. Each becomes an
                // RG_MAGIC_WEAPON_RECAST pair keyed by the material id, in the order the source
                // list gives.
                List<KeyValuePair<int, int>> materialList = Singleton<SYSMagicWeapon>.Instance().GetSortedMaterialId2Count();
                for (int i = 0; i < materialList.Count; i++)
                {
                    if (materialList[i].Value > 0)
                    {
                        list.Add(new KeyValuePair<int, int>((int)ERewardType.RG_MAGIC_WEAPON_RECAST, materialList[i].Key));
                    }
                }
                break;
            case EPlayerResourceType.PRT_CARD_PIECE://武将碎片
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_CARD_PIECE, true);
                break;
            case EPlayerResourceType.PRT_CARD_SPECIAL://武将特殊道具
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_CARD_SPECIAL, true);
                break;
            case EPlayerResourceType.PRT_DISANXI_PIECE:
                // Same filtering as weapon materials: entries with a count of zero are dropped,
                // and the rest become RG_REBEL_FATE_PIECE pairs.
                List<KeyValuePair<int, int>> pieceList = SYSInfoSystem.Instance().GetDisanxiPieceData();
                for (int i = 0; i < pieceList.Count; i++)
                {
                    if (pieceList[i].Value > 0)
                    {
                        list.Add(new KeyValuePair<int, int>((int)ERewardType.RG_REBEL_FATE_PIECE, pieceList[i].Key));
                    }
                }
                break;
            case EPlayerResourceType.PRT_DISANXI_RESOURCE:
                list = GetResourcePairListByTab((int)EPlayerResourceType.PRT_DISANXI_RESOURCE, true);
                break;
        }
       
        return list;
    }

    private void DragPanelSetData()
    {
        List<KeyValuePair<int, int>> list = GetResourceData();
        string sEmptyTip = string.Empty;
        // Items are boxed into a List<object> for the drag panel. Each item carries the reward
        // type and CSV id of one pair.
        List<object> vet = new List<object>();
        foreach (KeyValuePair<int, int> item in list)
        {
            UIPlayerResNormalItem.ResourceItemData kItemData = new UIPlayerResNormalItem.ResourceItemData();
            kItemData.rewardType = (ERewardType)item.Key;
            kItemData.iCsvID = item.Value;
            vet.Add(kItemData);
        }

        m_kUIDragPanel1.SetData(vet);

        // Each category picks its empty-list message. The first three fill the Tip01 slot with an
        // empty string, the card categories use Tip02, and the rest fill Tip01 with a
        // category-specific string. PRT_None leaves the tip empty.
        switch (m_eCurrentShowType)
        {
            case EPlayerResourceType.PRT_BASE_RESOURCE:
            case EPlayerResourceType.PRT_SHOP_COIN:
            case EPlayerResourceType.PRT_ACTIVITY_PROP:
                sEmptyTip = string.Format(ConstString.UI_PlayerResource_Tip01, string.Empty);
                break;
            case EPlayerResourceType.PRT_PSKILL_EXP:
                sEmptyTip = string.Format(ConstString.UI_PlayerResource_Tip01, ConstString.RT_Weapon);
                break;
            case EPlayerResourceType.PRT_WEAPON_MATERIAL:
                sEmptyTip = string.Format(ConstString.UI_PlayerResource_Tip01, ConstString.UI_DispatchRewardTitle);
                break;
            case EPlayerResourceType.PRT_CARD_PIECE:
                sEmptyTip = ConstString.UI_PlayerResource_Tip02;
                break;
            case EPlayerResourceType.PRT_CARD_SPECIAL:
                sEmptyTip = ConstString.UI_PlayerResource_Tip02;
                break;
            case EPlayerResourceType.PRT_DISANXI_PIECE:
                sEmptyTip = string.Format(ConstString.UI_PlayerResource_Tip01, ConstString.AssetAddTitle13);
                break;
            case EPlayerResourceType.PRT_DISANXI_RESOURCE:
                sEmptyTip = string.Format(ConstString.UI_PlayerResource_Tip01, ConstString.AssetAddTitle13);
                break;
		}

		// The tip is cleared whenever the list has entries, so it only appears on an empty tab.
		m_kLabEmptyTip.text = (list.Count == 0) ? sEmptyTip : string.Empty;

        // vet holds one item per pair, so the arrow appears when the tab has more than
        // MaxItemCount entries.
        m_kMoreArrow.SetActive(vet.Count > MaxItemCount);
    }

    /// <summary>
    /// 得到资源列表
    /// </summary>
    /// <param name="tabType"></param>
    /// <param name="isPositive"></param>
    /// <returns></returns>
    private List<KeyValuePair<int, int>> GetResourcePairListByTab(int tabType, bool isPositive)
    {
        // Scans every CSVResources row and keeps those whose nResTapType equals tabType, in the
        // dictionary's iteration order. With isPositive set, a row is kept only if SYSInfoSystem
        // reports a count above zero for its type and sub-type. For example, a row with count 0 is
        // listed on the base-resource tab but hidden on the card-piece tab.
        List<KeyValuePair<int, int>> resourceList = new List<KeyValuePair<int, int>>();
        foreach (CSVResources.Item item in CSVResources.Instance().m_kItems.Values)
        {
            if (item.nResTapType == tabType)
            {
                if (isPositive)
                {
                    if (SYSInfoSystem.Instance().GetResourceNum((ERewardType)item.nType, item.nSubType) > 0)
                    {
                        resourceList.Add(new KeyValuePair<int, int>(item.nType, item.nSubType));
                    }
                }
                else
                {
                    resourceList.Add(new KeyValuePair<int, int>(item.nType, item.nSubType));
                }
            }
        }
        return resourceList;
    }
}
