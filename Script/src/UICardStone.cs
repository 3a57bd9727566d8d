/*
 * Shows the stone panel for one card: the count of each stone type, an item for each type, the
 * stone bonus to three abilities, the light progress and a reset button. SetCardData stores the
 * card guid and redraws everything through RefreshUI, which also runs on each MN_BaseAsset_Update
 * message. Update polls two player-data dirty counters every frame. An upgrade change plays an
 * effect and redraws 1.5 seconds later, and a reset change clears item notices and redraws at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICardStone : MonoBehaviour
{
    /// <summary>
    /// Loops use indexes 0 to 3 as the stone type, so both inspector arrays need at least four
    /// entries or indexing throws.
    /// </summary>
    private const int MAX_STONE_TYPE = 4;


    public UILabel m_kTotalAttr;
    public UILabel m_kLight;
    public GameObject m_kFx;
    public GameObject m_kBtnResetStone;
    public UITexture m_kTexReset;

    public UISiShengShiItem[] m_kStoneBtn = new UISiShengShiItem[MAX_STONE_TYPE];
    public UILabel[] m_kStoneNum = new UILabel[MAX_STONE_TYPE];

    /// <summary>
    /// Stays SYSCardSystem.INVALID_GUID until SetCardData supplies the card whose stones are shown.
    /// </summary>
    private int m_nGuid = SYSCardSystem.INVALID_GUID;
    /// <summary>
    /// Taken when the component is constructed, so only changes after that point trigger the
    /// upgrade effect.
    /// </summary>
    private int m_nSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_StoneUpgradeSuccess);
    //失忆脑洞重置之后重新加载UI
    private int m_nResetFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);


    void Start()
    {


        UIEventListener.Get(m_kBtnResetStone).onClick = OnReset;


        MessageHelper.AddListener(MessageName.MN_BaseAsset_Update, RefreshUI);
    }
    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_BaseAsset_Update, RefreshUI);
    }
    void Update()
    {

        int nNowFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_StoneUpgradeSuccess);
        if (m_nSuccessFlag != nNowFlag)
        {
            StoneUpgradeSuccess();
            // The snapshot is updated after the effect starts, so each change plays it once.
            m_nSuccessFlag = nNowFlag;
        }

        int nNowFlag2 = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
        if (m_nResetFlag != nNowFlag2)
        {
            m_nResetFlag = nNowFlag2;
            for (int i = 0; i < m_kStoneBtn.Length; i++)
            {
                m_kStoneBtn[i].ResetNoticeFlag();
            }

            RefreshUI();
        }
       
    }

    void StoneUpgradeSuccess()
    {
        m_kFx.SetActive(false);
        // Turning the object off and then on restarts the effect even if it is still active from
        // an earlier upgrade.
        m_kFx.SetActive(true);
        ResourceMgr.ReplayAnimation(m_kFx);
        // Invoked by name, so renaming StoneUpgradeDelay silently stops the delayed hide and
        // redraw; the labels keep their old values until then.
        Invoke("StoneUpgradeDelay", 1.5f);
    }

    void StoneUpgradeDelay()
    {
        m_kFx.SetActive(false);
        RefreshUI();
    }



    public void SetCardData(int nGuid)
    {
        m_nGuid = nGuid;

        gameObject.SetActive(true);
        RefreshUI();
    }

    /// <summary>
    /// Shared redraw, called from SetCardData, the base asset message, the reset check in Update
    /// and the delayed upgrade callback.
    /// </summary>
    void RefreshUI()
    {
        UpdateStoneCount();
        UpdateStoneItems();
        UpdateStoneAbilityDesc();
        UpdateLightDesc();
        UpdateResetButton();
    }

    void UpdateStoneCount()
    {
        for (int i = 0; i < MAX_STONE_TYPE; i++)
        {
            // For example, a count of 3 for type 0 shows "x3" on the first label.
            m_kStoneNum[i].text = "x" + SYSCardSystem.Instance().GetStoneCount(i);
        }
    }

    void UpdateStoneItems()
    {
        for (int i = 0; i < MAX_STONE_TYPE; i++)
        {
            m_kStoneBtn[i].SetGuid(m_nGuid, i);
        }
    }

    void UpdateStoneAbilityDesc()
    {
        // The same dictionary goes by ref into all three ability queries, and its CBT_Stone entry
        // is read right after each one; a missing entry counts as 0.
        Dictionary<ECardBonusType, int> dictAbility = new Dictionary<ECardBonusType, int>();

        int nWuli = 0;

        SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Wuli, out nWuli, null, ref dictAbility);

        int nStoneAbility = dictAbility.ContainsKey(ECardBonusType.CBT_Stone) ? dictAbility[ECardBonusType.CBT_Stone] : 0;
        
        int nZhili = 0;

        SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Zhili, out nZhili, null, ref dictAbility);

        int nStoneAbility1 = dictAbility.ContainsKey(ECardBonusType.CBT_Stone) ? dictAbility[ECardBonusType.CBT_Stone] : 0;

        int nBingli = 0;

        SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Bingli, out nBingli, null, ref dictAbility);

        int nStoneAbility2 = dictAbility.ContainsKey(ECardBonusType.CBT_Stone) ? dictAbility[ECardBonusType.CBT_Stone] : 0;

        m_kTotalAttr.text = string.Empty;

        m_kTotalAttr.text += ConstString.Stone_TotalAbilityDesc;
        // With stone bonuses 12, 5 and 0, the prefix is followed by Wuli+12, Zhili+5, Bingli+0.
        m_kTotalAttr.text += ConstString.Wuli + "+" + nStoneAbility + ", ";

        m_kTotalAttr.text += ConstString.Zhili + "+" + nStoneAbility1 + ", ";
        m_kTotalAttr.text += ConstString.Bingli + "+" + nStoneAbility2;
    }

    void UpdateLightDesc()
    {
        Card kCard = SYSCardSystem.Instance().FindOneCard(m_nGuid);
        // A next limit of 0 or less shows MAX; otherwise the text is current over limit, such as
        // 30/100.
        if (SYSCardSystem.NextLightLimit(kCard) <= 0)
        {
            m_kLight.text = ConstString.Stone_Light + "MAX";
            return;
        }

        m_kLight.text = ConstString.Stone_Light + SYSCardSystem.CurrentLight(kCard) + "/" + SYSCardSystem.NextLightLimit(kCard);
    }

    void OnReset(GameObject kGo)
    {
        // The stone check comes first, so a card with no stones gets UI_SmritiNotice08 even when
        // it is also in use.
        if (CheckStone() == false)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_SmritiNotice08);
            return;
        }

       string strUsingState = CheckUsingState();
       if (strUsingState != string.Empty)
       {
           SYSInfoSystem.Instance().AddUIMessageNotice(strUsingState);
           return;
       }


        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_StoneReset, false, m_nGuid);
    }

    //武将使用状态检查
    private string CheckUsingState()
    {
        // Any state other than CUS_Free returns UI_SmritiNotice09; an empty string means the card
        // may be reset.
        ECardUsingState eUsingState = SYSCardSystem.Instance().CardUsingState(m_nGuid);

        string strReturn = string.Empty;
        if (eUsingState != ECardUsingState.CUS_Free)
        {
            strReturn = ConstString.UI_SmritiNotice09;
        }

        return strReturn;
    }

    private void UpdateResetButton()
    {
        string bg;
        // Only the look changes; the button stays clickable and OnReset repeats this check.
        if (CheckStone() == false)
            bg = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
        else
            bg = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
        
        RenderUtility.LoadUITexture(m_kTexReset, bg, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        SYSInfoSystem.Instance().RefreshObj(m_kTexReset.gameObject);
    }

    private bool CheckStone()
    {
        //查找身上是否有石头
        Card kCard = SYSCardSystem.Instance().FindOneCard(m_nGuid);
        bool bHas = false;
        for (int i = 0; i < MAX_STONE_TYPE; i++)
        {
            int nCurAdd;
            // Turns the type's level and star into a stone count; the first type with a positive
            // count ends the loop with true.
            SYSCardSystem.GetStoneCountByStoneLevel(i, kCard.GetStoneLevel(i), kCard.GetStoneStar(i), out nCurAdd);
            if (nCurAdd > 0)
            {
                bHas = true;
                break;
            }
        }

        return bHas;
    }
}
