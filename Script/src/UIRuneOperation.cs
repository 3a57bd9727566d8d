/*
 * Hosts the rune operation window, whose common frame offers three tabs (upgrade, enchant,
 * refine), each showing one child panel for the rune chosen by SetRune. Start builds the frame,
 * wires the help and share buttons, caches the three panel components and then runs RefreshUI.
 * RefreshUI returns to the first tab, redraws the rune icon and name, and hides the share panel.
 * Update polls three dirty counters in SYSRuneSystem and passes the current guid to the panel
 * whose counter changed. Sharing posts the rune to a chosen chat channel, and closing bumps the
 * rune asset counter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;
using sanguoprotocol;

public class UIRuneOperation : MonoBehaviour
{
    /// <summary>
    /// Tab identifiers. Their order matches the titles built in Start and the ids the frame passes
    /// back to OnChangePanel, and EROT_Count sets the size of that title list.
    /// </summary>
    private enum ERuneOperationUIType
    {
        EROT_Upgrade,
        EROT_Enchant,
        EROT_Refine,
        EROT_Count,
    }

    public GameObject m_kAnchor;
    public GameObject m_kBtnHelp;
    public GameObject m_kObjRune;
    public UILabel m_kLabRuneName;

    public GameObject m_kPanelUpgrade;
    public GameObject m_kPanelRefine;
    public GameObject m_kPanelEnchant;

    #region Share
    public GameObject m_kBtnShare;
    public GameObject m_kPanelShare;
    public GameObject m_kBtnWorldChannel;
    public GameObject m_kBtnGuildChannel;
    public GameObject m_kBtnTeamChannel;
    public GameObject m_kBtnNationChannel;
    public GameObject m_kColliderMask;
    #endregion

    private UICommoneWindow1 m_kBgWindow1;
    private UIRuneIcon m_kRuneIcon;
    private bool m_bInitialized = false;

    private UIRuneUpgrade m_kUpgrade;
    private UIRuneRefine m_kRefine;
    private UIRuneEnchant m_kEnchant;

    private ERuneOperationUIType m_eShowType;

    private int m_nGuid = 0;
    /// <summary>
    /// Counters are sampled when the component is created, so Update reacts only to changes made
    /// after that point.
    /// </summary>
    private int m_nUpgradeFlag = SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneUpgrade);
    private int m_nRefineFlag = SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneRefine);
    private int m_nEnchantFlag = SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneEnchant);

    /// <summary>
    /// Before Start runs, this only stores the guid and Start's own RefreshUI picks it up. After
    /// Start, it redraws at once and resets to the upgrade tab.
    /// </summary>
    public void SetRune(int nGuid)
    {
        m_nGuid = nGuid;
        if (m_bInitialized == true)
        {
            RefreshUI();
        }
    }

    private void Start()
    {
        m_bInitialized = true;
        m_kBgWindow1 = UIManager.Instance().AddCommonWindow1ToPanel(m_kAnchor, ConstString.UI_Rune_Operation, OnChangePanel, CloseUI, ECommonWindowSize.EWS_Small_Three);

        // Titles must stay in enum order: entry i becomes tab id i, which OnChangePanel casts
        // straight back to the enum.
        string[] strTitleArray = new string[((int)ERuneOperationUIType.EROT_Count)]
            { ConstString.UI_Rune_Upgrade, ConstString.UI_Rune_Enchant, ConstString.UI_Rune_Refine};
        List<CommonWindowData> vDataList = new List<CommonWindowData>();
        for (int i = 0; i < (int)ERuneOperationUIType.EROT_Count; ++i)
        {
            CommonWindowData kCommonWindowData = new CommonWindowData();
            kCommonWindowData.nId = i;
            kCommonWindowData.strName = strTitleArray[i];
            vDataList.Add(kCommonWindowData);
        }
        m_kBgWindow1.SetCommonData(vDataList);

        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;

        //分享
        InitShare();

        // Fetched before RefreshUI, because RefreshUI reaches SetRune on these components through
        // OnChangePanel.
        m_kUpgrade = m_kPanelUpgrade.GetComponent<UIRuneUpgrade>();
        m_kRefine = m_kPanelRefine.GetComponent<UIRuneRefine>();
        m_kEnchant = m_kPanelEnchant.GetComponent<UIRuneEnchant>();

        RefreshUI();
    }

    private void Update()
    {
        // On a change the stored copy is updated first, so the panel refreshes once per increment
        // rather than every frame.
        if (m_nUpgradeFlag != SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneUpgrade))
        {
            m_nUpgradeFlag = SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneUpgrade);
            m_kUpgrade.SetRune(m_nGuid);
        }
        if (m_nRefineFlag != SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneRefine))
        {
            m_nRefineFlag = SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneRefine);
            m_kRefine.SetRune(m_nGuid);
        }
        if (m_nEnchantFlag != SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneEnchant))
        {
            m_nEnchantFlag = SYSRuneSystem.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneEnchant);
            m_kEnchant.SetRune(m_nGuid);
        }
    }

    private void OnHelp(GameObject kGo)
    {
        // 64 is the fallback id when the tab matches none of the cases; otherwise each tab picks
        // its own help entry.
        int nHelpID = 64;
        switch (m_eShowType)
        {
            case ERuneOperationUIType.EROT_Upgrade:
                nHelpID = 65;
                break;
            case ERuneOperationUIType.EROT_Refine:
                nHelpID = 66;
                break;
            case ERuneOperationUIType.EROT_Enchant:
                nHelpID = 67;
                break;
        }

        GameObject goObject = UIManager.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, nHelpID);

        if (goObject != null)
        {
            // Shifts the help window one unit back on local z from where ShowUI placed it.
            goObject.transform.localPosition = goObject.transform.localPosition + new Vector3(0, 0, -1);
        }
    }

    private void ShowSharePanel(bool bShow)
    {
        m_kPanelShare.SetActive(bShow);
    }

    /// <summary>
    /// The frame also calls this on tab clicks. Exactly one panel stays active and only that panel
    /// gets SetRune, so hidden panels catch up through their dirty counter or the next switch.
    /// </summary>
    public void OnChangePanel(int nType)
    {
        m_eShowType = (ERuneOperationUIType)nType;
        m_kPanelUpgrade.SetActive(m_eShowType == ERuneOperationUIType.EROT_Upgrade);
        m_kPanelRefine.SetActive(m_eShowType == ERuneOperationUIType.EROT_Refine);
        m_kPanelEnchant.SetActive(m_eShowType == ERuneOperationUIType.EROT_Enchant);

        switch (m_eShowType)
        {
            case ERuneOperationUIType.EROT_Upgrade:
                m_kUpgrade.SetRune(m_nGuid);
                break;
            case ERuneOperationUIType.EROT_Refine:
                m_kRefine.SetRune(m_nGuid);
                break;
            case ERuneOperationUIType.EROT_Enchant:
                m_kEnchant.SetRune(m_nGuid);
                break;
        }
    }

    private void RefreshUI()
    {
        // The frame is null when this runs from SetRune before Start, so only the banner step is
        // skipped then.
        if (m_kBgWindow1 != null)
        {
            m_kBgWindow1.SetChoiceBanner(0);
        }
        OnChangePanel(0);
        RefreshIcon();
        ShowSharePanel(false);
    }

    public void RefreshIcon()
    {
        // A missing rune logs an error and leaves the previous icon and name as they were.
        RuneInfo rune = SYSRuneSystem.Instance().GetOneRune(m_nGuid);

        if (rune == null)
        {
            Debug.LogError("rune does not exist! Guid: " + m_nGuid);
            return;
        }

        // The icon is created once, parented under m_kObjRune with unit scale and zero offset, and
        // reused on later refreshes.
        if (m_kRuneIcon == null)
        {
            m_kRuneIcon = SYSRuneSystem.GetUIRuneIcon();
            m_kRuneIcon.transform.parent = m_kObjRune.transform;
            m_kRuneIcon.transform.localScale = new Vector3(1, 1, 1);
            m_kRuneIcon.transform.localPosition = Vector3.zero;
        }

        m_kRuneIcon.SetRune(rune,1);
        m_kRuneIcon.gameObject.SetActive(true);

        m_kLabRuneName.text = rune.GetRuneName();
    }

    private void InitShare()
    {
        // Share opens the channel panel. Each channel button shares into its channel, and the
        // collider mask closes the panel without sharing.
        UIEventListener.Get(this.m_kBtnShare).onClick += (go) =>
        {
            ShowSharePanel(true);
        };
        UIEventListener.Get(this.m_kBtnWorldChannel).onClick += (go) =>
        {
            ShareRune(EChatMsgType.CMT_World);
        };
        UIEventListener.Get(this.m_kBtnGuildChannel).onClick += (go) =>
        {
            ShareRune(EChatMsgType.CMT_Group);
        };
        UIEventListener.Get(this.m_kBtnTeamChannel).onClick += (go) =>
        {
            ShareRune(EChatMsgType.CMT_Team);
        };
        UIEventListener.Get(this.m_kBtnNationChannel).onClick += (go) =>
        {
            ShareRune(EChatMsgType.CMT_Country);
        };
        UIEventListener.Get(this.m_kColliderMask).onClick += (go) =>
        {
            ShowSharePanel(false);
        };
    }

    private void ShareRune(EChatMsgType eType)
    {
        // A non-empty string from CheckCondition is shown as a notice and nothing is sent.
        string Hint = SYSChat.Instance().CheckCondition((int)eType);
        if (Hint != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(Hint);
            return;
        }

        RuneInfo rune = SYSRuneSystem.Instance().GetOneRune(m_nGuid);
        List<ChatItem> item = new List<ChatItem>();
        ChatItem item1 = new ChatItem();
        Item itemInfo = SYSRuneSystem.Instance().FillRuneProto(rune);
        // When FillRuneProto returns null, the message still goes out, only without an attached
        // item.
        if (itemInfo != null)
        {
            item1.iType = (int)EItemBehavior.EIB_Attr;
            MemoryStream stream = new MemoryStream();
            // The rune is protobuf-serialized with the shared network serializer and carried as
            // the chat item's byte payload.
            NetReciever.m_kSerializer.Serialize(stream, itemInfo);
            // ToArray copies only the written data, not the whole internal buffer.
            item1.item = stream.ToArray();
            item.Add(item1);
        }
        // The rune name is put in square brackets and wrapped in an NGUI colour tag: [0000FF]
        // opens blue and [-] restores the previous colour.
        string strText = "[0000FF][" + ConstString.Rune_System + ConstString.CardNameDot + rune.GetRuneName() + "][-]";
        SYSChat.Instance().SendMsg((int)eType, string.Empty, (int)eType, string.Empty, SYSServerSystem.Instance().GetRealServerID(), item, strText);

        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Lan("UI_BattleRecord_Center_ShareSuccess"));

        ShowSharePanel(false);
    }

    void CloseUI()
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_RuneOperation);
        // Incrementing the asset counter lets any view that compares that counter, as Update does
        // here, see a change.
        SYSRuneSystem.Instance().IncreaseDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
    }
}
