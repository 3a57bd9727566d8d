/*
 * Runs the full-screen tech window, which has two left-hand tabs: soldier tech and battle array.
 * Awake sets up the title bar, the bottom help anchor and the left tabs, and the tabs call
 * OnChangeType to switch panels. Start sets both dirty flags to -1, and Update then compares them
 * with PlayerData counters to redraw the open upgrade popup and the tech-power labels. Other
 * components call OnEnterTechUpgrade or OnEnterSoldierUpgrade to open a popup. The popup's confirm
 * handler checks the cost, then passes the request to TechSystem. Button listeners are attached
 * only after guide 1 is finished.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UITechNew : MonoBehaviour
{
	/// <summary>
	/// NGUI colour tag that is put in front of "next level" figures so they show in a different
	/// colour from the current totals.
	/// </summary>
	private const string fontColor = "[03A51b]";

	/// <summary>
	/// Last PlayerData dirty counter seen for tech data. Update redraws the open popups when the
	/// counter changes.
	/// </summary>
	private int m_nTechDirtyFlag;

	/// <summary>
	/// Last dirty counter seen for base assets. When it changes, the tech-power labels are redrawn.
	/// </summary>
	private int m_nAssetsDirtyFlag;

	/// <summary>
	/// Soldier type whose popup is open. The two OnEnter methods set it, and the refresh and
	/// confirm handlers read it.
	/// </summary>
	private EMiliType m_eCurMiliType;

	/// <summary>
	/// Index of the tech item in the tech popup, set together with m_eCurMiliType by
	/// OnEnterTechUpgrade.
	/// </summary>
	private int m_nCurLevelUpTechIndex;

	private static float TexScale = 0.8f;

	/// <summary>
	/// Three stat lines that refTechUI fills in order, skipping any stat whose current and next
	/// bonus are both zero. Unused slots are left empty.
	/// </summary>
	public UILabel[] m_arrValueLabel = new UILabel[3];

	public GameObject m_kOverviewPanel;

	public GameObject m_kDetailPanel;

	public GameObject m_kAddTechPower;

	public GameObject m_kCleanTechPowerMoney;

	public GameObject m_kCleanTechPowerCardSoul;

	/// <summary>
	/// Every label here shows the same tech-power value, written by refStar.
	/// </summary>
	public UILabel[] m_kCurStar;

	public GameObject m_techPanel;

	public UISprite m_techImage;

	public UILabel m_techName;

	public UILabel m_upgDesc;

	public UILabel m_techDesc;

	public GameObject m_techConfirm;

	public UILabel m_kNeedStar;

	public UISprite m_kHammerSpr;

	public UILabel m_techNeedStar;

	public GameObject m_techCancel;

	public UILabel m_levelUp;

	public GameObject m_soldierPanel;

	public GameObject m_soldierConfirm;

	public GameObject m_soldierCancel;

	public UILabel m_nextSoldierName;

	public UILabel m_upgradeDesc;

	public UILabel m_soldierNeedStar;

	public UILabel m_strNextSldDesc;

	/// <summary>
	/// Indexed by soldier type cast to int. refSoldierUI shows only the entry for the current type.
	/// </summary>
	public UITexture[] m_nextSoldierImg = new UITexture[SoldierTechDef.SOLDIER_COUNT];

	/// <summary>
	/// Slots 0, 1 and 2 hold the force, intelligence and strength lines of the soldier popup.
	/// </summary>
	public UILabel[] m_soldierBonus = new UILabel[SoldierTechDef.SOLDIER_COUNT];

	public GameObject m_kDragPanel;

	public GameObject m_kAnchor;

	public GameObject m_kWindowRoot;

	public UIGrid m_kGrid;

	public GameObject m_kOverviewItem;

	/// <summary>
	/// One icon per soldier type. LateUpdate lights the icon whose snap position is nearest the
	/// drag panel.
	/// </summary>
	public UITexture[] m_kBottomIcon = new UITexture[SoldierTechDef.SOLDIER_COUNT];

	public SpringPanel m_kSpring;

	/// <summary>
	/// Left tab data keyed by tab index. Keys 0 and 1 match the MainPanelType values.
	/// </summary>
	private Dictionary<int, TabData> m_kListTitleData = new Dictionary<int, TabData>();

	/// <summary>
	/// Overview cards, one per soldier type, created the first time the tech tab opens.
	/// </summary>
	private List<UITechOverviewItem> m_kListTechOverviewItem = new List<UITechOverviewItem>();

	private UITitle m_kTitle;

	private UIAnchorLeft m_kAnchorPanelLeft;

	private UIAnchorButtom m_kAnchorPanelBottom;

	private float m_fOffset;

	public GameObject m_kRootPanel;

	private MainPanelType m_kMainPanelType;

	public GameObject m_kTech;

	public GameObject m_kBattleArray;

	/// <summary>
	/// Snap positions of the drag panel, one per soldier type, in the same order as m_kBottomIcon.
	/// LateUpdate loops up to SOLDIER_COUNT over this table.
	/// </summary>
	private static Vector3[] kDragPanelPos = new Vector3[]
	{
		new Vector3(930f, 0f, 0f),
		new Vector3(0f, 0f, 0f),
		new Vector3(-930f, 0f, 0f)
	};

	private void Awake()
	{
		// Integer maths on the width the screen would have at a height of 640, with a floor of
		// 960. For 1136x640 this gives -(1136/2)+485 = -83; for 960x640 it gives 5. The DPI offset
		// is then added.
		m_fOffset = -(Math.Max(Screen.width * 640 / Screen.height, 960) / 2) + 485 + SYSInfoSystem.Instance().GetSpecialDPIOffset();
		UIPanel uIPanel = m_kSpring.gameObject.GetComponent<UIPanel>();
		if (uIPanel != null)
		{
			// Moves the clip rectangle 30 units left and widens it by twice the offset size, so
			// cards pushed sideways by the offset stay visible.
			uIPanel.clipRange = new Vector4(uIPanel.clipRange.x - 30f, uIPanel.clipRange.y, uIPanel.clipRange.z + Math.Abs(m_fOffset) * 2f, uIPanel.clipRange.w);
		}
		m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
		// Switches the third resource slot to tech power, the same setup RefreshUI uses for the
		// tech tab.
		m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_CardSoul, ERewardType.RT_TechPower, 0, false, true, 0, 0, 0);
		if (m_kAnchorPanelBottom == null)
		{
			m_kAnchorPanelBottom = Singleton<UIManager>.Instance().AddAnchorButtomToPanel(m_kRootPanel, UIHelp.HelpItem.HI_Tech);
		}
		InitLeftPanel();
	}

	private void InitLeftPanel()
	{
		if (m_kAnchorPanelLeft == null)
		{
			m_kAnchorPanelLeft = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kRootPanel);
		}
		m_kAnchorPanelLeft.SetTitleName("_Word/icon_Title_Technology_Tex", false);
		m_kListTitleData.Clear();
		// The tab keys must stay 0 and 1, because OnChangeType casts the selected index straight
		// to MainPanelType.
		m_kListTitleData[0] = Singleton<UIManager>.Instance().GetTabData(ConstString.AssetAddTitle4, false, true, -1, null);
		m_kListTitleData[1] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_BattleArray_Text01, false, true, -1, null);
		int defaultSelect = 0;
		m_kAnchorPanelLeft.SetLeftTabData(m_kListTitleData, OnChangeType, defaultSelect);
	}

	private void Start()
	{
		m_nTechDirtyFlag = -1;
		m_nAssetsDirtyFlag = -1;
		m_kTech.SetActive(true);
		m_kBattleArray.SetActive(false);
		// While guide 1 is unfinished, the guide is shown and no button listeners are attached.
		// OnGuideFinish unsubscribes itself and then calls UIListen.
		if (PlayerData.Instance().IsGuideFinish(1))
		{
			UIListen();
		}
		else
		{
			Game.Instance().GetGuide().Show(1, base.gameObject);
			Game.Instance().GetGuide().m_kFinishGuide += OnGuideFinish;
		}
	}

	public void OnChangeType(int nIndex)
	{
		m_kMainPanelType = (MainPanelType)nIndex;
		RefreshUI();
		// m_fOffset already includes the DPI offset, so half of it is added again here. With an
		// offset of -83 and a DPI offset of 0, the spring slides the panel to x = -83.
		m_kSpring.target.x = m_fOffset + SYSInfoSystem.Instance().GetSpecialDPIOffset() / 2f;
		m_kSpring.enabled = true;
	}

	private void RefreshUI()
	{
		switch (m_kMainPanelType)
		{
		case MainPanelType.MPT_Tech:
			m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_CardSoul, ERewardType.RT_TechPower, 0, false, true, 0, 0, 0);
			m_kTech.SetActive(true);
			m_kBattleArray.SetActive(false);
			m_kAnchorPanelBottom.SetContent(ConstString.UI_BattleArray_Text02);
			m_kAnchorPanelBottom.SetData(UIHelp.HelpItem.HI_Tech);
                m_kGrid.transform.localPosition = new Vector3(350f, -45f, -5f);
			m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
			m_kGrid.maxPerLine = 0;
			m_kGrid.cellWidth = 300f;
			m_kGrid.cellHeight = 240f;
			// Cards are created only once. Later visits to this tab reuse them instead of adding
			// duplicates to the grid.
			if (m_kListTechOverviewItem.Count == 0)
			{
				for (int i = 0; i < SoldierTechDef.SOLDIER_COUNT; i++)
				{
					GameObject gameObject = NGUITools.AddChild(m_kGrid.gameObject, m_kOverviewItem.gameObject);
					UITechOverviewItem component = gameObject.GetComponent<UITechOverviewItem>();
					component.SetMilitype((EMiliType)i);
					m_kListTechOverviewItem.Add(component);
					gameObject.SetActive(true);
				}
			}
			break;
		case MainPanelType.MPT_BATTLE_ARRAY:
			m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_CardSoul, ERewardType.RT_Zhangong, 0, false, true, 0, 0, 0);
			// If the battle array is locked, a notice is shown and the left tabs are set back to
			// index 0. The tech panel is never hidden on this path.
			if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_BattleArray, false))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_BattleArray_Text04);
				m_kAnchorPanelLeft.SetLeftTabData(m_kListTitleData, OnChangeType, 0);
				break;
			}
			// Asks for battle-array data before the battle-array panel is shown.
			Singleton<SYSBattleArraySystem>.Instance().SendBattleArrayQuery();
			m_kTech.SetActive(false);
			m_kBattleArray.SetActive(true);
			m_kAnchorPanelBottom.SetContent(ConstString.UI_BattleArray_Text03);
			m_kAnchorPanelBottom.SetData(UIHelp.HelpItem.HI_BattleArray);
			break;
		}
	}

	/// <summary>
	/// Leaves the detail view while it is open; otherwise closes the whole tech window.
	/// </summary>
	private void OnTitleReturn()
	{
		if (!m_kOverviewPanel.activeSelf)
		{
			OnLeaveDetail();
		}
		else
		{
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_TECH);
		}
	}

	/// <summary>
	/// Finds the snap position nearest the drag panel. For a panel at x = -500 the distances are
	/// 1430, 500 and 430, so index 2 wins. That icon is drawn full white and the others dim grey.
	/// </summary>
	private void LateUpdate()
	{
		Vector3 localPosition = m_kDragPanel.transform.localPosition;
		float num = 99999f;
		int num2 = -1;
		for (int i = 0; i < SoldierTechDef.SOLDIER_COUNT; i++)
		{
			if (Vector3.Distance(localPosition, kDragPanelPos[i]) < num)
			{
				num = Vector3.Distance(localPosition, kDragPanelPos[i]);
				num2 = i;
			}
		}
		// Stays -1 only if every distance is 99999 or more. In that case the icon colours are left
		// as they are.
		if (num2 != -1)
		{
			for (int j = 0; j < SoldierTechDef.SOLDIER_COUNT; j++)
			{
				m_kBottomIcon[j].color = ((j != num2) ? new Color(0.3f, 0.3f, 0.3f, 1f) : new Color(1f, 1f, 1f, 1f));
			}
		}
	}

	private void OnGuideFinish()
	{
		Game.Instance().GetGuide().m_kFinishGuide -= OnGuideFinish;
		UIListen();
	}

	private void OnDestroy()
	{
		// Frees the clip that OnEnable loops, once the window is destroyed.
		AudioPlayer.Instance().Release("UI/Tech/BgAudio");
	}

	private void OnEnable()
	{
		// Plays the tech music on the UI channel and stops the scene music. OnDisable reverses
		// both steps.
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_BGM, "UI/Tech/BgAudio", true, 1f, null);
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
	}

	private void OnDisable()
	{
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_UI_BGM);
		AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
	}

	/// <summary>
	/// The clean buttons for money and card soul share one handler. It tells them apart by the
	/// GameObject passed in.
	/// </summary>
	private void UIListen()
	{
		UIEventListener.Get(m_techConfirm).onClick += onTechConfirm;
		UIEventListener.Get(m_techCancel).onClick += onTechCancel;
		UIEventListener.Get(m_soldierConfirm).onClick += onSoldierConfirm;
		UIEventListener.Get(m_soldierCancel).onClick += onSoldierCancel;
		UIEventListener.Get(m_kAddTechPower).onClick += onAddTechPower;
		UIEventListener.Get(m_kCleanTechPowerMoney).onClick += OnCleanTechPower;
		UIEventListener.Get(m_kCleanTechPowerCardSoul).onClick += OnCleanTechPower;
	}

	private void OnCleanTechPower(GameObject kGo)
	{
		// Does nothing when TechSystem reports no tech to clean, so no confirm box appears.
		if (!TechSystem.IsTechEmpty())
		{
			if (kGo == m_kCleanTechPowerMoney)
			{
				Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.AskCleanTechPower, onConfirmCleanMoney, onCancelClean);
			}
			else if (kGo == m_kCleanTechPowerCardSoul)
			{
				Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.AskCleanTechPowerCardSoul, onConfirmCleanCardSoul, onCancelClean);
			}
		}
	}

	private void onConfirmCleanMoney()
	{
		SCDataMyAssets sCDataMyAssets = PlayerData.Instance().GetDataObject(DataTypeIndex.DTI_Base_Assets) as SCDataMyAssets;
		if (sCDataMyAssets != null)
		{
			// Needs at least 100 money before the clean request is sent; otherwise a message is
			// shown.
			if (sCDataMyAssets.money < 100)
			{
				Singleton<UIManager>.Instance().ShowMessageUI(ConstString.MoneyNotEnough);
			}
			else
			{
				TechSystem.CleanTechPowerMoney();
			}
		}
	}

	private void onConfirmCleanCardSoul()
	{
		SCDataMyAssets sCDataMyAssets = PlayerData.Instance().GetDataObject(DataTypeIndex.DTI_Base_Assets) as SCDataMyAssets;
		if (sCDataMyAssets != null)
		{
			// Needs at least 100000 card soul before the clean request is sent.
			if (sCDataMyAssets.cardsoul < 100000)
			{
				Singleton<UIManager>.Instance().ShowMessageUI(ConstString.CardSoulNotEnough);
			}
			else
			{
				TechSystem.CleanTechPowerCardSoul();
			}
		}
	}

	/// <summary>
	/// Cancel callback for the clean confirm box; there is nothing to undo.
	/// </summary>
	private void onCancelClean()
	{
	}

	private void Update()
	{
		if (m_nTechDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech))
		{
			m_nTechDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech);
			// Only popups that are currently open are redrawn. A closed popup is drawn fresh when
			// its OnEnter method opens it.
			if (m_techPanel.activeInHierarchy)
			{
				refTechUI();
			}
			if (m_soldierPanel.activeInHierarchy)
			{
				refSoldierUI();
			}
		}
		if (m_nAssetsDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets))
		{
			m_nAssetsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
			// Tech-power labels are redrawn when base assets change, not when tech data changes.
			refStar();
		}
	}

	private void refStar()
	{
		foreach (UILabel uILabel in m_kCurStar)
		{
			uILabel.text = SYSInfoSystem.Instance().GetTechPower().ToString();
		}
	}

	/// <summary>
	/// Hides both the overview and the window root, then hands the chosen soldier type to the
	/// detail panel. OnLeaveDetail undoes this.
	/// </summary>
	public void OnEnterDetail(EMiliType eMilitype)
	{
		m_kOverviewPanel.SetActive(false);
		m_kWindowRoot.SetActive(false);
		m_kDetailPanel.SetActive(true);
		m_kDetailPanel.GetComponent<UITechDetailPanel>().OnEnter(eMilitype);
	}

	public void OnLeaveDetail()
	{
		m_kDetailPanel.SetActive(false);
		m_kOverviewPanel.SetActive(true);
		m_kWindowRoot.SetActive(true);
	}

	private void OnTitleReturnL()
	{
		OnLeaveDetail();
	}

	public void OnEnterSoldierUpgrade(EMiliType eMilitype)
	{
		// Sets the type before activating and drawing, because refSoldierUI reads m_eCurMiliType.
		m_eCurMiliType = eMilitype;
		m_soldierPanel.SetActive(true);
		refSoldierUI();
	}

	public void OnEnterTechUpgrade(EMiliType eMilitype, int nTechIndex)
	{
		m_eCurMiliType = eMilitype;
		m_nCurLevelUpTechIndex = nTechIndex;
		m_techPanel.SetActive(true);
		refTechUI();
	}

	private void refTechUI()
	{
		// Looks up the tech item for the soldier's overall level and the chosen index. Its image,
		// name and description are shown below.
		int level = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[getSdrIndexByEnum(m_eCurMiliType)].level;
		CSVTech.Item techItem = TechSystem.GetTechItem(m_eCurMiliType, level, m_nCurLevelUpTechIndex);
		m_techImage.spriteName = techItem.strTechImg;
		int num = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eCurMiliType].itemsLevel[m_nCurLevelUpTechIndex];
		m_levelUp.text = "Lv." + num;
		CSVTechLevel.Item nextTechLevelItem = TechSystem.GetNextTechLevelItem(m_eCurMiliType, m_nCurLevelUpTechIndex);
		// Item level 4 or higher counts as maxed: cost widgets and the confirm button are hidden.
		// At level 3 the label reads "Lv.3 -- Lv.4" and the star cost is shown.
		if (PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[getSdrIndexByEnum(m_eCurMiliType)].itemsLevel[m_nCurLevelUpTechIndex] >= 4)
		{
			m_kNeedStar.gameObject.SetActive(false);
			m_kHammerSpr.gameObject.SetActive(false);
			m_techNeedStar.gameObject.SetActive(false);
			m_techName.text = techItem.strTechName;
			m_techConfirm.SetActive(false);
		}
		else
		{
			m_kNeedStar.gameObject.SetActive(true);
			m_kHammerSpr.gameObject.SetActive(true);
			m_techNeedStar.gameObject.SetActive(true);
			m_levelUp.text += " -- Lv." + (num + 1);
			m_techName.text = techItem.strTechName;
			m_techNeedStar.text = nextTechLevelItem.nStar.ToString();
			m_techConfirm.SetActive(true);
		}
		List<CSVTechLevel.Item> playerCurrentTechPath = TechSystem.GetPlayerCurrentTechPath(m_eCurMiliType, m_nCurLevelUpTechIndex);
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		double num5 = 0.0;
		// Adds up the bonuses of every level reached so far. The resistance bonus counts only for
		// items aimed at ResTarget for the current type.
		foreach (CSVTechLevel.Item item in playerCurrentTechPath)
		{
			if (item.nResMiliType == (int)TechSystem.ResTarget[(int)m_eCurMiliType])
			{
				num5 += item.fResBonus;
			}
			num2 += item.fWuliBonus;
			num3 += item.fZhiliBonus;
			num4 += item.fBingliBonus;
		}
		// When there is no next level, the next bonuses count as zero, so no "(+x%)" suffix
		// appears.
		double num6 = ((nextTechLevelItem != null) ? nextTechLevelItem.fWuliBonus : 0.0);
		double num7 = ((nextTechLevelItem != null) ? nextTechLevelItem.fZhiliBonus : 0.0);
		double num8 = ((nextTechLevelItem != null) ? nextTechLevelItem.fBingliBonus : 0.0);
		for (int i = 0; i < 3; i++)
		{
			m_arrValueLabel[i].text = string.Empty;
		}
		// Index of the next free label. With force 0.1, intelligence 0 and strength 0.125, slot 0
		// shows 10%, slot 1 shows 13% (rounded up) and slot 2 stays empty.
		int num9 = 0;
		if (num2 != 0.0 || num6 != 0.0)
		{
			m_arrValueLabel[num9].text = ConstString.ForceWithColon + Mathf.CeilToInt((float)num2 * 100f) + "%";
			if (num6 != 0.0)
			{
				m_arrValueLabel[num9].text += fontColor + "(+" + Mathf.CeilToInt((float)num6 * 100f) + "%)";
			}
			num9++;
		}
		if (num3 != 0.0 || num7 != 0.0)
		{
			m_arrValueLabel[num9].text = ConstString.IntelligenceWithColon + Mathf.CeilToInt((float)num3 * 100f) + "%";
			if (num7 != 0.0)
			{
				m_arrValueLabel[num9].text += fontColor + "(+" + Mathf.CeilToInt((float)num7 * 100f) + "%)";
			}
			num9++;
		}
		if (num4 != 0.0 || num8 != 0.0)
		{
			m_arrValueLabel[num9].text = ConstString.StrengthWithColon + Mathf.CeilToInt((float)num4 * 100f) + "%";
			if (num8 != 0.0)
			{
				m_arrValueLabel[num9].text += fontColor + "(+" + Mathf.CeilToInt((float)num8 * 100f) + "%)";
			}
			num9++;
		}
		CSVTechLevel.Item nextTechLevelItem2 = TechSystem.GetNextTechLevelItem(m_eCurMiliType, m_nCurLevelUpTechIndex);
		if (nextTechLevelItem2 != null)
		{
			// A resistance type of -1 means the next level has no resistance effect, so the text
			// is cleared. Otherwise the text shows the rounded total so far and the next level's
			// bonus rounded up.
			if (nextTechLevelItem2.nResMiliType != -1)
			{
				m_upgDesc.text = string.Format(ConstString.UpgDescTextFormat2, new object[]
				{
					UTF8String.ms_StrMiliName[nextTechLevelItem2.nResMiliType],
					ConstString.KillAndWound,
					Convert.ToInt32(num5 * 100.0),
					Mathf.CeilToInt((float)nextTechLevelItem2.fResBonus * 100f)
				});
			}
			else
			{
				m_upgDesc.text = string.Empty;
			}
		}
		else if (num5 != 0.0)
		{
			m_upgDesc.text = string.Format(ConstString.UpgDescTextFormat1, UTF8String.ms_StrMiliName[(int)TechSystem.ResTarget[(int)m_eCurMiliType]], ConstString.KillAndWound, Convert.ToInt32(num5 * 100.0));
		}
		else
		{
			m_upgDesc.text = string.Empty;
		}
		m_techDesc.text = techItem.strDesc;
	}

	private void refSoldierUI()
	{
		// Loads the next soldier's texture into every slot but shows only the slot for the current
		// type.
		for (int i = 0; i < SoldierTechDef.SOLDIER_COUNT; i++)
		{
			CSVSoldier.Item nextSoldierItem = TechSystem.GetNextSoldierItem(m_eCurMiliType);
			if (nextSoldierItem != null)
			{
				RenderUtility.LoadUITexture(m_nextSoldierImg[i], "UI/Tech/" + nextSoldierItem.strImgName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
				m_nextSoldierImg[i].MakePixelPerfect();
			}
			if (i == (int)m_eCurMiliType)
			{
                m_nextSoldierImg[i].gameObject.SetActive(true);
			}
			else
			{
                m_nextSoldierImg[i].gameObject.SetActive(false);
			}
		}
		CSVSoldier.Item nextSoldierItem2 = TechSystem.GetNextSoldierItem(m_eCurMiliType);
		m_nextSoldierName.text = fontColor + nextSoldierItem2.strName;
		m_strNextSldDesc.text = nextSoldierItem2.strDesc;
		List<CSVSoldier.Item> playerSoldierUpgradePath = TechSystem.GetPlayerSoldierUpgradePath(m_eCurMiliType);
		List<CSVTechLevel.Item> playerTechUpgradePath = TechSystem.GetPlayerTechUpgradePath(m_eCurMiliType);
		// Current totals combine the soldier upgrade path with the tech upgrade path. They are
		// formatted with the colour tag and the next soldier's own bonus.
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		foreach (CSVSoldier.Item item in playerSoldierUpgradePath)
		{
			num += item.fWuliBonus;
			num2 += item.fZhiliBonus;
			num3 += item.fBingliBonus;
		}
		foreach (CSVTechLevel.Item item2 in playerTechUpgradePath)
		{
			num += item2.fWuliBonus;
			num2 += item2.fZhiliBonus;
			num3 += item2.fBingliBonus;
		}
		double fWuliBonus = nextSoldierItem2.fWuliBonus;
		double fZhiliBonus = nextSoldierItem2.fZhiliBonus;
		double fBingliBonus = nextSoldierItem2.fBingliBonus;
		m_soldierBonus[0].text = ConstString.ForceWithColon + string.Format(ConstString.SoldierBonusTextFormat, Mathf.CeilToInt((float)num * 100f), fontColor, Mathf.CeilToInt((float)fWuliBonus * 100f));
		m_soldierBonus[1].text = ConstString.IntelligenceWithColon + string.Format(ConstString.SoldierBonusTextFormat, Mathf.CeilToInt((float)num2 * 100f), fontColor, Mathf.CeilToInt((float)fZhiliBonus * 100f));
		m_soldierBonus[2].text = ConstString.StrengthWithColon + string.Format(ConstString.SoldierBonusTextFormat, Mathf.CeilToInt((float)num3 * 100f), fontColor, Mathf.CeilToInt((float)fBingliBonus * 100f));
		m_upgradeDesc.text = string.Empty;
		// The special-attack line appears only when the next soldier's bonus rounds up to at least
		// 1%.
		if (Mathf.CeilToInt(nextSoldierItem2.fSpAtkBonus * 100f) != 0)
		{
			m_upgradeDesc.text = ConstString.SpecialATK + ConstString.Colon;
			if (m_eCurMiliType == EMiliType.MT_BuBing)
			{
				m_upgradeDesc.text += UTF8String.GetSpAtkName(TechSystem.MiliSpAtkType[(int)m_eCurMiliType]) + ConstString.ATK + " +" + Mathf.CeilToInt(nextSoldierItem2.fSpAtkBonus * 100f) + "%";
			}
			else if (m_eCurMiliType == EMiliType.MT_GongBing)
			{
				m_upgradeDesc.text += UTF8String.GetSpAtkName(TechSystem.MiliSpAtkType[(int)m_eCurMiliType]) + ConstString.ATK + " +" + Mathf.CeilToInt(nextSoldierItem2.fSpAtkBonus * 100f) + "%";
			}
			else if (m_eCurMiliType == EMiliType.MT_QiBing)
			{
				m_upgradeDesc.text += UTF8String.GetSpAtkName(TechSystem.MiliSpAtkType[(int)m_eCurMiliType]) + ConstString.ATK + " +" + Mathf.CeilToInt(nextSoldierItem2.fSpAtkBonus * 100f) + "%";
			}
		}
		// The unlock value is a bitmask over skill table keys. With mask 6 (binary 110), keys 1
		// and 2 are listed and key 0 is not. A value of -1 skips this step.
		if (nextSoldierItem2.nUnlockOperation != -1)
		{
			string text = string.Empty;
			foreach (KeyValuePair<int, CSVZhanfa.Item> kItem in CSVZhanfa.Instance().m_kItems)
			{
				int key = kItem.Key;
				int num4 = 1 << key;
				if ((nextSoldierItem2.nUnlockOperation & num4) == num4)
				{
					CSVZhanfa.Item value = kItem.Value;
					text = text + value.strOpName + " ";
				}
			}
			// The "open operation" line is added only if at least one skill name matched.
			if (text != string.Empty)
			{
				m_upgradeDesc.text += "\n" + ConstString.OpenOperation + text;
			}
		}
		m_soldierNeedStar.text = nextSoldierItem2.nNeedStar.ToString();
	}

	private void onMainReturn(GameObject go)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_TECH);
	}

	/// <summary>
	/// At max level a notice is shown and the popup stays open. If tech power is short, a notice is
	/// shown and the popup still closes. Otherwise the upgrade is requested and the popup closes.
	/// </summary>
	private void onTechConfirm(GameObject go)
	{
		CSVTechLevel.Item nextTechLevelItem = TechSystem.GetNextTechLevelItem(m_eCurMiliType, m_nCurLevelUpTechIndex);
		if (nextTechLevelItem != null)
		{
			if (SYSInfoSystem.Instance().GetTechPower() < nextTechLevelItem.nStar)
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TechPowerNotEnough);
			}
			else
			{
				TechSystem.TechUpgrade(m_eCurMiliType, m_nCurLevelUpTechIndex);
			}
		}
		else
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TechLevelIsTop);
			return;
		}
		m_techPanel.SetActive(false);
	}

	private void onTechCancel(GameObject go)
	{
		m_techPanel.SetActive(false);
	}

	private void onSoldierConfirm(GameObject go)
	{
		CSVSoldier.Item nextSoldierItem = TechSystem.GetNextSoldierItem(m_eCurMiliType);
		if (nextSoldierItem == null)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.SoldierLevelIsTop);
		}
		else if (SYSInfoSystem.Instance().GetTechPower() < nextSoldierItem.nNeedStar)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TechPowerNotEnough);
		}
		else
		{
			// The upgrade is not sent here. The confirm box calls OnSendUpgradeRequest, which
			// sends it and closes the popup; cancel only closes the box.
			GameObject gameObject = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Tech_UpgradeConfirm);
			gameObject.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSendUpgradeRequest;
			gameObject.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
	}

	private void OnSendUpgradeRequest()
	{
		TechSystem.SoldierUpgrade(m_eCurMiliType);
		m_soldierPanel.SetActive(false);
	}

	private void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}

	private void onSoldierCancel(GameObject go)
	{
		m_soldierPanel.SetActive(false);
	}

	/// <summary>
	/// Tech power is bought in the shop, so this button opens the shop UI.
	/// </summary>
	private void onAddTechPower(GameObject kGo)
	{
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 0, 0);
	}

	/// <summary>
	/// Maps the three soldier types to positions 0 to 2 in the tech data list. Any other type gives
	/// -1.
	/// </summary>
	private int getSdrIndexByEnum(EMiliType miliType)
	{
		if (miliType == EMiliType.MT_BuBing)
		{
			return 0;
		}
		if (miliType == EMiliType.MT_GongBing)
		{
			return 1;
		}
		if (miliType == EMiliType.MT_QiBing)
		{
			return 2;
		}
		return -1;
	}

	/// <summary>
	/// Values 0 and 1 are the left tab keys and are cast directly from the tab index.
	/// </summary>
	private enum MainPanelType
	{
		MPT_Tech = 0,
		MPT_BATTLE_ARRAY = 1,
		MPT_COUNT = 2
	}

	private enum PanelType
	{
		PT_MAIN = 1,
		PT_TECH = 2,
		PT_SOLDIER = 3
	}
}
