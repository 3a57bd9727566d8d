/*
 * Shows the equipment picker used during formation setup. SetData binds it to a parent
 * UIBuzhenNew, InitData loads the equipment asset and per-type limits, and RefreshUI rebuilds a
 * pooled list of UIWarFactoryItem rows for the current type. The type toggles between EET_JG and
 * EET_XJ, and each toggle also switches the parent's grid between equipment and trap placement.
 * Rows call SelectTip for the shared description tip and GetLimitCount before placing a piece.
 * RefreshUI also runs whenever MN_NewBuzhen_SetEquipment is broadcast, and SaveEquipmentData turns
 * the red side's placed pieces into a deploy asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWarFactory : MonoBehaviour
{
    public GameObject m_kBtnSelectType;

    public UITexture m_kTexBtnSelectBg;

    public GameObject m_kBtnInfo;

    public UILabel m_kLabCurType;

    public UILabel m_kLabCurCount;

    public UIWarFactoryItem m_kItem;

    public UIGrid m_kGrid;

    public SpringPanel m_kSpring;

    public UILabel m_kLabTipDesc;

    public UISprite m_kSprTipBg;

    public GameObject m_kObjTip;

    public GameObject m_kBtnClose;

    /// <summary>
    /// Pool of rows cloned from the m_kItem template. It only grows; rows beyond the current entry
    /// count are hidden.
    /// </summary>
    private List<UIWarFactoryItem> m_kItemList = new List<UIWarFactoryItem>();

    /// <summary>
    /// Remaining placements for the current type. RefreshUI recomputes it, and rows read it through
    /// GetLimitCount.
    /// </summary>
    private int m_nLimitCount = 0;

    private EEquipmentType m_nType = EEquipmentType.EET_JG;

    private sanguoprotocol.EquipmentAsset m_kEquipmentAsset;

    private EBattleType m_eBattleType;

    private int m_nPlanIndex;

    private GameObject m_kParent = null;

    private UIBuzhenNew m_kBuzhen = null;

    /// <summary>
    /// X of the row whose tip is open, or -1 when none is open. SelectTip uses it to close the tip
    /// on a second click of the same row.
    /// </summary>
    private float m_nDefaultPos = -1f;

    /// <summary>
    /// Per-type limits, indexed by type value minus 1.
    /// </summary>
    private List<int> m_kLimitCountList = new List<int>();

    /// <summary>
    /// Registers the message listener and three click handlers; OnDestroy removes only the message
    /// listener.
    /// </summary>
    private void Start()
    {
        MessageHelper.AddListener(MessageName.MN_NewBuzhen_SetEquipment, RefreshUI);
        UIEventListener.Get(this.m_kBtnSelectType).onClick += OnChangeType;
        UIEventListener.Get(this.m_kBtnInfo).onClick += OnShowInfo;
        UIEventListener.Get(this.m_kBtnClose).onClick += OnClose;
    }

    private void OnDestroy()
    { 
        MessageHelper.RemoveListener(MessageName.MN_NewBuzhen_SetEquipment, RefreshUI);
    }

    /// <summary>
    /// The battle type and plan index are stored before the checks. Grid switching and data loading
    /// run only when kParent carries a UIBuzhenNew; otherwise m_kBuzhen stays null, and
    /// ChangeMainUIGridType, which OnChangeType calls, depends on it.
    /// </summary>
    public void SetData(EBattleType eType,int nPlanIndex,GameObject kParent)
    {
        m_eBattleType = eType;
        m_nPlanIndex = nPlanIndex;
        m_kParent = kParent;
        if (m_kParent == null)
        {
            return;
        }

        m_kBuzhen = m_kParent.GetComponent<UIBuzhenNew>();
        if (m_kBuzhen == null)
        {
            return;
        }

        ChangeMainUIGridType();
        InitData();
    }

    /// <summary>
    /// Limits come from GetLimitCountList, called with the value of GetMaxZhanli; the list is then
    /// redrawn.
    /// </summary>
    private void InitData()
    {
        m_kEquipmentAsset = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAsset();
        int nCount = SYSInfoSystem.Instance().GetMaxZhanli();

        m_kLimitCountList = Singleton<SYSBuduiSystem>.Instance().GetLimitCountList(nCount);
        RefreshUI();
    }

    /// <summary>
    /// Ignores both arguments and just hides the picker.
    /// </summary>
    public void OnSetItem(Vector3 vec,int nId)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips between the two types. Resetting m_nDefaultPos keeps the next SelectTip call from
    /// being treated as a repeat click on the previously selected row.
    /// </summary>
    private void OnChangeType(GameObject kGo)
    {
        if (m_nType == EEquipmentType.EET_XJ)
        {
            m_nType = EEquipmentType.EET_JG;
        }
        else
        {               
            m_nType = EEquipmentType.EET_XJ;
        }
        m_nDefaultPos = -1f;
        RefreshUI();
        ChangeMainUIGridType();
    }

	private void OnShowInfo(GameObject kGo) {
        GameObject kTip = Singleton<UIManager>.Instance().ShowTip();
        if (kTip == null)
        {
            return;
        }
        UITip uiTip = kTip.GetComponent<UITip>();
        if (uiTip == null)
        {
            return;
        }
        uiTip.SetCommonText(SYSInfoSystem.Instance().GetEquipmentTextData());
    }

    public int GetLimitCount()
    {
        return m_nLimitCount;
    }


    /// <summary>
    /// Works in three passes: compute the remaining count, grow the row pool, then fill or hide
    /// each row.
    /// </summary>
    public void RefreshUI()
    {
        m_kLabCurType.text = SYSInfoSystem.Instance().GetEquipmentNameByType((int)m_nType);
        // Only indices 0 to 3 into the limit list are accepted. An out-of-range type, or a null or
        // too-short list, gives a limit of 0.
        if ((int)m_nType-1<0 || (int)m_nType-1 >3 || m_kLimitCountList == null || (int)m_nType - 1 >= m_kLimitCountList.Count)
        {
            m_nLimitCount = 0;
        }
        else
        {
            m_nLimitCount = m_kLimitCountList[(int)m_nType - 1];
        }
        if (m_nLimitCount < 0)
        {
            m_nLimitCount = 0;
        }

        List<EquipmentManager.Equip> kListEquipment = Singleton<SYSBuzhen>.Instance().GetBuzhenEquipmentData(ESide.SIDE_Red);

        // Each placed red-side piece whose level entry (looked up as effect ID * 10000) matches
        // the current type uses one slot. For example, a limit of 5 with two matching pieces shows
        // (3). The clamp to zero above runs before this loop.
        for (int i = 0; i < kListEquipment.Count; i++)
        {
            int nId = kListEquipment[i].GetEffectCSVID() * 10000;
            CSVEquipmentLevelInfo.Item item = CSVEquipmentLevelInfo.Instance().GetItem(nId);
            if (item == null)
            {
                continue;
            }

            if (item.nType == (int)m_nType)
            {
                m_nLimitCount--;
            }
        }
        m_kLabCurCount.text = "(" + m_nLimitCount.ToString() + ")";


        // The template row stays hidden; it only serves as the source for NGUITools.AddChild
        // clones.
        m_kItem.gameObject.SetActive(false);
        List<sanguoprotocol.EquipmentAssetData> kList = Singleton<SYSEquipmentSystem>.Instance().GetEquipmentByType((int)m_nType);

        int nCount;
        if (kList == null)
        {
            nCount = 0;
        }
        else
        {
            nCount = kList.Count;
        }
        int nCacheCount = m_kItemList.Count;
        // Clones only the shortfall: with 3 rows pooled and 5 entries, 2 are added. If a clone or
        // its component can't be obtained, the method returns and skips both the row fill and the
        // grid reposition.
        if (nCount > m_kItemList.Count)
        {
            for (int i = 0; i < nCount - nCacheCount; i++)
            {
                GameObject go = NGUITools.AddChild(this.m_kGrid.gameObject, this.m_kItem.gameObject);
                if (go == null)
                {
                    return;
                }
                UIWarFactoryItem uiItem = go.GetComponent<UIWarFactoryItem>();
                if (uiItem == null)
                {
                    return;
                }
                m_kItemList.Add(uiItem);
            }
        }

        for (int i = 0; i < m_kItemList.Count; i++)
        {
            if (i < nCount)
            {
                // nReadyCount is how many placed pieces share this asset's catalog effect ID; the
                // row subtracts it from the catalog limit.
                int nReadyCount = 0;
                for (int j = 0; j < kListEquipment.Count; j++)
                {
                    int nId = kList[i].EquipmentTypeID;
                    CSVEquipment.Item item = CSVEquipment.Instance().GetItem(nId);
                    if (item == null)
                    {
                        continue;
                    }
                    if (kListEquipment[j].GetEffectCSVID() == item.nEffectID)
                    {
                        nReadyCount++;
                    }
                }
                
                m_kItemList[i].SetData(kList[i], nReadyCount, m_eBattleType, m_nPlanIndex, m_kParent);
                
            }
            else
            {
                m_kItemList[i].gameObject.SetActive(false);
            }
        }

        // Repositions the grid and springs the scroll panel's x back to 0.
        m_kGrid.repositionNow = true;
        m_kSpring.target.x = 0;
        m_kSpring.enabled = true;
    }

    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// An empty description, or the same x as the open tip, closes the tip and resets m_nDefaultPos
    /// to -1. Clicking a row twice therefore toggles its tip.
    /// </summary>
    public void SelectTip(string desc,float fx = 0)
    {
		if (desc == string.Empty || m_nDefaultPos == fx) {
			m_nDefaultPos = -1;
            m_kObjTip.SetActive(false);
            return;
        }
        m_nDefaultPos = fx;
        m_kLabTipDesc.text = desc;

        // Background height follows the label: the label's relative height times its x scale, plus
        // 30 units of padding.
        float height = m_kLabTipDesc.relativeSize.y * m_kLabTipDesc.transform.localScale.x;
        m_kSprTipBg.transform.localScale = new Vector3(m_kSprTipBg.transform.localScale.x, height + 30, m_kSprTipBg.transform.localScale.z);

        // The tip sits at a fixed y of 180 and follows the row's x, offset by -225.
        m_kObjTip.transform.localPosition = new Vector3(-225f + fx, 180f, 0);
        m_kObjTip.SetActive(true);
    }

    /// <summary>
    /// Besides hiding the picker, turns chat display back on in the battle system.
    /// </summary>
    private void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
        Singleton<SYSBattleSystem>.Instance().m_bIsShowChat = true;
    }

    public void MoveMainUI(Vector3 vec)
    {
    }

    public Vector3 GetMainUIPos()
    {
        return Vector3.zero;
    }

    /// <summary>
    /// Each position is taken relative to the team's Z offset for the general's position, converted
    /// with BattlePos2RelativePos, and then saved.
    /// </summary>
    public void SaveEquipmentData()
    {
        bool bIsError = false;
        float fErrorOffSet = 0;
        sanguoprotocol.EquipmentDeployAsset Asset = new sanguoprotocol.EquipmentDeployAsset { DeployData = new List<sanguoprotocol.EquipmentDeployData>() };
        List<EquipmentManager.Equip> kListEquip = Singleton<SYSBuzhen>.Instance().GetBuzhenEquipmentData(ESide.SIDE_Red);
        for (int i = 0; i < kListEquip.Count; i++)
        {
            sanguoprotocol.EquipmentDeployData Data = new sanguoprotocol.EquipmentDeployData();
            Vector3 pos = kListEquip[i].GetPos();
            Data.EquipmentTypeID = kListEquip[i].GetEquipCSVID();

            Vector2 vec = new Vector2(pos.x, pos.z - Singleton<SYSBuzhen>.Instance().GetTeamBuZhenOffSetZ(Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos()));
            pos = SYSBuduiSystem.BattlePos2RelativePos(vec);

            Data.fPosx = pos.x;
            Data.fPosy = pos.y;

            // When several pieces are out of place, only the offset from the last one found is
            // kept.
            if (Singleton<SYSBuduiSystem>.Instance().IsErrorPos(Data.fPosx))
            {
                bIsError = true;
                fErrorOffSet = Singleton<SYSBuduiSystem>.Instance().GetErrorPosOffSet(Data.fPosx);
            }

            Asset.DeployData.Add(Data);
        }

        // The offset is subtracted from every entry's x, not just the faulty ones, so the whole
        // layout moves together.
        if (bIsError)
        {
            for (int i = 0; i < Asset.DeployData.Count; i++)
            {
                Asset.DeployData[i].fPosx -= fErrorOffSet;
            }
        }

        if (Asset.DeployData != null)
        {
            SYSBuduiSystem.SaveWarItemPos(Asset);
        }
    }

    /// <summary>
    /// XJ maps to the trap grid and any other type to the equipment grid. Needs m_kBuzhen to have
    /// been set by SetData.
    /// </summary>
    private void ChangeMainUIGridType()
    {
        EGridType eType = EGridType.EGT_None;
        if (m_nType == EEquipmentType.EET_XJ)
        {
            eType = EGridType.EGT_Trap;
        }
        else
        {
            eType = EGridType.EGT_Equipment;
        }
        m_kBuzhen.ChangeGridType(eType);
    }
}




/// <summary>
/// One row of the picker. SetData fills it from an owned asset and the count already placed,
/// OnClick opens its tip through warFactory, and OnSet places a new piece and tweens the camera
/// toward it.
/// </summary>
public class UIWarFactoryItem : MonoBehaviour {
    public List<UISprite> m_kListStar = new List<UISprite>();

    public UITexture m_kIcon;

    public UILabel m_kLabelName;

    public UITexture m_kTexNew;

    public UISprite m_kPrompt;

    public GameObject m_kStarObj;

    public UIWarFactory warFactory;

    public GameObject m_kObjDragIcon;

    public UITexture m_kTexDragIcon;

    public GameObject m_kMainUi;

    public GameObject m_kBtnSet;

    /// <summary>
    /// Tip text: the name inside an NGUI colour tag, followed by the attribute description.
    /// </summary>
    private string m_strTipDesc;

    private int m_nId;

    private int m_nCost;

    /// <summary>
    /// How many more of this item may be placed: the catalog limit minus the deployed count.
    /// </summary>
    private int m_nLimitCount;

    private CSVEquipment.Item m_kItem = null;

    private sanguoprotocol.EquipmentAssetData m_kData = null;

    /// <summary>
    /// Area index from the level table; stays -1 until SetData reaches that lookup.
    /// </summary>
    private int m_nType = -1;

    private bool bActivity = false;

    private EBattleType m_eBattleType;

    private int m_nPlanIndex;

    private UIBuzhenNew m_kMainPanel;

    private EGridType m_eGridType;

    /// <summary>
    /// Main camera, fetched from the panel on the first placement and then cached.
    /// </summary>
    private Camera m_kCamera;

    void Start()
    {
        UIEventListener.Get(this.m_kBtnSet).onClick = OnSet;
    }

    /// <summary>
    /// Relies on SetData having set m_kItem and m_kMainPanel. Placement needs both this item's own
    /// limit and the category limit in warFactory to allow at least one more; each failed check
    /// posts a notice and stops.
    /// </summary>
    void OnSet(GameObject kGo)
    {
        if (m_nLimitCount <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Buzhen_Notice03, m_kItem.strName));
            return ;
        }

        if (warFactory.GetLimitCount() < 1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Buzhen_Notice04);
            return ;
        }

        Vector3 vec = m_kMainPanel.GetValidGridPos(m_eGridType);
        // The piece goes to a valid cell for this item's grid type. If AddEquipmentRedData returns
        // an Equip, that Equip is also passed to the battle formation.
        EquipmentManager.Equip deleteBuzhenEquip = Singleton<SYSBuzhen>.Instance().AddEquipmentRedData(m_nId, vec.x, vec.z, true);
        if (deleteBuzhenEquip != null)
        {
            Game.Instance().GetBattleBuzhen().AddEquipment(deleteBuzhenEquip);
        }

        if (m_kCamera == null)
        {
            m_kCamera = m_kMainPanel.GetMainCamera();
        }

        // A TweenPosition still on the camera means an earlier move has not been cleared, so no
        // second tween is stacked on top.
        if (m_kCamera.GetComponent<TweenPosition>() != null)
        {
            return;
        }

        // Moves the camera over 0.5 s to a fixed view, shifted along z by the team offset. When
        // the tween ends, the panel's ClearTweenScriptOnCamera is called by name.
        TweenPosition tweenPosition = m_kCamera.gameObject.AddComponent<TweenPosition>();
        tweenPosition.from = m_kCamera.transform.localPosition;
        tweenPosition.to = new Vector3(-45.6f, 50, -15.6f + Singleton<SYSBuzhen>.Instance().GetTeamBuZhenOffSetZ(Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos()));
        tweenPosition.duration = 0.5f;
        tweenPosition.eventReceiver = m_kMainPanel.gameObject;
        tweenPosition.callWhenFinished = "ClearTweenScriptOnCamera";
        tweenPosition.Play(true);
    }

    /// <summary>
    /// ShowStar(0) runs first, so an early return leaves no stars showing. A null asset, or a
    /// missing catalog or level entry, stops the method partway and leaves the rest of the row
    /// unchanged.
    /// </summary>
    public void SetData(sanguoprotocol.EquipmentAssetData data, int nDeployCount, EBattleType eType, int nPlanIndex, GameObject kParent)
    {
        ShowStar(0);
        if (data== null)
        {
            return;
        }

        m_kMainPanel = kParent.GetComponent<UIBuzhenNew>();
        if (m_kMainPanel == null)
        {
            return;
        }

        m_eBattleType = eType;
        m_nPlanIndex = nPlanIndex;

        m_kData = data;
        m_nId = m_kData.EquipmentTypeID;

        m_kTexNew.gameObject.SetActive(false);
        // Shows the new badge if this ID is in the new-equipment list.
        List<int> kListNew = Singleton<SYSBuduiSystem>.Instance().GetNewEquipment();
        for (int i = 0; i < kListNew.Count; i++)
        {
            if (m_nId == kListNew[i])
            {
                m_kTexNew.gameObject.SetActive(true);
            }
        }

        CSVEquipment.Item item = CSVEquipment.Instance().GetItem(m_nId);
        if (item == null)
        {
            return;
        }
        this.m_kItem = item;

        int nBaseType = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(m_nId);
        CSVEquipmentLevelInfo.Item kLevelCSV = CSVEquipmentLevelInfo.Instance().GetItem(nBaseType);
        if (kLevelCSV == null)
        {
            return;
        }
        m_nType = kLevelCSV.nAreaIndex;
        // Level entries with nType 1 are placed on the trap grid; all others go on the equipment
        // grid.
        m_eGridType = kLevelCSV.nType == 1 ? EGridType.EGT_Trap : EGridType.EGT_Equipment;
        

        List<int> kListLevel = new List<int>();
        if (data == null)
        {
            for (int i = 0; i < 4; i++)
            {
                kListLevel.Add(0);
            }
        }
        else
        {
            kListLevel = data.AttributeLevel;
        }
        string kDesc = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAttDesc(m_kItem.id,kListLevel);
        this.m_strTipDesc = "[fedc6f]" + m_kItem.strName + "[-]\n" + kDesc;

        // For example, a catalog limit of 3 with 1 already placed leaves 2. That value picks the
        // prompt sprite and keeps the set button visible; at 0 the button is hidden.
        this.m_nLimitCount = this.m_kItem.nLimitCount - nDeployCount;

        this.m_kLabelName.text = m_kItem.strName;
        this.m_kPrompt.spriteName = SYSInfoSystem.Instance().GetNumSet03Atlas(m_nLimitCount);

        int nStar = item.nStar;
        ShowStar(nStar);

        RenderUtility.LoadUITexture(this.m_kIcon, m_kItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_kBtnSet.SetActive(m_nLimitCount > 0);

        this.gameObject.SetActive(true);
	}

    /// <summary>
    /// NGUI calls this when the row is clicked. It toggles the shared tip at this row's x and, if
    /// the new badge is showing, clears the flag in SYSBuduiSystem and hides the badge.
    /// </summary>
    void OnClick()
    {
        warFactory.SelectTip(m_strTipDesc, this.gameObject.transform.localPosition.x);
        if (m_kTexNew.gameObject.activeSelf)
        {
            Singleton<SYSBuduiSystem>.Instance().SetNewEquipment(m_nId, false);
            m_kTexNew.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the first nCount stars and shifts the star group left by 11.55 for each star beyond
    /// the first. For example, 3 stars give -16.5 * 2 * 0.7 = -23.1, while 0 or 1 star sit at x 0.
    /// </summary>
    void ShowStar(int nCount)
    {
        for (int i = 0; i < m_kListStar.Count; i++)
        {
            // 显示星星
            if (i <= nCount - 1)
            {
                m_kListStar[i].gameObject.SetActive(true);
            }
            else
            {
                // 隐藏星星
                m_kListStar[i].gameObject.SetActive(false);
            }
        }

        if (nCount <= 1)
        {
            m_kStarObj.transform.localPosition = new Vector3(0, m_kStarObj.transform.localPosition.y, m_kStarObj.transform.localPosition.z);
        }
        else
        {
            m_kStarObj.transform.localPosition = new Vector3(-16.5f * (nCount - 1) * 0.7f, m_kStarObj.transform.localPosition.y, m_kStarObj.transform.localPosition.z);
        }
    }
}
