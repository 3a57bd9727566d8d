/*
 * Runs the card operation screen. It shows one large card, a left tab bar of operation panels and
 * arrow buttons that step through a card list. SetData stores the list, makes its first entry the
 * current card and calls RefreshUI. RefreshUI refreshes the card, picks a button set from the
 * card's quality and reopens the last accepted tab. Each sub-panel is created on first use and
 * reused afterwards, and all of them are hidden before the chosen one is shown. Update polls dirty
 * flags to redraw the card when upgrades, advances, stone or training change it, and to move or
 * scale it when the card system's show state changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardOperation : MonoBehaviour
{
    private List<int> m_kCardList = new List<int>();
    /// <summary>
    /// Guid of the card being shown; it always comes from m_kCardList, and OnChangeCard finds its
    /// position there by value.
    /// </summary>
    private int m_nGuid		= SYSCardSystem.INVALID_GUID;
    public GameObject m_kBtnLeft;
    public GameObject m_kBtnRight;
    private UICardDetail m_kPanelDetail;
    private UICardUpgrade m_kPanelUpgrade;
    private UICardAdvance m_kPanelAdvance;
    private UICardStone m_kPanelStone;
    private UICardWarriorsOpreation m_kPanelTraining;
    private UICardJueXing m_kPanelJueXing;
    private UIScript m_kPanelRebelFate;

    public GameObject m_kAnchor;
    public GameObject m_kObjBg;
    private UIPlayerCard m_kBigCard;
    private Card m_kCard;
    private UITitle kTitle;
    private bool m_bOpened = false;

    private UIAnchorLeft m_kAnchorLeftTab;

    //卡牌界面左右两块面板
    public GameObject m_kObjLeft;
    public GameObject m_kObjMiddle;
    public GameObject m_kObjCardRoot;
    public GameObject m_kObjCard;
	public UISprite m_kObjCardBg;
    /// <summary>
    /// Each button set lists tabs in display order, so a tab index is an index into the active
    /// array. Detail is first in all four sets, which lets SwitchPanel and
    /// GetPreSelectedArrBtnIndex fall back to index 0.
    /// </summary>
    private EButtonType[] m_kArrNomorl = new EButtonType[]
                                         {
																	EButtonType.EBT_Detail,
                                                                    EButtonType.EBT_Upgrade,
                                                                    EButtonType.EBT_Advance,
                                                                    EButtonType.EBT_Stone
                                                                                    };
    private EButtonType[] m_kArrGoldBtn = new EButtonType[]
                                                   {
                                                                    EButtonType.EBT_Detail,
                                                                    EButtonType.EBT_Upgrade,
                                                                    EButtonType.EBT_Advance,
                                                                    EButtonType.EBT_Stone,
                                                                    EButtonType.EBT_AdvStar
                                                                                    };
	private EButtonType[] m_kArrDiamondBtn =new EButtonType[]
	                                                       {
		                                                                    EButtonType.EBT_Detail,
		                                                                    EButtonType.EBT_Upgrade,
		                                                                    EButtonType.EBT_JueXing,
		                                                                    EButtonType.EBT_Stone,
		                                                                    EButtonType.EBT_Warrior
	                                                                            };
    private EButtonType[] m_kArrDiSanXiBtn = new EButtonType[]
                                                           {
                                                                            EButtonType.EBT_Detail,
                                                                            EButtonType.EBT_Upgrade,
                                                                            EButtonType.EBT_JueXing,
                                                                            EButtonType.EBT_Stone,
                                                                            EButtonType.EBT_Warrior,
                                                                            EButtonType.EBT_RebelFate
				                                                               };
    /// <summary>
    /// Points at one of the four sets above and is chosen by _RefreshBtnState. InitBtnTypeItems,
    /// OnChangeType and GetPreSelectedArrBtnIndex read it, so _RefreshBtnState must run first; in
    /// practice this means SetData is called before Start.
    /// </summary>
    private EButtonType[] m_kArrBtn;
    /// <summary>
    /// These initialisers take a snapshot of the player data flags when the object is built, so
    /// Update only refreshes the card on changes made after that.
    /// </summary>
    private int m_nUpgSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_UpgradeSuccess);
    private int m_nAdvSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_AdvanceSuccess);
    private int m_nStoneSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_StoneUpgradeSuccess);
    private int m_nTrainingFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingCardUpdate);
    /// <summary>
    /// Starts at 0, so the first Update applies the card layout unless the card system's flag is
    /// also 0.
    /// </summary>
    private int m_nShowCardDirtyFlag;

    /// <summary>
    /// Keyed by tab index. The rebel fate tab is only added when its limit is opened, so the
    /// dictionary can have fewer entries than m_kArrBtn.
    /// </summary>
    private Dictionary<int, TabData> m_kListTitleData = new Dictionary<int, TabData>();

	/// <summary>
	/// Creates the left tab anchor and the title only if they do not exist yet, because
	/// InitBtnTypeItems can also create the anchor.
	/// </summary>
	void Start ()
    {

        if (m_kAnchorLeftTab == null)
        {
            m_kAnchorLeftTab = UIManager.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }
        if (kTitle == null)
        {
            kTitle = UIManager.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        }
        m_kAnchorLeftTab.SetTitleName("_Word/icon_DiSanXi05_Tex",false);
        InitBtnTypeItems();	
        // Both arrows share one handler, and OnChangeCard tells them apart by comparing the sender
        // with m_kBtnLeft.
        UIEventListener.Get(m_kBtnLeft).onClick = OnChangeCard;
		UIEventListener.Get(m_kBtnRight).onClick = OnChangeCard;
			
		// Base asset updates redraw the card; OnDestroy removes this listener so it does not
		// outlive the screen.
		MessageHelper.AddListener(MessageName.MN_BaseAsset_Update, RefreshCard);		
			
		// Sets the card system to show the card with show type 1, which Update's layout branch
		// reads back through the show-card dirty flag.
		SYSCardSystem.Instance().SetIsShowCard(true, 1);
    }
    
	void OnDestroy()
	{
		MessageHelper.RemoveListener(MessageName.MN_BaseAsset_Update, RefreshCard);
	}
	
	/// <summary>
	/// When the screen is re-enabled after SetData has run, the tab bar reselects the last accepted
	/// tab. Adv star maps to tab 0 because that choice opens a separate full-screen UI rather than
	/// a panel.
	/// </summary>
	private void OnEnable()
	{
		if(m_bOpened)
		{
			m_kAnchorLeftTab.ShowBtnTypeFormIndex(m_preSelectButtonType == EButtonType.EBT_AdvStar ? 0 : GetPreSelectedArrBtnIndex());
		}
	}

	/// <summary>
	/// Adv star is swapped for Detail so that refreshing this screen does not reopen the
	/// full-screen adv star UI.
	/// </summary>
	EButtonType GetPreSelectedButtonType()
	{
		return m_preSelectButtonType==EButtonType.EBT_AdvStar ? EButtonType.EBT_Detail:m_preSelectButtonType;
	}

	/// <summary>
	/// Searches the active set for the last accepted type. It returns 0 (Detail) when the type is
	/// not in the set, for example Advance after moving to a quality 5 card whose set has no
	/// Advance tab.
	/// </summary>
	int GetPreSelectedArrBtnIndex()
	{
		for(int i=0;i<m_kArrBtn.Length;i++)
		{
			if(m_kArrBtn[i]==m_preSelectButtonType)
				return i;
		}

		return 0;
	}

	/// <summary>
	/// 切换卡牌
	/// </summary>
	/// <param name="kGo">Left/Right</param>
	private void OnChangeCard(GameObject kGo)
	{
	    // The rebel fate panel is destroyed on every card change. Unity's null check then sees the
	    // destroyed object as null, so RefreshPanel builds a new one.
	    if (m_kPanelRebelFate != null)
		{
            m_kPanelRebelFate.gameObject.SetActive(false);
            DestroyImmediate(m_kPanelRebelFate.gameObject);
		}

	    if (m_kPanelUpgrade != null)
	    {
	        var script = m_kPanelUpgrade.GetComponent<UICardUpgrade>();
				
	        if (script == null)
	        {
	            return;
	        }
			
	        // Switching cards is blocked while the upgrade panel's effect is playing.
	        if (script.IsFxActive())
	        {
	            return;
	        }
	    }
			
	    int change = 0;
	    if (kGo == m_kBtnLeft)
	    {
	        change = -1;
	    }
	    else
	    {
	        change = 1;
	    }
			
	    // Moves one step through the list and wraps at both ends. With three cards, going left
	    // from index 0 gives -1 and wraps to index 2, while going right from index 2 gives 3 and
	    // wraps to index 0. If m_nGuid is not in the list, nothing changes.
	    for (int i = 0; i < m_kCardList.Count; i++)
	    {
	        if (m_nGuid == m_kCardList[i])
	        {
	            if ((i + change >= 0) && (i + change < m_kCardList.Count))
	            {
	                m_nGuid = m_kCardList[i + change];
	            }
	            else if (i + change < 0)
	            {
	                m_nGuid = m_kCardList[m_kCardList.Count - 1];
	            }
	            else if (i + change >= m_kCardList.Count)
	            {
	                m_nGuid = m_kCardList[0];
	            }
				
	            break;
	        }
	    }
			
	    // The order matters: RefreshCard updates m_kCard, _RefreshBtnState reads m_kCard to pick
	    // the button set, and the panel switch and tab rebuild both read that set.
	    RefreshCard();
	    //刷新 btn type
	    _RefreshBtnState();
//		选中上一个界面
	    SwitchPanel(GetPreSelectedButtonType());
        // After a card change the title shows blood instead of the Junling currency that Start
        // set.
        kTitle.GetComponent<UITitle>().SetTitleType(ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul);
        // The tabs are rebuilt because the new card may use a different button set, and the
        // previous tab stays selected when it still exists.
        InitBtnTypeItems(GetPreSelectedArrBtnIndex());
	}
	
	/// <summary>
	/// A null list is ignored. Otherwise the list must have at least one entry, because its first
	/// entry becomes the current card. The caller's list object is kept, not copied.
	/// </summary>
	public void SetData(List<int> kList)
	{
		if (kList == null)
		{
			return;
		}
		 
		m_kCardList = kList;
		m_nGuid = kList[0];
        
		// The arrows are shown only when there is more than one card to cycle through.
		m_kBtnLeft.SetActive(kList.Count > 1);
		m_kBtnRight.SetActive(kList.Count > 1);
		
        m_kCard = SYSCardSystem.Instance().FindOneCard(m_nGuid);

		// Marks the screen as filled, so OnEnable can restore the tab selection later.
		m_bOpened = true;
		RefreshUI();
	}

	/// <summary>
	/// Closes this full-screen UI through UIManager.
	/// </summary>
	private void OnTitleReturn()
	{
		UIManager.Instance().CloseUI(FULLSCREENUI.UI_Card_Operation);
	}

	/// <summary>
	/// Follows the same order as OnChangeCard: first the card, then the button set, then the panel.
	/// </summary>
	private void RefreshUI()
	{
		RefreshCard();
		//刷新 btn type
		_RefreshBtnState();
		SwitchPanel(GetPreSelectedButtonType());
	}

	/// <summary>
	/// Maps each entry of the active button set to its tab text, keyed by index, and hands the
	/// result to the left anchor with OnChangeType as the click callback and eDefualtIndex as the
	/// selected tab.
	/// </summary>
	private void InitBtnTypeItems(int eDefualtIndex = 0)
	{
		m_kListTitleData.Clear();

		for (int i = 0; i < m_kArrBtn.Length; ++i)
		{
			switch(m_kArrBtn[i])
			{
				case EButtonType.EBT_Detail:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title01);
					break;
				case EButtonType.EBT_Upgrade:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title02);
					break;
				case EButtonType.EBT_Advance:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title03);
					break;
				case EButtonType.EBT_Stone:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title04);
					break;
				case EButtonType.EBT_AdvStar:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title06);
					break;
				case EButtonType.EBT_Warrior:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title05);
					break;
				case EButtonType.EBT_JueXing:
					m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_CardOpreation_Title07);
					break;
				case EButtonType.EBT_RebelFate:
				    // The rebel fate tab is only added when its limit index is opened; otherwise
				    // that index has no entry.
				    if (SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_RebelFate))
				        m_kListTitleData[i] = UIManager.Instance().GetTabData(ConstString.UI_Rebel_Fate_01);
					break;
			}
		}	
		if (m_kAnchorLeftTab == null)
		{
			m_kAnchorLeftTab = UIManager.Instance().AddAnchorLeftToPanel(m_kAnchor);
		}
		// Keeps the anchor's x and y and sets its local z to -50.
		m_kAnchorLeftTab.gameObject.transform.localPosition = new Vector3(m_kAnchorLeftTab.gameObject.transform.localPosition.x,m_kAnchorLeftTab.gameObject.transform.localPosition.y,-50);
		m_kAnchorLeftTab.SetLeftTabData(m_kListTitleData, OnChangeType,eDefualtIndex);
    }

    /// <summary>
    /// Turns the clicked tab index back into a button type through the active set.
    /// </summary>
    private void OnChangeType(int nIndex)
    {
        SwitchPanel(m_kArrBtn[nIndex]);
    }

	/// <summary>
	/// Last button type accepted by CheckBtn. A rejected choice leaves it unchanged.
	/// </summary>
	private EButtonType m_preSelectButtonType;
    /// <summary>
    /// When the requested tab is not allowed, the tab bar is moved back to index 0 and the Detail
    /// panel is shown, which works because Detail is first in every set.
    /// </summary>
    void SwitchPanel(EButtonType btn)
    {
        if (CheckBtn(btn))
        {
            RefreshPanel(btn);
        }
        else
        {
            //切换到详细
            m_kAnchorLeftTab.ShowBtnTypeFormIndex(0);
            RefreshPanel(EButtonType.EBT_Detail);
        }
    }

	/// <summary>
	/// Detail always passes. Every other type needs its system opened. On failure, the system's
	/// opening description is posted as a notice and false is returned before the choice is
	/// recorded.
	/// </summary>
	bool CheckBtn(EButtonType btn)
	{
		switch (btn)
		{
		case EButtonType.EBT_Detail:
			break;
		case EButtonType.EBT_Upgrade:
			if(!SYSInfoSystem.Instance().IsOpened((int)ESystemId.S_CardUpgrade))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.S_CardUpgrade));
				return false;
			}
			break;
		case EButtonType.EBT_Advance:
			if(!SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardAdvance))
			{				
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.CardAdvance));
				return false;
			}
			break;
		case EButtonType.EBT_Stone:
			// Stone also needs the current card to be at least STONE_LEVEL_LIMIT in level, or to
			// be quality 5 whatever its level. It reads m_kCard, so RefreshCard must have set it.
			bool bIsCanStoneUpgrade = SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardStone) &&
					(m_kCard.GetLevel() >= SYSCardSystem.STONE_LEVEL_LIMIT || m_kCard.Quality() == 5);
			if(!bIsCanStoneUpgrade)
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.CardStone));
				return false;
			}
			break;
		case EButtonType.EBT_Warrior:
			if(!SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardTraining))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.CardTraining));
				return false;
			}
			break;
		case EButtonType.EBT_JueXing:
			if(!SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardJue))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.CardJue));
				return false;
			}
			break;
		case EButtonType.EBT_AdvStar:
			if(!SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardXing))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.CardXing));
				return false;
			}
			break;
		case EButtonType.EBT_RebelFate:
			if (!SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardRebel))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ESystemId.CardRebel));
				return false;
			}
			break;
		}

		// Only accepted choices reach this line, so this is the tab that OnEnable, RefreshUI and
		// OnChangeCard restore.
		m_preSelectButtonType = btn;

		return true;
	}

	// Update is called once per frame
	void Update ()
	{        
        // Each of the four player data flags is compared with its stored copy. Any change stores
        // the new value and redraws the card.
        int nSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_UpgradeSuccess);
        if (m_nUpgSuccessFlag != nSuccessFlag)
        {
            m_nUpgSuccessFlag = nSuccessFlag;
            RefreshCard();
        }

        nSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_AdvanceSuccess);
        if (m_nAdvSuccessFlag != nSuccessFlag)
        {
            m_nAdvSuccessFlag = nSuccessFlag;
            RefreshCard();
        }

        nSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_StoneUpgradeSuccess);
        if (m_nStoneSuccessFlag != nSuccessFlag)
        {
            m_nStoneSuccessFlag = nSuccessFlag;
            RefreshCard();
        }

        nSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingCardUpdate);
        if (m_nTrainingFlag != nSuccessFlag)
        {
            m_nTrainingFlag = nSuccessFlag;
            RefreshCard();
        }

        // Layout is reapplied only when the card system's show-card flag changes. When showing is
        // off, the card root is hidden.
        if (m_nShowCardDirtyFlag != SYSCardSystem.Instance().m_nShowCardDirtyFlag)
        {
            m_nShowCardDirtyFlag = SYSCardSystem.Instance().m_nShowCardDirtyFlag;
            if (SYSCardSystem.Instance().m_bIsShowCard)
            {
                // Show type 1 hides the card background, sets the card scale to 1 and moves the
                // root to x = -650, keeping y and z.
                if (SYSCardSystem.Instance().m_nShowType == 1)
                {
                    m_kObjCardBg.gameObject.SetActive(false);
                    m_kObjCard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    m_kObjCardRoot.transform.localPosition = new Vector3(-650, m_kObjCardRoot.transform.localPosition.y, m_kObjCardRoot.transform.localPosition.z);
                }
                else if (SYSCardSystem.Instance().m_nShowType == 2)
                {
					// Show type 2 shows the background, scales the card to 0.8 and sets x to the
					// common offset minus 568.42105. Any other show type only activates the root.
					m_kObjCardBg.gameObject.SetActive(true);
                    m_kObjCard.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
                    float offset = SYSInfoSystem.Instance().GetCommOffset(false, false) - 568.42105f;
                    m_kObjCardRoot.transform.localPosition = new Vector3(offset, m_kObjCardRoot.transform.localPosition.y, m_kObjCardRoot.transform.localPosition.z);
                }

                m_kObjCardRoot.SetActive(true);
            }
            else
            {
                m_kObjCardRoot.SetActive(false);
            }
        }

	}
	
	/// <summary>
	/// Quality 5 cards get the DiSanXi set, which adds rebel fate, when their sub-quality is 3 or
	/// their CSV id is in the rebel fate table; otherwise they get the diamond set. Other qualities
	/// get the gold set, which adds adv star, when their CSV id is in the adv-star list for that
	/// quality and the CardXing system is opened; otherwise they get the normal set.
	/// </summary>
	private EButtonType[] _RefreshBtnState()
	{
		int nQuality = m_kCard.Quality();
		int subQ = m_kCard.SubQuality();
		switch(nQuality)
		{
			case 5:
				if (subQ == 3)
			    {
                    m_kArrBtn = m_kArrDiSanXiBtn;
			    }
                else if (SYSCardSystem.Instance().IsInCSVRebelFate(m_kCard.GetCsvId()))
                {
                    m_kArrBtn = m_kArrDiSanXiBtn;
                }
				else
				{
					m_kArrBtn = m_kArrDiamondBtn;					
				}
				break;
			default:
				List<int> kCanAdvStarList = SYSCardSystem.Instance().GetCanAdvStarCardListByQuality((ECardQuality)m_kCard.Quality());
				if(kCanAdvStarList.Contains(m_kCard.GetCsvId()) && SYSInfoSystem.Instance().IsOpened((int)ESystemId.CardXing))
				{
					m_kArrBtn = m_kArrGoldBtn;
				}
				else
				{
					m_kArrBtn = m_kArrNomorl;
				}
			break;
		}

		return m_kArrBtn;
	}
    
	/// <summary>
	/// The big card view is created once, parented under m_kObjCard and kept hidden until it has a
	/// guid. Later calls only rebind it to the current guid.
	/// </summary>
	public void RefreshCard()
	{
		if (m_kBigCard == null)
		{
			m_kBigCard = UICardFactory.GetUIPlayerCard();
			m_kBigCard.transform.parent = m_kObjCard.transform;
			m_kBigCard.gameObject.transform.localPosition = new Vector3(412, -25, -12.1f);
			m_kBigCard.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_kBigCard.gameObject.SetActive(false);
		}
		m_kBigCard.SetCardGuid(m_nGuid, null, EBigCardDisplayType.DT_Big);
		m_kBigCard.gameObject.SetActive(true);	
		
		// m_kCard is refreshed last, so CheckBtn and _RefreshBtnState see the card that is now
		// being shown.
		m_kCard = SYSCardSystem.Instance().FindOneCard(m_nGuid);
	}

    /// <summary>
    /// Hides every panel that exists, then creates the requested one on first use under
    /// m_kObjMiddle and passes it the current guid.
    /// </summary>
    private void RefreshPanel(EButtonType eType)
    {
        //暂时隐藏掉
        if (m_kPanelDetail != null)
        {
            m_kPanelDetail.gameObject.SetActive(false);
        }

        if (m_kPanelUpgrade != null)
        {
            m_kPanelUpgrade.gameObject.SetActive(false);
        }
        
        if (m_kPanelAdvance != null)
        {
            m_kPanelAdvance.gameObject.SetActive(false);
        }

        if (m_kPanelStone != null)
        {
            m_kPanelStone.gameObject.SetActive(false);
        }
        if (m_kPanelTraining != null)
        {
            m_kPanelTraining.gameObject.SetActive(false);
        }
        if (m_kPanelJueXing != null)
        {
            m_kPanelJueXing.gameObject.SetActive(false);
        }
        if (m_kPanelRebelFate != null)
        {
            m_kPanelRebelFate.gameObject.SetActive(false);
        }
        switch (eType)
        {
            case EButtonType.EBT_Detail:
                if (m_kPanelDetail == null)
                {
                    m_kPanelDetail = UIManager.Instance().ShowCardDetail();
                    m_kPanelDetail.transform.parent = m_kObjMiddle.transform;
                    m_kPanelDetail.transform.localPosition = new Vector3(-65, 50f, -1);
                }
    
                m_kPanelDetail.SetCardData(SYSCardSystem.Instance().FindOneCard(m_nGuid), m_nGuid);
                m_kObjBg.SetActive(true);
                break;
            case EButtonType.EBT_Upgrade:
                if (m_kPanelUpgrade == null)
                {
                    m_kPanelUpgrade = UIManager.Instance().ShowCardUpgrade();
                    m_kPanelUpgrade.transform.parent = m_kObjMiddle.transform;
					m_kPanelUpgrade.transform.localPosition = new Vector3(-115, 0f, -1);
                }
                m_kPanelUpgrade.SetCardData(m_nGuid);
                m_kObjBg.SetActive(true);
                break;
            case EButtonType.EBT_Advance:
                if (m_kPanelAdvance == null)
                {
                    m_kPanelAdvance = UIManager.Instance().ShowCardAdvance();
                    m_kPanelAdvance.transform.parent = m_kObjMiddle.transform;
					m_kPanelAdvance.transform.localPosition = new Vector3(-290, 0f, -1);
                }
                m_kPanelAdvance.SetCardData(m_nGuid);
                m_kObjBg.SetActive(true);
                break;
            case EButtonType.EBT_Stone:
                if (m_kPanelStone == null)
                {
                    m_kPanelStone = UIManager.Instance().ShowCardStone();
                    m_kPanelStone.transform.parent = m_kObjMiddle.transform;
					m_kPanelStone.transform.localPosition = new Vector3(-265, 60, -2);
                }
                m_kPanelStone.SetCardData(m_nGuid);
                m_kObjBg.SetActive(true);
                break;
            case EButtonType.EBT_Warrior:
                if (m_kPanelTraining == null)
                {
					m_kPanelTraining = UIManager.Instance().ShowCardTraining();
					m_kPanelTraining.transform.parent = m_kObjMiddle.transform;
					m_kPanelTraining.transform.localPosition = new Vector3(-293, 0, -1);
                }
                m_kPanelTraining.SetData(m_nGuid);
                // The shared background is hidden for the training and rebel fate panels and shown
                // for the others.
                m_kObjBg.SetActive(false);
                break;
            case EButtonType.EBT_JueXing:
                if (m_kPanelJueXing == null)
                {
                    m_kPanelJueXing = UIManager.Instance().ShowCardJueXing();
                    m_kPanelJueXing.transform.parent = m_kObjMiddle.transform;
					m_kPanelJueXing.transform.localPosition = new Vector3(-292, 0f, -1);
                }
                m_kPanelJueXing.SetData(m_nGuid);
                m_kObjBg.SetActive(true);
                break;
            // Adv star builds no panel here; it opens the full-screen adv star UI with the advance
            // cards derived from the current card's CSV id.
            case EButtonType.EBT_AdvStar:
				List<int> kCardList = new List<int>();
				List<int> kAdvanceCard = SYSCardSystem.Instance().GetAdvanceCardByParentId(m_kCard.GetCsvId());

				for(int i=0; i < kAdvanceCard.Count; ++i)
				{
					kCardList.Add(kAdvanceCard[i]);
				}

			    UIManager.Instance().ShowUI(FULLSCREENUI.UI_AdvStar).GetComponent<UIBuduiShengxing>().SetParam(kAdvanceCard);
                break;
            case EButtonType.EBT_RebelFate:
                if (m_kPanelRebelFate == null)
                {
                    m_kPanelRebelFate = UIManager.Instance().ShowRebelFate();
                    // Rebel fate is parented under m_kAnchor rather than m_kObjMiddle. It is the
                    // only panel this method explicitly re-activates.
                    m_kPanelRebelFate.transform.parent = m_kAnchor.transform;
                    m_kPanelRebelFate.transform.localPosition = new Vector3(-292, 0f, -1);
                }

                m_kPanelRebelFate.gameObject.SetActive(true);
                m_kPanelRebelFate.SetParamData(m_nGuid);
                m_kObjBg.SetActive(false);
                break;
        }
    }
}
