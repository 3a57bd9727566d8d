/*
 * Fills a scrollable card detail panel from one of three sources: a card guid known to the card
 * system, a SingleCard record, or a bare Card. SetCardData stores the source and moves every
 * section back to the attribute block's height. It then runs one update method per section and
 * ends with UpdatePosition, which stacks the sections downward from the visibility and label sizes
 * those updates just set. Most update methods share m_kCard, m_nGuid and m_kSingleCard and pick a
 * source in the order valid guid, then SingleCard, then the Card alone. Handlers wired in Start
 * and updatePassiveSkill show tips, play the skill voice and page through the attribute breakdown.
 */
using sanguoprotocol;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UICardDetail : MonoBehaviour
{
    /// <summary>
    /// Number of breakdown rows shown per page. RefresAttrDetail and OnShowChangeAttrType both page
    /// m_kListAttrInfo by this size.
    /// </summary>
    private const int Max_AttrEachPage = 4;

    public GameObject m_kGrid;
    public UILabel m_kAttWuli;
    public UILabel m_kAttZhili;
    public UILabel m_kAttBingli;
    public UILabel m_kLabType;

    public GameObject m_kAttr;
    public GameObject m_kBtnShowAttr;
    public GameObject m_kBtnChangeAttrType;
    public GameObject m_kObjNomarlAttr;
    public GameObject m_kObjAllAttr;
    /// <summary>
    /// Row views for one page of the attribute breakdown. RefresAttrDetail fills at most this many
    /// rows even if the page size is larger.
    /// </summary>
    public List<UICardDetailAttItem> m_kListAttr = new List<UICardDetailAttItem>();

    public GameObject m_kCooperation;
    public UILabel m_kLabCooperation;
    public UISprite m_kSprCooperationBg;

    public GameObject m_kWeapon;
    public UILabel m_kLabStaticWeapon;
    public GameObject m_kObjIcon;
    public List<UITexture> m_kWeaponTypeList = new List<UITexture>();
    public UIMagicWeapon m_kUIWeapon;
    public UISprite m_kSprWeaponBg;

    public GameObject m_kSkill;
    public GameObject m_kSkillSoundBtn;
    public GameObject m_kSkillBtn;
    public UILabel m_kLabSkillName;
    public UILabel m_kLabSkillDetail;
    /// <summary>
    /// Voice clip name read from the card's CSV row in updateSkill and played by OnPlaySkillSound.
    /// </summary>
    private string m_strSkillSound;

    public GameObject m_kPassiveSkill;
    public GameObject m_kPassiveSkillItem;
    public UIGrid m_kPassiveSkillGrid;
    /// <summary>
    /// Pool of passive skill item views cloned from m_kPassiveSkillItem. updatePassiveSkill grows
    /// it on demand and never removes entries, so spare items are only hidden.
    /// </summary>
    private List<UICardPassiveSkillItem> m_kPassiveSkillItemList = new List<UICardPassiveSkillItem>();
    public UISprite m_kSprPassiveBg;

    public GameObject m_kObjSchoolSkill;
    public UISchoolFinish m_kPanelSchool;

    public GameObject m_kAssistSkill;
    public UILabel m_kAssistSkillDesc;
    public UISprite m_kSprAssistBg;

    public GameObject m_kRecommendCard;
    public List<UICardRecommendItem> kRecoomendCardList = new List<UICardRecommendItem>();
    public UISprite m_kSprRecommendBg;

    public GameObject m_kWarriorDesc;
    public UILabel m_kLabelWarriorDesc;
    public UISprite m_kSprWarriorBg;

    public SpringPanel m_kSpring;
    public UIPanel m_kDraggablePanel;

    private bool m_bCardShowTip;
    
    private Card m_kCard;                       //正常卡牌详情
    private SingleCard m_kSingleCard;           //假卡牌详情
    /// <summary>
    /// Guid of an owned card, or SYSCardSystem.INVALID_GUID when the panel shows a Card or
    /// SingleCard that is not looked up by guid.
    /// </summary>
    private int m_nGuid = SYSCardSystem.INVALID_GUID;

    /// <summary>
    /// Passive skill ids shown in the last refresh. UpdatePosition reads its count to size the
    /// passive section.
    /// </summary>
    private List<int> m_lPassive = new List<int>();

    /// <summary>
    /// Full attribute breakdown rebuilt by updateAttr. m_nCurPage selects which four-row slice
    /// RefresAttrDetail shows.
    /// </summary>
    private List<CardAttrDetailInfo> m_kListAttrInfo = new List<CardAttrDetailInfo>();
    private int m_nCurPage = 0;

    void Awake()
    {
        
    }

    void Update()
    {
        
    }

    void Start()
    {
        // The skill button handler is added with += while the other two are assigned. Passive
        // items get the same ShowTips handler by assignment in updatePassiveSkill.
        UIEventListener.Get(m_kSkillBtn).onClick += ShowTips;
        UIEventListener.Get(m_kBtnShowAttr).onClick = OnShowAttr;
        UIEventListener.Get(m_kBtnChangeAttrType).onClick = OnShowChangeAttrType;
    }

	/// <summary>
	/// Replaces the clip rectangle of the scroll panel that hosts this detail view.
	/// </summary>
	public void SetDraggabelPanel(Vector4 vec4) 
	{
		m_kDraggablePanel.clipRange =vec4;
	}
    #region getdata event

    private void ShowTips(GameObject kGo)
    {
        // Returns when the UI manager gives back no tip object.
        GameObject kTipsObj = Singleton<UIManager>.Instance().ShowTip();
        if (null == kTipsObj)
            return;

        // When this panel sits on the scene tip layer, the tip is moved to that layer too so both
        // render in the same layer.
        if (gameObject.layer == (int)ENUM_UILAYER.EUIL_SCENEUITIP)
        {
            NGUITools.SetLayer(kTipsObj, (int)ENUM_UILAYER.EUIL_SCENEUITIP);
        }

        // A z of -8 places the tip in front of the detail panel.
        kTipsObj.transform.localPosition = new Vector3(0, 0, -8);
        UITip kTip = kTipsObj.GetComponent<UITip>();

        // The active skill tip always describes m_kCard, whatever source the panel was filled
        // from.
        if (kGo == m_kSkillBtn)
        {
            kTip.SetCommonText(SYSInfoSystem.Instance().GetCardSkillDesc(m_kCard));
            return;
        }

        // Any other clicked object is matched against the pooled passive items. A click that
        // matches none shows the tip with no text set here.
        for (int i = 0; i < m_kPassiveSkillItemList.Count; ++i)
        {
            if (kGo == m_kPassiveSkillItemList[i].gameObject)
            {
                Card kFakeCard = null;
                // For an owned card, a blank Card is built that carries only the three ability
                // totals from the card system, so the passive description can use them. With
                // neither a guid nor a SingleCard, kFakeCard stays null when passed on.
                if (m_nGuid != SanguoDef.INVALID_CARD_GUID)
                {
                    int nZhili = 0;
                    int nWuli = 0;
                    int nBingli = 0;

                    SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Zhili, out nZhili);
                    SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Wuli, out nWuli);
                    SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Bingli, out nBingli);
                    kFakeCard = new Card();
                    kFakeCard.SetZhili(nZhili);
                    kFakeCard.SetWuli(nWuli);
                    kFakeCard.SetBingli(nBingli);
                }
                else if (null != m_kSingleCard)
                {
                    kFakeCard = SYSCardSystem.Instance().SetFakeCard(m_kSingleCard);
                }
                kTip.SetCommonText(SYSInfoSystem.Instance().GetPassiveSkillDesc(m_kPassiveSkillItemList[i].GetPassiveSkillId(), kFakeCard));
                return;
            }
        }
    }

    /// <summary>
    /// Returns at once on a null card, leaving the previous content in place. Otherwise it replaces
    /// all three data sources, so a call without sCard clears any earlier SingleCard.
    /// </summary>
    public void SetCardData(Card kcard, int nGuid = 0, SingleCard sCard = null, bool bShowTipFlag = true)
    {
        if (null == kcard)
            return;

        m_bCardShowTip = bShowTipFlag;
        m_kCard = kcard;
        m_kSingleCard = sCard;
        m_nGuid = nGuid;
        // Resets the grid's local position to x = -23 on every fill.
        m_kGrid.gameObject.transform.localPosition = new Vector3(-23, 0, 0);

        // Each section is moved back to the attribute block's y before UpdatePosition subtracts
        // its offsets. Without this reset, repeated calls would push the sections further down
        // each time.
        float dataHight = m_kAttr.transform.localPosition.y;

        m_kCooperation.transform.localPosition = new Vector3(m_kCooperation.transform.localPosition.x, dataHight, m_kCooperation.transform.localPosition.z);
        m_kWeapon.transform.localPosition = new Vector3(m_kWeapon.transform.localPosition.x, dataHight, m_kWeapon.transform.localPosition.z);
        m_kSkill.transform.localPosition = new Vector3(m_kSkill.transform.localPosition.x, dataHight, m_kSkill.transform.localPosition.z);
        m_kPassiveSkill.transform.localPosition = new Vector3(m_kPassiveSkill.transform.localPosition.x, dataHight, m_kPassiveSkill.transform.localPosition.z);
        m_kObjSchoolSkill.transform.localPosition= new Vector3(m_kObjSchoolSkill.transform.localPosition.x, dataHight, m_kObjSchoolSkill.transform.localPosition.z);
        m_kAssistSkill.transform.localPosition = new Vector3(m_kAssistSkill.transform.localPosition.x, dataHight, m_kAssistSkill.transform.localPosition.z);
        m_kRecommendCard.transform.localPosition = new Vector3(m_kRecommendCard.transform.localPosition.x, dataHight, m_kRecommendCard.transform.localPosition.z);
        m_kWarriorDesc.transform.localPosition = new Vector3(m_kWarriorDesc.transform.localPosition.x, dataHight, m_kWarriorDesc.transform.localPosition.z);

        // UpdatePosition must run last: it reads activeSelf and label sizes that the update
        // methods before it set.
        updateAttr();
        updateCooperation();
        updateWeapon();
        updateSkill();
        updatePassiveSkill();
        UpdateSchoolSkill();
        updateAssistSkill();
        updateRecommendCard();
        updateDesc();
        UpdatePosition();

        gameObject.SetActive(true);
    }

    #endregion

    /// <summary>
    /// Builds the three headline ability strings and the paged breakdown list. It returns early on
    /// a missing style row or an empty SingleCard attribute list, and then the labels keep their
    /// old text and the attribute page is not refreshed.
    /// </summary>
    void updateAttr()
    {
        // Headline strings come from FormatAttrInfo in both branches. Breakdown rows pair each
        // CardDetailAbilityBonusType entry's title with that bonus type's numbers.
        CSVCardStyleBonus.Item styleData;
        List<ECardBonusType> ActiveBonus = SYSCardSystem.CardDetailAbilityBonusType;
        string strJob = string.Empty;
        CardAttrDetailInfo kCardAttrInfo = new CardAttrDetailInfo();
        // A new list is assigned and m_nCurPage goes back to the first page, so RefresAttrDetail
        // always starts inside the new list.
        m_kListAttrInfo = new List<CardAttrDetailInfo>();
        m_nCurPage = 0;

        // The no-guid branch uses the Card only for its style. Ability numbers come from
        // SingleCard.iBaseAtt alone.
        if (m_nGuid == SYSCardSystem.INVALID_GUID)
        {
            if (null == m_kCard)
                return;

            styleData = CSVCardStyleBonus.Instance().GetItem(m_kCard.Style());
            if (null == styleData)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice("Error Style");
                return;
            }
            strJob = ConstString.BuduiUI_WarriorType + "[FFCC33]" + styleData.strStyleName;

            // With no valid guid, numbers come only from SingleCard. A bare Card with no
            // SingleCard shows the default numbers.
            if (null != m_kSingleCard && null != m_kSingleCard.iBaseAtt)
            {
                int nTroopWuli = 0;
                int nTroopZhili = 0;
                int nTroopBingli = 0;
                // iBaseAtt[0] is taken as the base values and every later entry is summed as the
                // extra. Example: Wuli entries 50, 10, 5 give extra 15 and total 65, shown as 65
                // (50 + 15).
                for (int i = 1; i < m_kSingleCard.iBaseAtt.Count; ++i)
                {
                    nTroopWuli += m_kSingleCard.iBaseAtt[i].iWuli;
                    nTroopZhili += m_kSingleCard.iBaseAtt[i].iZhili;
                    nTroopBingli += m_kSingleCard.iBaseAtt[i].iBingli;
                }

                if (m_kSingleCard.iBaseAtt.Count < 1)
                    return;

                kCardAttrInfo = FormatAttrInfo(m_kSingleCard.iBaseAtt[0].iWuli + nTroopWuli, m_kSingleCard.iBaseAtt[0].iWuli, nTroopWuli,
                    m_kSingleCard.iBaseAtt[0].iZhili + nTroopZhili, m_kSingleCard.iBaseAtt[0].iZhili, nTroopZhili,
                    m_kSingleCard.iBaseAtt[0].iBingli + nTroopBingli, m_kSingleCard.iBaseAtt[0].iBingli, nTroopBingli);

                // Row i pairs ActiveBonus[i]'s title with iBaseAtt[i]. The loop stops at whichever
                // list is shorter, and a title built for an index past iBaseAtt is dropped.
                for (int i = 0; i < ActiveBonus.Count; ++i)
                {
                    CardAttrDetailInfo kTmpCardAttrInfo = new CardAttrDetailInfo();
                    kTmpCardAttrInfo.strTitle = SYSCardSystem.Instance().GetCardBonusTitleName( ActiveBonus[i] );
                    if (i >= m_kSingleCard.iBaseAtt.Count)
                        break;
                    kTmpCardAttrInfo.strWuli = m_kSingleCard.iBaseAtt[i].iWuli.ToString();
                    kTmpCardAttrInfo.strZhili = m_kSingleCard.iBaseAtt[i].iZhili.ToString();
                    kTmpCardAttrInfo.strBingli = m_kSingleCard.iBaseAtt[i].iBingli.ToString();
                    m_kListAttrInfo.Add(kTmpCardAttrInfo);
                }
            }

            
        }
        else
        {
            CardAttrDetailInfo kTmpCardAttrInfo = new CardAttrDetailInfo();

            // The same kBonus dictionary is passed by ref to all three ability queries. Each troop
            // sum reads whatever the dictionary holds right after its own query.
            Dictionary<ECardBonusType, int> kBonus = new Dictionary<ECardBonusType, int>();

            int nTotalWuli = 0;
            int nTroopWuli = 0;
            SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Wuli, out nTotalWuli, null, ref kBonus);
            // Extra is the sum of the kBonus values for every enum value from ACT_File through
            // ACT_Troop, and base is total minus extra. Example: total 120 with in-range bonuses
            // 20 and 10 gives 120 (90 + 30).
            for (int i = (int)ECardBonusType.ACT_File; i <= (int)ECardBonusType.ACT_Troop; ++i)
                if (kBonus.ContainsKey((ECardBonusType)i))
                    nTroopWuli += kBonus[(ECardBonusType)i];

            int nTotalZhili = 0;
            int nTroopZhili = 0;
            SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Zhili, out nTotalZhili, null, ref kBonus);
            for (int i = (int)ECardBonusType.ACT_File; i <= (int)ECardBonusType.ACT_Troop; ++i)
                if (kBonus.ContainsKey((ECardBonusType)i))
                    nTroopZhili += kBonus[(ECardBonusType)i];

            int nTotalBingli = 0;
            int nTroopBingli = 0;
            SYSCardSystem.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Bingli, out nTotalBingli, null, ref kBonus);
            for (int i = (int)ECardBonusType.ACT_File; i <= (int)ECardBonusType.ACT_Troop; ++i)
                if (kBonus.ContainsKey((ECardBonusType)i))
                    nTroopBingli += kBonus[(ECardBonusType)i];

            kCardAttrInfo = FormatAttrInfo(nTotalWuli, nTotalWuli - nTroopWuli, nTroopWuli,
                nTotalZhili, nTotalZhili - nTroopZhili, nTroopZhili,
                nTotalBingli, nTotalBingli - nTroopBingli, nTroopBingli);

            // Each row asks the card system for that bonus type's share of each ability separately
            // through GetAttrDetail.
            for (int i = 0; i < ActiveBonus.Count;++i )
            {
                CardAttrDetailInfo kTmpAttrInfo = new CardAttrDetailInfo();
                kTmpAttrInfo.strTitle = SYSCardSystem.Instance().GetCardBonusTitleName(ActiveBonus[i]);                
                Dictionary<ECardBonusType, int> kTmpAttrDetailBonus = new Dictionary<ECardBonusType, int>();
                if (i >= ActiveBonus.Count)
                    break;

                kTmpAttrInfo.strWuli = SYSCardSystem.Instance().GetAttrDetail(m_nGuid, ActiveBonus[i], ECardAbility.CA_Wuli).ToString();
                kTmpAttrInfo.strZhili = SYSCardSystem.Instance().GetAttrDetail(m_nGuid, ActiveBonus[i], ECardAbility.CA_Zhili).ToString(); ;
                kTmpAttrInfo.strBingli = SYSCardSystem.Instance().GetAttrDetail(m_nGuid, ActiveBonus[i], ECardAbility.CA_Bingli).ToString(); ;
                m_kListAttrInfo.Add(kTmpAttrInfo);
            }

            // In this branch the style comes from the card found by guid, not from m_kCard.
            styleData = CSVCardStyleBonus.Instance().GetItem(SYSCardSystem.Instance().FindOneCard(m_nGuid).Style());
            if (null == styleData)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice("Error Style");
                return;
            }
            strJob = ConstString.BuduiUI_WarriorType + "[FFCC33]" + styleData.strStyleName;
        }

        // Reached only when neither branch returned early. A failed style lookup or an empty
        // iBaseAtt leaves these labels with their previous text.
        m_kAttWuli.text = kCardAttrInfo.strWuli;
        m_kAttZhili.text = kCardAttrInfo.strZhili;
        m_kAttBingli.text = kCardAttrInfo.strBingli;
        m_kLabType.text = strJob;

		// On a LAN connection the card's CSV id is appended to the type label.
		if (SYSServerSystem.Instance().BeConnectLan)
		{
			CSVCard.Item kCardData = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
			m_kLabType.text += kCardData.id;
		}
        // Shows page 0, since m_nCurPage was reset above.
        RefresAttrDetail();
    }

    /// <summary>
    /// All row views are hidden first, so rows past the end of the list stay hidden. Example: 6
    /// entries on page 1 start at index 4 and fill two rows, and the other two stay hidden.
    /// </summary>
    private void RefresAttrDetail()
    {
        for (int i = 0; i < m_kListAttr.Count; ++i)
        {
            m_kListAttr[i].gameObject.SetActive(false);
        }
        int StartIndex = m_nCurPage * Max_AttrEachPage;
        int nCountNum = 0;
        for (int i = StartIndex; i < StartIndex + Max_AttrEachPage; ++i)
        {
            if (i >= m_kListAttrInfo.Count)
                break;
            if (nCountNum >= m_kListAttr.Count)
                break;
            m_kListAttr[nCountNum].SetData(m_kListAttrInfo[i]);
            nCountNum++;
        }

        // With an empty list it returns before touching the page button, so the button keeps its
        // previous state.
        if (m_kListAttrInfo.Count < 1)
            return;
        // The page button appears only when entries exceed one page of four.
        m_kBtnChangeAttrType.SetActive(m_kListAttrInfo.Count>4);
    }

    void updateCooperation()
    {
        // With no cooperation entries the section is hidden, and UpdatePosition then skips its
        // height.
        List<CoopInfo> kCoopInfo = m_kCard.GetCoopInfo();
        if (null == kCoopInfo || kCoopInfo.Count == 0)
        {
            m_kCooperation.SetActive(false);
            return;
        }
        string strCoopText = string.Empty;
        CSVCard.Item kCardData = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
        // A missing CSV row returns without hiding the section, so it keeps its previous text and
        // visibility.
        if (null == kCardData)
        {
            Debug.LogWarning("error troop id");
            return;
        }

        // Entries are joined with newlines. Each line shows the cooperation name, then a
        // description built from one member card's name, the bonus, and whether cooperation i is
        // finished for m_nGuid.
        for (int i = 0; i < kCoopInfo.Count; ++i)
        {
            if (0 != i)
                strCoopText += "\n";

            List<int> nCardList = new List<int>();
            // The troop's card ids are sorted ascending so the lowest id supplies the name used in
            // the text.
            nCardList = SYSCardSystem.GetCsvIDListByTroopID(kCoopInfo[i].nCoopID);
            //给卡牌ID升序排序
            nCardList.Sort();
            CSVCard.Item kData = CSVCard.Instance().GetItem(nCardList[0]);
            if (null != kData)
            {
                strCoopText += "[FFCC33]" + 
                    string.Format(ConstString.UI_NameWithKuang, kCoopInfo[i].strCoopName) +
                    "[-]" + UTF8String.GetCoopDesc(kData.strName, kCoopInfo[i].fCoopBonus, SYSCardSystem.Instance().IsCoopFinish(m_nGuid, i));
            }
        }

        m_kLabCooperation.text = strCoopText;
        m_kCooperation.SetActive(true);
    }

    void updateWeapon()
    {
        #region 武器信息
        // The weapon view is created once, parented under the weapon section and kept for later
        // fills. It is hidden on every call until a weapon is found below.
        if (null == m_kUIWeapon)
        {
            m_kUIWeapon = SYSMagicWeapon.GetUIWeapon();
            m_kUIWeapon.transform.parent = m_kWeapon.gameObject.transform;
            m_kUIWeapon.transform.localScale = new Vector3(1, 1, 1);

            m_kUIWeapon.transform.localPosition = new Vector3(-5, -160, -0.5f);
        }
        m_kUIWeapon.gameObject.SetActive(false);

        m_kLabStaticWeapon.text = ConstString.CanEquipWeapon;

        // The icon row starts 25 units to the right of the label's scaled width and 6 units below
        // its y.
        float fIconStartPos = m_kLabStaticWeapon.transform.localPosition.x + (m_kLabStaticWeapon.relativeSize.x * m_kLabStaticWeapon.transform.localScale.x) + 25;
        m_kObjIcon.transform.localPosition = new Vector3(fIconStartPos, m_kLabStaticWeapon.transform.localPosition.y - 6, 0);

        CSVCard.Item kData = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
        if (null == kData)
            return;

        List<int> nTypeList = new List<int>();
        // Only weapon types 1 to 5 are kept. Zero and larger values are skipped.
        for (int i = 0; i < kData.arrWeaponType.Length; ++i)
        {
            if (kData.arrWeaponType[i] == 0 || kData.arrWeaponType[i] > 5)
                continue;
            nTypeList.Add(kData.arrWeaponType[i]);
        }

        // When there are more types than texture slots, it returns before hiding old icons and
        // before the equipped weapon lookup.
        if (nTypeList.Count > m_kWeaponTypeList.Count)
            return;

        for (int i = 0; i < m_kWeaponTypeList.Count; i++)
        {
            m_kWeaponTypeList[i].gameObject.SetActive(false);
        }

        // Slot j shows type j. Slots past the type count stay hidden by the loop above.
        for (int j = 0; j < nTypeList.Count; ++j)
        {
            RenderUtility.LoadUITexture(m_kWeaponTypeList[j], Singleton<SYSMagicWeapon>.Instance()
                .GetTypeIcon(nTypeList[j]), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kWeaponTypeList[j].gameObject.SetActive(true);
        }

        // The weapon check tests SingleCard first. Without one, the weapon is found through the
        // troop for m_nGuid. With one, it is parsed from the record's iWeapon field.
        if (null == m_kSingleCard)
        {
            SCDataTroops.OneTroop kTroop = SYSBuduiSystem.GetOneTroop(m_nGuid);
            if (kTroop != null)
            {
                MagicWeapon kMagicWeapon = Singleton<SYSMagicWeapon>.Instance()
                .GetMagicWeapon(kTroop.magicweaponguid);
                if (kMagicWeapon != null)
                {
                    m_kUIWeapon.SetWeapon(kMagicWeapon);
                    m_kUIWeapon.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            MagicWeapon kMagicWeapon = Singleton<SYSMagicWeapon>.Instance().ParseWeapon(m_kSingleCard.iWeapon);
            if (kMagicWeapon != null)
            {
                m_kUIWeapon.SetWeapon(kMagicWeapon);
                m_kUIWeapon.gameObject.SetActive(true);
            }
        }
        #endregion
    }

    void updateSkill()
    {
        int nSkillID = m_kCard.SkillId();

        // A nonzero rebel fate skill replaces the card's normal skill id for the name, morale cost
        // and description.
        int nRebelFateSkillID = m_kCard.GetRebelFateSkill();
        if (0 != nRebelFateSkillID)
        {
            nSkillID = nRebelFateSkillID;
        }
        SYSBattleSystem.CSVSkillItem kSkillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(nSkillID);
        if (null == kSkillItem)
        {
            Debug.LogWarning("error skill id");
            return;
        }

        // The sound handler is assigned rather than added, so repeated fills keep a single
        // subscription.
        UIEventListener.Get(m_kSkillSoundBtn).onClick = OnPlaySkillSound;
        m_kLabSkillName.text = string.Format(ConstString.UI_CardDetail_SkillDesc, 
            kSkillItem.strName, kSkillItem.fNeedMorale.ToString());

        if (SYSCardSystem.INVALID_GUID != m_nGuid)
        {
            m_kLabSkillDetail.text = SYSCardSystem.Instance().GetCardSkillDesc(m_nGuid);
        }
        else if (null == m_kSingleCard)
        {
            m_kLabSkillDetail.text = SYSCardSystem.Instance().GetCardSkillDesc(m_kCard, false);
        }
        else
        {
            Card kCard = Singleton<SYSCardSystem>.Instance().SetFakeCard(m_kSingleCard);
            // The fake card built from SingleCard gets the rebel fate skill only when m_kCard has
            // Quality 5, SubQuality 3, a finished rebel fate and a nonzero rebel fate skill id.
            if (5 == m_kCard.Quality() && 3 == m_kCard.SubQuality() && m_kCard.GetIsFinishRebelFate() && 0 != nRebelFateSkillID)
            {
                kCard.SetRebelFateSkill(nRebelFateSkillID);
            }
            m_kLabSkillDetail.text = SYSCardSystem.Instance().GetFakeCardSkillDesc(kCard);
        }

        // If the CSV row is missing, m_strSkillSound keeps the voice from the previous fill.
        CSVCard.Item kCardData = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
        if (null == kCardData)
        {
            Debug.LogWarning("error card id of skill");
            return;
        }

        m_strSkillSound = kCardData.strSkillVoice;
    }

    void OnPlaySkillSound(GameObject kGo)
    {
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, m_strSkillSound);
    }


    /// <summary>
    /// Reads the school skill id from the same three sources as the other sections. An id of zero
    /// or less hides the school section and its panel.
    /// </summary>
    void UpdateSchoolSkill()
    {
        int nSchoolSkillId = 0;
        if (m_nGuid != SYSCardSystem.INVALID_GUID)
        {
            Card kCard = SYSCardSystem.Instance().FindOneCard(m_nGuid);
            // A guid with no matching card logs debug info and returns, leaving the section as it
            // was.
            if (null == kCard)
            {
                SYSInfoSystem.Instance().ShowDebugInfo("Card Detail School skill ,card null ,Guid = " + m_nGuid);
                return;
            }
            nSchoolSkillId = kCard.GetSchoolSkill();
        }
        else if (null == m_kSingleCard)
        {
            nSchoolSkillId = m_kCard.GetSchoolSkill();
        }
        else
        {
            Card kCard = SYSCardSystem.Instance().SetFakeCard(m_kSingleCard);
            nSchoolSkillId = kCard.GetSchoolSkill();
        }

        if (nSchoolSkillId <= 0)
        {
            m_kObjSchoolSkill.SetActive(false);
            m_kPanelSchool.gameObject.SetActive(false);
            return;
        }
        m_kObjSchoolSkill.SetActive(true);
        m_kPanelSchool.SetData(m_nGuid, nSchoolSkillId);
    }

    void updatePassiveSkill()
    {
        List<int> passive = new List<int>();
        // Owned cards take passives from the troop system, bare Cards from their CSV id.
        // SingleCards take them from a fake card combined with the parsed weapon.
        if (SYSCardSystem.INVALID_GUID != m_nGuid)
        {
            SYSBuduiSystem.GetCardAttrs(m_nGuid, passive);
        }
        else if (null == m_kSingleCard)
        {
            SYSCardSystem.Instance().GetCardAttrs(m_kCard.GetCsvId(), passive);
        }
        else
        {
            Card kFakeCard = SYSCardSystem.Instance().SetFakeCard(m_kSingleCard);
            MagicWeapon kMagicWeapon = SYSMagicWeapon.Instance().ParseWeapon(m_kSingleCard.iWeapon);
            passive = SYSCardSystem.Instance().GetFakeCardPassiveSkill(kFakeCard, kMagicWeapon);
        }

        // Rebel fate passives from m_kCard are filtered and then appended after the source
        // passives, so they fill the last item slots.
        List<int> nRebelFatePassiveSkill = SYSInfoSystem.Instance().FilterSameTypePassiveSkill(m_kCard.GetRebelFatePassiveSkill());

        m_lPassive = new List<int>();
        m_lPassive = passive.Concat(nRebelFatePassiveSkill).ToList();

        if (0 == m_lPassive.Count)
        {
            m_kPassiveSkill.SetActive(false);
            return;
        }

        m_kPassiveSkill.SetActive(true);
        // The template item is kept inactive. Only its clones in the grid are shown.
        m_kPassiveSkillItem.SetActive(false);
        // The pool only grows. Example: with 3 pooled items and 5 ids, 2 clones are added under
        // the grid.
        if (m_kPassiveSkillItemList.Count < m_lPassive.Count)
        {
            int nAddCount = m_lPassive.Count - m_kPassiveSkillItemList.Count;
            for (int i = 0; i < nAddCount; ++i)
            {
                GameObject kGo = NGUITools.AddChild(m_kPassiveSkillGrid.gameObject, m_kPassiveSkillItem);
                UICardPassiveSkillItem kComp = kGo.GetComponent<UICardPassiveSkillItem>();
                m_kPassiveSkillItemList.Add(kComp);
            }
        }


        // Item i gets id i and the ShowTips click handler. Items past the id count are hidden for
        // reuse in later fills.
        for (int i = 0; i < m_kPassiveSkillItemList.Count; ++i)
        {
            if (i >= m_lPassive.Count)
            {
                m_kPassiveSkillItemList[i].gameObject.SetActive(false);
            }
            else
            {
                m_kPassiveSkillItemList[i].SetSkillID(m_lPassive[i]);
                UIEventListener.Get(m_kPassiveSkillItemList[i].gameObject).onClick = ShowTips;
            }
        }


        // Asks the grid to lay out the items again, because the count may have changed.
        m_kPassiveSkillGrid.repositionNow = true;
    }

    void updateAssistSkill()
    {
        // The assist section shows the friend skill's name and description. A missing skill row
        // hides it so UpdatePosition skips its height.
        SYSBattleSystem.CSVSkillItem kSkillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(m_kCard.FriendSkillId());
        if (null == kSkillItem)
        {
            Debug.LogWarning("error assive skill id");
            m_kAssistSkill.SetActive(false);
            return;
        }

        m_kAssistSkill.SetActive(true);
        m_kAssistSkillDesc.text = "[FFCC33]" + string.Format(
            ConstString.UI_NameWithKuang, kSkillItem.strName) +
            "[-]" + kSkillItem.strDesc;
    }

    void updateRecommendCard()
    {
      
            List<int> nRecommendCardIDList = new List<int>();

            int nCardID = m_kCard.GetCsvId();
            // Scans every recommend row, and each row whose card id matches adds up to three ids.
            // Several matching rows append in dictionary order. An id is kept only if CheckCard
            // finds it.
            foreach (KeyValuePair<int, CSVCardRecommend.Item> it in CSVCardRecommend.Instance().m_kItems)
            {
                CSVCardRecommend.Item kRecommendItem = it.Value;
                if (kRecommendItem.nCardId == nCardID)
                {
                    if (CheckCard(kRecommendItem.nRecommendId1))
                    {
                        nRecommendCardIDList.Add(kRecommendItem.nRecommendId1);
                    }
                    if (CheckCard(kRecommendItem.nRecommendId2))
                    {
                        nRecommendCardIDList.Add(kRecommendItem.nRecommendId2);
                    }
                    if (CheckCard(kRecommendItem.nRecommendId3))
                    {
                        nRecommendCardIDList.Add(kRecommendItem.nRecommendId3);
                    }
                }
            }
      

        // With nothing to recommend the section is hidden and UpdatePosition skips its height.
        if (0 == nRecommendCardIDList.Count)
        {
            //如果没有外援的去设置为false，能用到的都隐藏
            m_kRecommendCard.SetActive(false);
            return;
        }

        m_kRecommendCard.SetActive(true);
        for (int i = 0; i < kRecoomendCardList.Count; ++i)
        {
            kRecoomendCardList[i].gameObject.SetActive(false);
        }
        // Entry i fills view i. The second argument is true when the panel has no valid guid.
        for (int i = 0; i < nRecommendCardIDList.Count; ++i)
        {
            kRecoomendCardList[i].SetCardID(nRecommendCardIDList[i], m_nGuid == SYSCardSystem.INVALID_GUID);
        }
    }


    /// <summary>
    /// True exactly when CSVCard has a row for the id.
    /// </summary>
    private bool CheckCard(int nId)
    {
        //数据检查
        var kData = CSVCard.Instance().GetItem(nId);
        if (null == kData)
            return false;

        return true;
    }

    void updateDesc()
    {
        m_kLabelWarriorDesc.text = m_kCard.Desc();
    }


    /// <summary>
    /// Opens the full-screen help UI and moves it one unit closer on z.
    /// </summary>
    void OnInfo(GameObject kGo)
    {
        GameObject kHelpObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP);
        if (null == kHelpObj)
            return;

        kHelpObj.transform.localPosition += new Vector3(0, 0, -1);
    }

    void UpdatePosition()
    {
        #region 占用界面空间
        // First moves every section 280 units down from the attribute block's y set in
        // SetCardData. Each later block moves only the sections below its own section, by that
        // section's height.
        Vector3 nPosOffsetVector = new Vector3(0, 280, 0);   //还原到正常状态

        m_kCooperation.transform.localPosition -= nPosOffsetVector;
        m_kWeapon.transform.localPosition -= nPosOffsetVector;
        m_kSkill.transform.localPosition -= nPosOffsetVector;
        m_kPassiveSkill.transform.localPosition -= nPosOffsetVector;
        m_kObjSchoolSkill.transform.localPosition -= nPosOffsetVector;
        m_kAssistSkill.transform.localPosition -= nPosOffsetVector;
        m_kRecommendCard.transform.localPosition -= nPosOffsetVector;
        m_kWarriorDesc.transform.localPosition -= nPosOffsetVector;
        
        float fOffset1 = 0;
        Vector3 offsetVector1 = Vector3.zero;
        // The cooperation height is 65 plus the label's scaled height, and its background is that
        // height minus 40. Example: a 100-unit label gives 165 and a background of 125.
        if (m_kCooperation.activeSelf == true)
        {
            fOffset1 = 65 + m_kLabCooperation.relativeSize.y * m_kLabCooperation.transform.localScale.y;

            offsetVector1 = new Vector3(0, fOffset1, 0);
            m_kSprCooperationBg.transform.localScale = new Vector3(m_kSprCooperationBg.transform.localScale.x,
                fOffset1 - 40, -0.5f);
            m_kWeapon.transform.localPosition -= offsetVector1;
            m_kSkill.transform.localPosition -= offsetVector1;
            m_kPassiveSkill.transform.localPosition -= offsetVector1;
            m_kObjSchoolSkill.transform.localPosition -= offsetVector1;
            m_kAssistSkill.transform.localPosition -= offsetVector1;
            m_kRecommendCard.transform.localPosition -= offsetVector1;
            m_kWarriorDesc.transform.localPosition -= offsetVector1;
        }

        float fOffset2 = 0;
        // The weapon section is always counted: 210 units with a weapon shown (background 190),
        // otherwise 110 (background 70). It checks the weapon view, not the section object.
        if (m_kUIWeapon.gameObject.activeSelf == true)
        {
            fOffset2 = 210;
            m_kSprWeaponBg.transform.localScale = new Vector3(m_kSprWeaponBg.transform.localScale.x,
                190, -0.5f);
        }
        else
        { 
            fOffset2 = 110;
            m_kSprWeaponBg.transform.localScale = new Vector3(m_kSprWeaponBg.transform.localScale.x,
               70, -0.5f);
        }
        Vector3 offsetVector2 = new Vector3(0, fOffset2, 0);
        m_kSkill.transform.localPosition -= offsetVector2;
        m_kPassiveSkill.transform.localPosition -= offsetVector2;
        m_kObjSchoolSkill.transform.localPosition -= offsetVector2;
        m_kAssistSkill.transform.localPosition -= offsetVector2;
        m_kRecommendCard.transform.localPosition -= offsetVector2;
        m_kWarriorDesc.transform.localPosition -= offsetVector2;

        // The skill section is always counted: 110 plus the scaled height of the skill
        // description.
        float fOffset3 = 110 + (m_kLabSkillDetail.relativeSize.y * m_kLabSkillDetail.transform.localScale.y);
        Vector3 offsetVector3 = new Vector3(0, fOffset3, 0);
        m_kPassiveSkill.transform.localPosition -= offsetVector3;
        m_kObjSchoolSkill.transform.localPosition -= offsetVector3;
        m_kAssistSkill.transform.localPosition -= offsetVector3;
        m_kRecommendCard.transform.localPosition -= offsetVector3;
        m_kWarriorDesc.transform.localPosition -= offsetVector3;

        float fOffset4 = 0;
        Vector3 offsetVector4 = Vector3.zero;
        if (m_kPassiveSkill.activeSelf == true)
        {
            // The passive height is 50 plus one cell height per grid row, with rows rounded up.
            // Example: 5 passives, 4 per line and 60-unit cells give 50 + 60 × 2 = 170, with a
            // background of 130.
            fOffset4 = 50 + m_kPassiveSkillGrid.cellHeight * Mathf.Ceil(m_lPassive.Count / (float)m_kPassiveSkillGrid.maxPerLine);
            offsetVector4 = new Vector3(0, fOffset4, 0);
            m_kSprPassiveBg.transform.localScale = new Vector3(m_kSprPassiveBg.transform.localScale.x, 
                fOffset4 - 40, -0.5f);
            m_kObjSchoolSkill.transform.localPosition -= offsetVector4;
            m_kAssistSkill.transform.localPosition -= offsetVector4;
            m_kRecommendCard.transform.localPosition -= offsetVector4;
            m_kWarriorDesc.transform.localPosition -= offsetVector4;
        }

        float fOffset5 = 0;
        Vector3 offsetVector5 = Vector3.zero;
        if (m_kObjSchoolSkill.activeSelf == true)
        {
			// The school height is 185 plus the height reported by the school panel.
			fOffset5 = 185 + m_kPanelSchool.GetrelativeSizeY();
            offsetVector5 = new Vector3(0, fOffset5, 0);
            m_kAssistSkill.transform.localPosition -= offsetVector5;
            m_kRecommendCard.transform.localPosition -= offsetVector5;
            m_kWarriorDesc.transform.localPosition -= offsetVector5;
        }

        float fOffset6 = 0;
        Vector3 offsetVector6 = Vector3.zero;
        if (m_kAssistSkill.activeSelf == true)
        {
            // The assist height is 80 plus the scaled description height, and its background is
            // that height minus 40.
            fOffset6 = 80 + m_kAssistSkillDesc.relativeSize.y * m_kAssistSkillDesc.transform.localScale.y;
            offsetVector6 = new Vector3(0, fOffset6, 0);
            m_kSprAssistBg.transform.localScale = new Vector3(m_kSprAssistBg.transform.localScale.x,
                fOffset6 - 40, -0.5f);
            m_kRecommendCard.transform.localPosition -= offsetVector6;
            m_kWarriorDesc.transform.localPosition -= offsetVector6;
        }

        float fOffset7 = 0;
        Vector3 offsetVector7 = Vector3.zero;
        if (m_kRecommendCard.activeSelf == true)
        {
            fOffset7 = 220;
            // The recommend section moves the description down 200 units and uses a fixed
            // background height of 185.
            offsetVector7 = new Vector3(0, fOffset7 - 20, 0);
            m_kSprRecommendBg.transform.localScale = new Vector3(m_kSprRecommendBg.transform.localScale.x,
                fOffset7 - 35, -0.5f);
            m_kWarriorDesc.transform.localPosition -= offsetVector7;
        }

        float fOffset8 = 0;
        if (m_kWarriorDesc.activeSelf == true)
        {
            // The description is the last section, so its height only sizes its own background.
            fOffset8 = 60 + m_kLabelWarriorDesc.relativeSize.y * m_kLabelWarriorDesc.transform.localScale.y;
            m_kSprWarriorBg.transform.localScale = new Vector3(m_kSprWarriorBg.transform.localScale.x,
                fOffset8, -0.5f);
        }

        // Sets the spring target's y to 0 and enables it, so the scroll view moves back to the top
        // after each fill.
        if (null != m_kSpring)
        {
            m_kSpring.target.y = 0;
            m_kSpring.enabled = true;
        }
        #endregion
    }

    /// <summary>
    /// Switches between the normal and full attribute views. Whichever one was active gets hidden.
    /// </summary>
    void OnShowAttr(GameObject kGo)
    {
        if (m_kObjNomarlAttr.activeSelf)
        {
            m_kObjNomarlAttr.SetActive(false);
            m_kObjAllAttr.SetActive(true);
        }
        else
        {
            m_kObjNomarlAttr.SetActive(true);
            m_kObjAllAttr.SetActive(false);
        }
    }

    void OnShowChangeAttrType(GameObject kGo)
    {
        // Pages forward and wraps to page 0 after the last page. Example: 6 entries give 2 pages,
        // so the page runs 0, 1, 0. An empty list gives 0 pages and stays on page 0.
        m_nCurPage ++;

        int nMaxPage = 0;
        if (m_kListAttrInfo.Count % Max_AttrEachPage > 0)
            nMaxPage = m_kListAttrInfo.Count / Max_AttrEachPage + 1;
        else
            nMaxPage = m_kListAttrInfo.Count / Max_AttrEachPage;

        if (m_nCurPage >= nMaxPage)
            m_nCurPage = 0;

        RefresAttrDetail();
    }

    /// <summary>
    /// Builds one line per ability as the label, the total in gold, then base plus extra in
    /// parentheses with the extra in green, using NGUI color tags. Example: 65, 50, 15 gives Wuli
    /// label [FFCC33]65[-] (50 [73ff72] + 15[-]).
    /// </summary>
    private CardAttrDetailInfo FormatAttrInfo(int nTotalWuli, int nBaseWuli, int nExWuli, int nTotalZhili, int nBaseZhili, int nExZhili, int nTotalBingli, int nBaseBingli, int nExBingli)
    {
        CardAttrDetailInfo kCardAttrDetailInfo = new CardAttrDetailInfo();

        string strWuli = ConstString.BuduiUI_WuliColon + " [FFCC33]" + nTotalWuli + "[-] (" + nBaseWuli + " [73ff72] + " + nExWuli + "[-])";
        string strZhili = ConstString.BuduiUI_ZhiliColon + " [FFCC33]" + nTotalZhili + "[-] (" + nBaseZhili + " [73ff72] + " + nExZhili + "[-])";
        string strBingli = ConstString.BuduiUI_BingliColon + " [FFCC33]" + nTotalBingli + "[-] (" + nBaseBingli + " [73ff72] + " + nExBingli + "[-])";

        kCardAttrDetailInfo.strWuli = strWuli;
        kCardAttrDetailInfo.strZhili = strZhili;
        kCardAttrDetailInfo.strBingli = strBingli;

        return kCardAttrDetailInfo;
    }
}
