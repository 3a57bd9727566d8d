/*
 * Drives a two-slot screen where the player picks a right-hand weapon and then a left-hand one,
 * previews the enhance levels and stats each would have after the exchange, and sends the request
 * once costs are met. The pick handlers store weapon guids and call RefreshUI, which redraws
 * names, icons, stat labels and cost from those guids. When both slots are filled, RefreshUI
 * builds predicted copies, and Update's animation loop makes ShowDesc flip the labels between
 * current and predicted values. A change in the player's weapon dirty flag after confirmation
 * plays the success effect, clears the left slot and refreshes after a delay.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIWeaponSmriti : MonoBehaviour 
{
	public GameObject m_kBtnAddWeaponL;
	public GameObject m_kBtnAddWeaponR;
	public GameObject m_kBtnAddWeaponLBg;
	public GameObject m_kBtnAddWeaponRBg;
	public GameObject m_kBtnConfirm;
	public GameObject m_kObjLabelL;
	public GameObject m_kObjLabelR;
	public GameObject m_kSuccessFx;
	public UILabel m_kLabWeaponNameL;
	public UILabel m_kLabWeaponNameR;
	public UILabel m_kLabSmritiNum;
	public UILabel m_kLabDiamondNum;
	public GameObject m_kLabActivity;
	public UILabel m_kLableDiamondOriginalNeed;
	public UILabel m_kLabUsingState;
	public UILabel m_kLabLevelL;
	public UILabel m_kLabWuliL;
	public UILabel m_kLabZhiliL;
	public UILabel m_kLabBingliL;
	public UILabel m_kLabZhanliL;
	public UILabel m_kLabLevelR;
	public UILabel m_kLabWuliR;
	public UILabel m_kLabZhiliR;
	public UILabel m_kLabBingliR;
	public UILabel m_kLabZhanliR;
	public UITexture m_kTexConfrim;
    public UITexture m_kTexRedLine;
	public UIWidgetAlphaCtrl m_kWidgetL;
	public UIWidgetAlphaCtrl m_kWidgetR;
	/// <summary>
	/// Icon widgets made once in Awake and parented under the add buttons; RefreshUI shows them
	/// only while their slot holds a valid guid.
	/// </summary>
	UIMagicWeapon m_kWeaponIconL;
	UIMagicWeapon m_kWeaponIconR;
	private int m_nWeaponGuidL;
	private int m_nWeaponGuidR;
	private int m_nSmritiReelNum;
	private int m_nDiamondNum;
	/// <summary>
	/// This is read when the component is created and again each time it is shown, so Update reacts
	/// only to data changes made while it is shown.
	/// </summary>
	int m_nDirtyResult = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
	int m_nNeedSmritiLevel=0;
	private int m_nOriginalDiamondNeed = 0;

	/// <summary>
	/// Current weapons, copies carrying predicted levels, and toggle slots that ShowDesc alternates
	/// between null and the predicted copy, per side.
	/// </summary>
	MagicWeapon m_kLCurWeapon;
	MagicWeapon m_kLNextWeapon;
	MagicWeapon m_kLNextTmpWeapon;
	MagicWeapon m_kRCurWeapon;
	MagicWeapon m_kRNextWeapon;
	MagicWeapon m_kRNextTmpWeapon;
	/// <summary>
	/// Sets up icons and click handlers, then draws the initial empty state, since both guids start
	/// at the int default until a pick is made.
	/// </summary>
	void Awake()
	{
		m_kLabActivity.gameObject.SetActive(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen());
		if (m_kWeaponIconL == null)
		{
			m_kWeaponIconL = SYSMagicWeapon.GetUIWeaponIcon();
			m_kWeaponIconL.transform.parent = m_kBtnAddWeaponL.transform;
			m_kWeaponIconL.transform.localScale = new Vector3(1.2f,1.2f,1);
			m_kWeaponIconL.transform.localPosition = new Vector3(10, 0, -5);
		}
		m_kWeaponIconL.gameObject.SetActive(false);
		if (m_kWeaponIconR == null)
		{
			m_kWeaponIconR = SYSMagicWeapon.GetUIWeaponIcon();
			m_kWeaponIconR.transform.parent = m_kBtnAddWeaponR.transform;
			m_kWeaponIconR.transform.localScale = new Vector3(1.2f,1.2f,1);
			m_kWeaponIconR.transform.localPosition = new Vector3(10, 0, -5);
		}
		m_kWeaponIconR.gameObject.SetActive(false);
		UIEventListener.Get(m_kBtnAddWeaponL).onClick += OnAddWeaponL;
		UIEventListener.Get(m_kBtnAddWeaponR).onClick += OnAddWeaponR;
		UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
		RefreshUI();
	}
	void Update()
	{
		int nDirtyResult = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
		// A changed flag means weapon data moved while the screen is shown, which is treated as
		// the result of the confirmed request.
		if (nDirtyResult != m_nDirtyResult)
		{
			m_nWeaponGuidL = SYSMagicWeapon.INVALID_GUID;
		    // Turning the effect off and on again restarts it even if it is still active from an
		    // earlier success.
		    m_kSuccessFx.SetActive(false);
			m_kSuccessFx.SetActive (true);
			AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Smriti, "UIAudio/Smriti01", false);
			m_nDirtyResult = nDirtyResult;
			// The redraw is delayed 1.5 seconds, so the effect and sound play before the labels
			// change.
			Invoke("RefreshUI",1.5f);
		}
		if (!this.gameObject.animation.isPlaying)
		{
			return;
		}
		// Near the end of each cycle (normalized time 0.9 or more) the clip is restarted and
		// ShowDesc is called, so each pass switches the labels between current and predicted
		// values.
		foreach (AnimationState state in this.gameObject.GetComponent<Animation>())
		{
			if (state.normalizedTime >= 0.9f)
			{
				this.gameObject.animation.Stop();
				ShowDesc();
				this.gameObject.animation.Play();
			}
		}
	}
	/// <summary>
	/// The left pick needs the right weapon first, because the list filter and the notice text are
	/// built from the right weapon's enhance level.
	/// </summary>
	void OnAddWeaponL(GameObject kGo)
	{
		if(m_nWeaponGuidR == SYSMagicWeapon.INVALID_GUID)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Smriti_SelectWeaponRFirst);
			return;
		}
		var weapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuidR);
		MagicWeaponFilterController c = new MagicWeaponFilterController();
		// The filter is given the right weapon's enhance level plus one; for a right weapon at +3
		// it is built with 4.
		c.AddFilter(new MagicWeaponEnhanceLevFilter(weapon.GetEnhanceLev() + 1), true);
		List<MagicWeapon> wpList = new List<MagicWeapon>();
		wpList.AddRange(Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Values);
		c.Run(wpList);
		MagicWeaponSort s = new MagicWeaponSort();
		s.Sort(wpList,false);
		GameObject kUI = Singleton<UIManager>.Instance().ShowSelectWeaponUI();
		if (kUI == null)
			return;
		UIWeaponList kUIList = kUI.GetComponent<UIWeaponList>();
		kUIList.SetWeaponList(wpList,string.Format(ConstString.UI_WeaponSmritiNotice,weapon.GetEnhanceLev()));
		kUIList.gameObject.SetActive(true);
		// The selection handler is attached each time the list is opened; it reads only the first
		// guid of the returned list.
		kUIList.m_eventOnWeaponSelect += new OnListItemSelect(onSelectWeaponLOK);
	}

	void onSelectWeaponLOK(List<int> nWeaponList)
	{
		m_nWeaponGuidL = nWeaponList[0];
		RefreshUI();
	}
	/// <summary>
	/// The right pick runs the filter controller with no filters added, so the sort gets every
	/// weapon from GetMagicWeaponList.
	/// </summary>
	void OnAddWeaponR(GameObject kGo)
	{
		MagicWeaponFilterController c = new MagicWeaponFilterController();
		List<MagicWeapon> wpList = new List<MagicWeapon>();
		wpList.AddRange(Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Values);
		c.Run(wpList);
		MagicWeaponSort s = new MagicWeaponSort();
		s.Sort(wpList,false);
		GameObject kUI = Singleton<UIManager>.Instance().ShowSelectWeaponUI();
		if (kUI == null)
			return;
		UIWeaponList kUIList = kUI.GetComponent<UIWeaponList>();
		kUIList.SetWeaponList(wpList, string.Empty);
		kUIList.gameObject.SetActive(true);
		kUIList.m_eventOnWeaponSelect += new OnListItemSelect(onSelectWeaponROK);
	}
	void onSelectWeaponROK(List<int> nWeaponList)
	{
		m_nWeaponGuidR = nWeaponList[0];
		// A new right weapon clears the left slot, because the left list depends on the right
		// weapon's level.
		m_nWeaponGuidL = SYSMagicWeapon.INVALID_GUID;
		RefreshUI();
	}

	/// <summary>
	/// Rebuilds the whole screen from the two guids; call it after any guid change, because cost,
	/// preview and button state all come from here.
	/// </summary>
	void RefreshUI()
	{
		string weaponNameL = ConstString.UI_Smriti_SelectWeaponL;
		string weaponNameR = ConstString.UI_Smriti_SelectWeaponR;
		m_kObjLabelL.SetActive(false);
		m_kObjLabelR.SetActive(false);
		// The cost level is 0 unless a left weapon is set, and then it is that weapon's enhance
		// level.
		m_nNeedSmritiLevel = 0;
		if (m_nWeaponGuidL != SYSMagicWeapon.INVALID_GUID)
		{
			MagicWeapon weaponL = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuidL);
			weaponNameL = weaponL.GetName();
			if (weaponL.GetEnhanceLev() > 0)
			{
				// A weapon at +2 shows as its name followed by " + 2"; level 0 shows the bare
				// name.
				weaponNameL = weaponNameL + " + " + weaponL.GetEnhanceLev();
			}
			GetWeaponDesc(weaponL, m_kLabLevelL, m_kLabWuliL, m_kLabZhiliL, m_kLabBingliL, m_kLabZhanliL);
			m_kWidgetL.m_fAlpha = 1f;
			m_kLabUsingState.text = string.Empty;
			this.gameObject.animation.Stop();
			m_kWeaponIconL.SetWeapon(weaponL);
			m_kWeaponIconL.gameObject.SetActive(true);
			m_kObjLabelL.SetActive(true);
			m_nNeedSmritiLevel = weaponL.GetEnhanceLev();
		}

		if (m_nWeaponGuidR != SYSMagicWeapon.INVALID_GUID)
		{
			MagicWeapon weaponR = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuidR);
			weaponNameR = weaponR.GetName();
			if (weaponR.GetEnhanceLev() > 0)
			{
				weaponNameR = weaponNameR + " + " + weaponR.GetEnhanceLev();
			}
			GetWeaponDesc(weaponR, m_kLabLevelR, m_kLabWuliR, m_kLabZhiliR, m_kLabBingliR, m_kLabZhanliR);
			m_kWidgetR.m_fAlpha = 1f;
			m_kLabUsingState.text = string.Empty;
			this.gameObject.animation.Stop();
			m_kWeaponIconR.SetWeapon(weaponR);
			m_kWeaponIconR.gameObject.SetActive(true);
			m_kObjLabelR.SetActive(true);
		}
		// With both slots filled, the preview is rebuilt: the current weapons are fetched again,
		// and the predicted levels from MagicWeaponSmriti are set on Clone results, so the current
		// weapons still give the before values.
		if (m_nWeaponGuidL != SYSMagicWeapon.INVALID_GUID && m_nWeaponGuidR != SYSMagicWeapon.INVALID_GUID)
		{
			m_kObjLabelL.SetActive(true);
			m_kObjLabelR.SetActive(true);
			m_kLabUsingState.gameObject.SetActive(true);
			m_kLCurWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuidL);
			m_kRCurWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuidR);
			m_kLNextWeapon = m_kLCurWeapon.Clone();
			m_kRNextWeapon = m_kRCurWeapon.Clone();
			int nNewLevelL = 0;
			int nNewLevelR = 0;
			// The right weapon is passed before the left, while the outputs come back left level
			// first, then right.
			Singleton<SYSMagicWeapon>.Instance().MagicWeaponSmriti(m_kRCurWeapon, m_kLCurWeapon, out nNewLevelL, out nNewLevelR);
			m_kLNextWeapon.SetEnhanceLev(nNewLevelL);
			m_kRNextWeapon.SetEnhanceLev(nNewLevelR);
			// Labels are blanked before ShowDesc runs, and ShowDesc's toggle state carries over
			// from the last call.
			ClearText();
			ShowDesc();
			this.gameObject.animation.Play();
			m_nNeedSmritiLevel = m_kLCurWeapon.GetEnhanceLev();
		}
		else
		{
			m_kLabUsingState.gameObject.SetActive(false);
		}
		m_kBtnAddWeaponLBg.SetActive(m_nWeaponGuidL == SYSMagicWeapon.INVALID_GUID);
		m_kBtnAddWeaponRBg.SetActive(m_nWeaponGuidR == SYSMagicWeapon.INVALID_GUID);
		if (m_nWeaponGuidL != SYSMagicWeapon.INVALID_GUID)
		{
			m_kWeaponIconL.SetWeaponByGuid(m_nWeaponGuidL);
		}
		m_kWeaponIconL.gameObject.SetActive(m_nWeaponGuidL != SYSMagicWeapon.INVALID_GUID);
		if (m_nWeaponGuidR != SYSMagicWeapon.INVALID_GUID)
		{
			m_kWeaponIconR.SetWeaponByGuid(m_nWeaponGuidR);
		}
		m_kWeaponIconR.gameObject.SetActive(m_nWeaponGuidR != SYSMagicWeapon.INVALID_GUID);
		m_kLabWeaponNameL.text = weaponNameL;
		m_kLabWeaponNameR.text = weaponNameR;
		RefreshCost(m_nNeedSmritiLevel);
		// The confirm texture uses the Finish button state while either slot is empty and the
		// Normal state when both are filled.
		if (m_nWeaponGuidL == SYSCardSystem.INVALID_GUID || m_nWeaponGuidR == SYSCardSystem.INVALID_GUID)
		{
			string sIconPath1 = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
			RenderUtility.LoadUITexture(m_kTexConfrim, sIconPath1, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			SYSInfoSystem.Instance().RefreshObj(m_kTexConfrim.gameObject);
		    m_kLableDiamondOriginalNeed.gameObject.SetActive(false);
            m_kTexRedLine.gameObject.SetActive(false);
		}
		else 
		{
			string sIconPath1 = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
			RenderUtility.LoadUITexture(m_kTexConfrim, sIconPath1,RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
			SYSInfoSystem.Instance().RefreshObj(m_kTexConfrim.gameObject);
		    // The original-price label and its strike line are turned on only when the activity is
		    // open, but their text and size are set whenever the original need is positive.
		    if (m_nOriginalDiamondNeed > 0)
		    {
		        if (Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen())
		        {
                    m_kLableDiamondOriginalNeed.gameObject.SetActive(true);
		            m_kTexRedLine.gameObject.SetActive(true);
		        }
		        m_kLableDiamondOriginalNeed.text = string.Format(ConstString.UI_Smriti_Original_Need,
		            m_nOriginalDiamondNeed);
		        System.Text.RegularExpressions.Regex r =
		            new System.Text.RegularExpressions.Regex(@"\[[^\[]*\]");

		        // The regex removes every bracketed markup tag before counting characters; visible
		        // text 9 characters long gives a line width of 50 + (9 - 5) * 17 = 118.
		        m_kTexRedLine.transform.localScale = new Vector3(50 + (r.Replace(m_kLableDiamondOriginalNeed.text, string.Empty).Length - 5) * 17,3f,1f);
		    }
		}
	}

	/// <summary>
	/// Empties the using-state label and all ten stat labels, so nothing from an earlier preview is
	/// left before ShowDesc writes again.
	/// </summary>
	void ClearText()
	{
		m_kLabUsingState.text = string.Empty;
		m_kLabLevelL.text = string.Empty;
		m_kLabWuliL.text = string.Empty;
		m_kLabZhiliL.text = string.Empty;
		m_kLabBingliL.text = string.Empty;
		m_kLabZhanliL.text = string.Empty;
		m_kLabLevelR.text = string.Empty;
		m_kLabWuliR.text = string.Empty;
		m_kLabZhiliR.text = string.Empty;
		m_kLabBingliR.text = string.Empty;
		m_kLabZhanliR.text = string.Empty;
	}

	/// <summary>
	/// Each call flips both sides: a null toggle becomes the predicted copy and is drawn as colored
	/// new values, while a set toggle goes back to null and shows the current values.
	/// </summary>
	void ShowDesc()
	{
		if (m_kLNextTmpWeapon == null)
		{
			// The using-state text switches between the Use and NotUse strings in step with the
			// left toggle; the right side has no label of its own.
			m_kLabUsingState.text = ConstString.UI_Smriti_Use;
			m_kLNextTmpWeapon = m_kLNextWeapon;
		}
		else
		{
			m_kLabUsingState.text = ConstString.UI_Smriti_NotUse;
			m_kLNextTmpWeapon = null;
		}
		GetWeaponDescCompare(m_kLCurWeapon, m_kLNextTmpWeapon, m_kLabLevelL, m_kLabWuliL, m_kLabZhiliL, m_kLabBingliL, m_kLabZhanliL);

		if (m_kRNextTmpWeapon == null)
		{
			m_kRNextTmpWeapon = m_kRNextWeapon;
		}
		else
		{
			m_kRNextTmpWeapon = null;
		}
		GetWeaponDescCompare(m_kRCurWeapon, m_kRNextTmpWeapon, m_kLabLevelR, m_kLabWuliR, m_kLabZhiliR, m_kLabBingliR, m_kLabZhanliR);
	}

	/// <summary>
	/// Captures the dirty flag afresh on showing, so changes made while hidden don't trigger the
	/// success effect, and recomputes cost from the kept level.
	/// </summary>
	void OnEnable()
	{
		m_kLabActivity.gameObject.SetActive(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen());
		m_nDirtyResult = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
		RefreshCost(m_nNeedSmritiLevel);
	}

	/// <summary>
	/// Asks the weapon system for the cost at the given level, filling the reel count, diamond
	/// count and original diamond need that OnConfirm and RefreshUI read later.
	/// </summary>
	void RefreshCost(int nLevel)
	{
		m_nSmritiReelNum = 0;
		m_nDiamondNum = 0;
		Singleton<SYSMagicWeapon>.Instance().GetWeaponSmritiCost(nLevel, out m_nSmritiReelNum, out m_nDiamondNum, out m_nOriginalDiamondNeed);
		m_kLabDiamondNum.text = m_nDiamondNum.ToString();
		m_kLabSmritiNum.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nSmritiReelNum, ERewardType.RT_SmritiReel);
		m_kLabDiamondNum.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nDiamondNum, ERewardType.RT_Money);
	}
	
	/// <summary>
	/// Each shown attribute is the base value at index 0, 1 or 2 plus the enhance bonus for
	/// attribute 1, 2 or 3 at the current level; a base of 10 with a bonus of 5 shows 15, and the
	/// last label is the sum of all three.
	/// </summary>
	void GetWeaponDesc(MagicWeapon weapon, UILabel level, UILabel wuli, UILabel zhili, UILabel bingli, UILabel zhanli)
	{
		var lev = weapon.GetEnhanceLev();
		level.text = lev.ToString();

		int Attr1 = weapon.GetBaseAttr(0)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weapon.GetWeaponType(), 1, lev);
		int Attr2 = weapon.GetBaseAttr(1)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weapon.GetWeaponType(), 2, lev);
		int Attr3 = weapon.GetBaseAttr(2)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weapon.GetWeaponType(), 3, lev);
		int Zhanli = Attr1 + Attr2 + Attr3;
		wuli.text = Attr1.ToString();
		zhili.text = Attr2.ToString();
		bingli.text = Attr3.ToString();
		zhanli.text = Zhanli.ToString();		
	}

	/// <summary>
	/// The current values are worked out only for comparison; with no next weapon the plain current
	/// values are drawn through GetWeaponDesc instead.
	/// </summary>
	void GetWeaponDescCompare(MagicWeapon weaponCur, MagicWeapon weaponNext, UILabel level, UILabel wuli, UILabel zhili, UILabel bingli, UILabel zhanli)
	{
		var lev = weaponCur.GetEnhanceLev();
		
		int Attr1 = weaponCur.GetBaseAttr(0)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weaponCur.GetWeaponType(), 1, lev);
		int Attr2 = weaponCur.GetBaseAttr(1)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weaponCur.GetWeaponType(), 2, lev);
		int Attr3 = weaponCur.GetBaseAttr(2)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weaponCur.GetWeaponType(), 3, lev);
		int ZhanliCur = Attr1 + Attr2 + Attr3;
		MagicWeapon weaponNextshow = weaponNext;
		if (weaponNextshow == null)
		{
			GetWeaponDesc(weaponCur, level, wuli, zhili, bingli, zhanli);
			return;
		}

		var lev2 = weaponNext.GetEnhanceLev();
		int Attr12 = weaponNext.GetBaseAttr(0)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weaponNext.GetWeaponType(), 1, lev2);
		int Attr22 = weaponNext.GetBaseAttr(1)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weaponNext.GetWeaponType(), 2, lev2);
		int Attr32 = weaponNext.GetBaseAttr(2)
								+ Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(weaponNext.GetWeaponType(), 3, lev2);
		int ZhanliNext = Attr12 + Attr22 + Attr32;
		// Each predicted value is wrapped in an FF0000 color tag when it is below the current
		// value, shown plain when equal, and wrapped in 66FF00 when higher; a drop from level 5 to
		// 3 gives "[FF0000]3[-]".
		if (lev > lev2)
			level.text = "[FF0000]" + lev2 + "[-]";
		else if (lev == lev2)
			level.text = lev2.ToString();
		else
			level.text = "[66FF00]" + lev2 + "[-]";
		if (Attr1 > Attr12)
			wuli.text =  "[FF0000]" + Attr12 + "[-]";
		else if (Attr1 == Attr12)
			wuli.text = Attr12.ToString();
		else
			wuli.text = "[66FF00]" + Attr12 + "[-]";
		if (Attr2 > Attr22)
			zhili.text = "[FF0000]" + Attr22 + "[-]";
		else if (Attr2 == Attr22)
			zhili.text = Attr22.ToString();
		else
			zhili.text = "[66FF00]" + Attr22 + "[-]";
		if (Attr3 > Attr32)
			bingli.text = "[FF0000]" + Attr32 + "[-]";
		else if (Attr3 == Attr32)
			bingli.text = Attr32.ToString();
		else
			bingli.text = "[66FF00]" + Attr32 + "[-]";
		if (ZhanliCur > ZhanliNext)
            zhanli.text = "[FF0000]" + ZhanliNext + "[-]";
		else if (ZhanliCur == ZhanliNext)
			zhanli.text = ZhanliNext.ToString();
		else
            zhanli.text = "[66FF00]" + ZhanliNext + "[-]";
	}

	/// <summary>
	/// The checks run in order: right slot, left slot, reel count, then diamonds, each showing its
	/// own notice; only when all pass does the confirmation dialog open.
	/// </summary>
	void OnConfirm(GameObject kGo)
	{
		if (m_nWeaponGuidR == SYSMagicWeapon.INVALID_GUID)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Smriti_SelectWeaponRFirst);
			return;
		}
		if (m_nWeaponGuidL == SYSMagicWeapon.INVALID_GUID)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Smriti_SelectWeaponLFirst);
			return;
		}
		if (m_nSmritiReelNum > SYSInfoSystem.Instance().GetSmritiReel())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_SmritiReelNotEnough);
			return;
		}
		if (m_nDiamondNum > SYSInfoSystem.Instance().GetMoney())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_DiamondNotEnough);
			return;
		}
		GameObject kUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Smirit_Confirm);
		// The confirm and cancel handlers are attached to the dialog each time it is opened; the
		// cancel handler does nothing.
		kUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(onSmritiConfirm);
		kUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(onSmritiCancel);
	}

	/// <summary>
	/// Sends the exchange request for both guids; the screen changes only when Update later sees
	/// the weapon dirty flag change.
	/// </summary>
	void onSmritiConfirm()
	{
		Singleton<SYSMagicWeapon>.Instance().OnReqSmritiWeapon(m_nWeaponGuidL, m_nWeaponGuidR);
	}
	void onSmritiCancel()
	{
	}

	/// <summary>
	/// Hiding the screen clears both selections and redraws, so the next opening starts with empty
	/// slots.
	/// </summary>
	void OnDisable()
	{
		m_nWeaponGuidR = SYSCardSystem.INVALID_GUID;
		m_nWeaponGuidL = SYSCardSystem.INVALID_GUID;
		RefreshUI();
	}
}
