/*
 * Recast panel. It lists the recast formulas that match the current weapon in a scrolling grid,
 * and shows the cost and description of whichever formula is selected. UIWeaponRecastItem entries
 * select a formula by calling SetFormulaId when they scroll to the centre. Confirm checks costs,
 * asks the player, plays an effect, and 2.5 s later sends the recast request. When no formula
 * matches, a max-level view replaces the recast controls.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponRecast : MonoBehaviour {
	public UIWeaponOperation m_kOperationMain;
	public UIGrid m_kGrid;
	public GameObject m_kCanRecastObj;
	public GameObject m_kMaxlevelObj;
	public UILabel m_kMaxFormulaDesc;
	public UILabel m_kMaxFormulaWeaponName;
	private UIMagicWeapon kMaxWeaponIcon = null;
	public UILabel m_kFormula;
	public SpringPanel m_kFormulaSpring;
	public UITexture m_kTexMetrial;
	public UILabel m_kLabMetrialName;
	public UIWeaponRecastItem m_kItem;
	public SpringPanel m_kSpring;
	private UIMagicWeapon kWeaponIcon = null;
	public UILabel m_kLabWeaponName;
	public GameObject m_kFx1;
	public UILabel m_kLabNeedCardSoul;
	public GameObject m_kBtnConfirm;
	public GameObject m_kBtnHelp;
	public GameObject m_kMetrailBtn;
	public UIAdvStarNotice m_kNotice;
	public GameObject m_kBtnFormulaDesc;

	private CSVMagicWeaponFormula.Item m_kFormulaItem;
	/// <summary>
	/// 0 until a grid item selects a formula. RefreshUI and CanRecast both look up this id.
	/// </summary>
	private int m_nFormulaCsvID = 0;
	private MagicWeapon m_kWeapon;

	private bool m_bInitFlag = false;

	private Vector3 m_kGridPos;
	private string m_kStrMetrialName;
	
	void Awake() {
		// Remembers the grid's starting position so RefreshFormula can reset the scroll each time.
		m_kGridPos = m_kGrid.transform.localPosition;
	}
	
	public void SetWeapon( MagicWeapon kWeapon ) {
		m_kWeapon = kWeapon;
		List<CSVMagicWeaponFormula.Item > kMatchs = Singleton<SYSMagicWeapon>.Instance().GetMatchFormulas( m_kWeapon.Guid );
		// A null formula list leaves the panel exactly as it was.
		if( kMatchs == null ) {
			return;
		}
		RefreshUI();
		RefreshFormula();
	}
	
	void Start () {
		UIEventListener.Get( m_kBtnConfirm ).onClick += OnConfirm;
		UIEventListener.Get( m_kBtnHelp ).onClick += OnHelp;
		UIEventListener.Get( m_kMetrailBtn ).onClick += OnClickMetrial;
		UIEventListener.Get( m_kBtnFormulaDesc ).onClick += OnShowExclusiveDesc;
	}

	void OnHelp( GameObject kGo ) {
		GameObject kMain = Singleton<UIManager>.Instance ().ShowUI (FULLSCREENUI.UI_HELP, false);
		if (kMain != null) {
			kMain.transform.localPosition += new Vector3 (0.0f, 0.0f, -1.0f);
		}
	}

	private void RefreshFormula() {
		// Destroy is deferred until the end of the frame, so childCount stays stable while this
		// loop runs.
		for (int i = 0; i < m_kGrid.transform.childCount; i++) {
			GameObject child = m_kGrid.transform.GetChild (i).gameObject;
			Destroy (child);
		}

		m_kGrid.transform.localPosition = m_kGridPos;

		List<CSVMagicWeaponFormula.Item> kMatchs = Singleton<SYSMagicWeapon>.Instance().GetMatchFormulas( m_kWeapon.Guid );

		// Each entry is cloned from the m_kItem template, and the template itself is hidden
		// afterwards.
		for( int i=0; i < kMatchs.Count; ++i ) {
			GameObject kNew = NGUITools.AddChild( m_kGrid.gameObject, m_kItem.gameObject );
			kNew.GetComponent<UIWeaponRecastItem>().SetFormulaParam( kMatchs[i] );
			kNew.gameObject.SetActive( true );
		}

		m_kItem.gameObject.SetActive( false );

		// With no matching formulas, the panel shows the max-level view instead. That view
		// describes the weapon's current formula (FormulaID) and hides the confirm button.
		if (kMatchs == null || kMatchs.Count == 0) {
			m_kCanRecastObj.SetActive (false);
			m_kMaxlevelObj.SetActive (true);
			m_kBtnConfirm.SetActive (false);
			CSVMagicWeaponFormula.Item kFirstItem = CSVMagicWeaponFormula.Instance ().GetItem (m_kWeapon.FormulaID);
			if (kFirstItem != null) {
				m_kMaxFormulaDesc.text = updateWeaponDesc (kFirstItem);
			}
		
			if (kMaxWeaponIcon == null) {
				kMaxWeaponIcon = SYSMagicWeapon.GetUIWeaponIcon();
				UIManager.AddChild( m_kMaxlevelObj, kMaxWeaponIcon.gameObject );
				kMaxWeaponIcon.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
				kMaxWeaponIcon.transform.localPosition = new Vector3( 64.0f, 18.0f, -5.0f );
			}
			kMaxWeaponIcon.SetWeapon( m_kWeapon );
			kMaxWeaponIcon.gameObject.SetActive( true );
			m_kMaxFormulaWeaponName.text = m_kWeapon.GetName();
		}

		// Resets the scroll view to the top, with a 178 by 426 clip area, so a newly built list
		// starts from its first entry.
		m_kSpring.gameObject.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		m_kSpring.gameObject.GetComponent<UIPanel>().clipRange = new Vector4( 0.0f, 0.0f, 178.0f, 426.0f );
		m_kSpring.target.y = 0.0f;
		m_kSpring.enabled = true;
		
		m_kGrid.GetComponent<UIGrid>().repositionNow = true;
	}
	
	/// <summary>
	/// The icon and name are always updated. If the selected formula id has no entry, the method
	/// stops there and leaves panel visibility as it was.
	/// </summary>
	private void RefreshUI() {
		if( kWeaponIcon == null ) {
			kWeaponIcon = SYSMagicWeapon.GetUIWeaponIcon();
			UIManager.AddChild( m_kCanRecastObj, kWeaponIcon.gameObject );
			kWeaponIcon.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			kWeaponIcon.transform.localPosition = new Vector3( -157.0f, 155.0f, -2.0f );
		}
		kWeaponIcon.SetWeapon( m_kWeapon  );
		kWeaponIcon.gameObject.SetActive( true );
		
		m_kLabWeaponName.text = m_kWeapon.GetName();

		m_kFormulaItem = CSVMagicWeaponFormula.Instance ().GetItem (m_nFormulaCsvID);
		if ( m_kFormulaItem == null ) {
			return;
		}

		m_kCanRecastObj.SetActive (true);
		m_kMaxlevelObj.SetActive (false);
		m_kBtnConfirm.SetActive (true);
		m_kLabNeedCardSoul.text = m_kFormulaItem.nCostSoul.ToString();
		// Red when the card soul cost is more than the player owns.
		m_kLabNeedCardSoul.color = m_kFormulaItem.nCostSoul > SYSInfoSystem.Instance().GetCardSoul()? Color.red:Color.white;

		CSVMagicWeaponMaterial.Item kMetrialItem = CSVMagicWeaponMaterial.Instance().GetItem( m_kFormulaItem.nMaterialType );
		if( kMetrialItem != null ) {
			RenderUtility.LoadUITexture( m_kTexMetrial, "UI/Weapon/"+kMetrialItem.strIcon );
			int nMountOfMetiral = SYSInfoSystem.GetNewResources (32, kMetrialItem.id);
			m_kStrMetrialName = kMetrialItem.strName;
			// Shows owned/needed with the owned count in green when there is enough and red
			// otherwise. For example, owning 5 against a need of 3 gives "name [3DEE11]5[-]/3".
			m_kLabMetrialName.text = nMountOfMetiral>=m_kFormulaItem.nMaterialValue?kMetrialItem.strName+" [3DEE11]" + nMountOfMetiral + "[-]" + "/"+m_kFormulaItem.nMaterialValue:kMetrialItem.strName+" [FF0000]" + nMountOfMetiral + "[-]" + "/" + m_kFormulaItem.nMaterialValue;
		}

		m_kFormula.text = updateWeaponDesc (m_kFormulaItem);

		// Scrolls the formula description back to the top.
		m_kFormulaSpring.target.y = 0.0f;
		m_kFormulaSpring.enabled = true;

	}

	/// <summary>
	/// 获取符合描述
	/// </summary>
	/// <returns>The weapon desc.</returns>
	/// <param name="kItem">Item.</param>
	private string updateWeaponDesc(CSVMagicWeaponFormula.Item kItem)
	{
		string strDesc = string.Empty;

		int[] arrTargets = kItem.arrTargets;
		float[] arrBaseEnhance = kItem.arrBaseEnhance;

		int[] arrPassiveIDs = kItem.arrPassiveIDs;
		int[] arrPassiveLevs = kItem.arrPassiveLevs;

		// Walks target indices 0 through Max_arrTargetsIndex inclusive and stops at the first
		// target that has no card entry. Special cards are only logged and add no text. Every
		// other target adds one gold line: card name, the UI_Weapon_All text, the base enhance
		// value and, if a passive skill exists, its name and "+level". The skill is looked up at
		// level 1 only to get its name.
		for (int i = 0; i <= CSVMagicWeaponFormula.Max_arrTargetsIndex; ++i)
		{
			CSVCard.Item kCardItem = CSVCard.Instance().GetItem(arrTargets[i]);
			CSVPassiveSkill.Item kPSkillItem = Singleton<SYSMagicWeapon>.Instance().GetSkill(arrPassiveIDs[i], 1);

			if (kCardItem == null)
			{
				break;
			}

			CSVCardSpecial.Item kSpCardItem = CSVCardSpecial.Instance().GetItem(arrTargets[i]);

			if (Singleton<SYSCardSystem>.Instance().IsSpecialCard(arrTargets[i]) == 1)
			{
				Debug.LogWarning("this is sp card");
			}
			else 
			{
                string strColor = "[ffd700]";

				strDesc += strColor;

				strDesc += kCardItem.strName + ": "+ConstString.UI_Weapon_All+ arrBaseEnhance[i];

				if (kPSkillItem != null)
				{
					strDesc += ", "+kPSkillItem.strName+"+"+arrPassiveLevs[i];
				}
				strDesc += "\n";
				strDesc += "[-]";
			}
		}

		return strDesc;
	}
	
	/// <summary>
	/// Grid items call this every frame while they sit at the centre, so returning early on an
	/// unchanged id stops the sound and the refresh from repeating.
	/// </summary>
	public void SetFormulaId( int nId ) {
		if( m_nFormulaCsvID == nId ) {
			return;
		}
		m_nFormulaCsvID = nId;

		AudioPlayer.Instance().Play( AUDIO_TYPE.AT_OPEN_UI, "charCreateScene/cardFlyIn" );
		
		RefreshUI();
	}

	/// <summary>
	/// Uses the material name stored by the most recent RefreshUI that found a material entry.
	/// </summary>
	public void OnClickMetrial( GameObject kGo ) {
		
		
		//显示提示框
		string strContent = string.Format(ConstString.UI_Weapon_GoDispatch, "[FFCC33]" + string.Format(ConstString.UI_NameWithKuang, m_kStrMetrialName) + "[-]");
		
		m_kNotice.SetNotic(strContent);
		
		m_kNotice.gameObject.SetActive(true);
		
	}
	
	void OnConfirm( GameObject kGo ) {
		// m_kFx1 stays active from OnDoRecast until SendRequest, so a second confirm during the
		// effect is ignored.
		if( m_kWeapon.Guid == 0 ) {
			return;
		}
		if( m_kFx1.activeSelf ) {
			return;
		}

		// A non-null result is the notice text for the first check that failed.
		string canRecastResult = CanRecast( m_nFormulaCsvID );
		if( canRecastResult != null ) {
			SYSInfoSystem.Instance().AddUIMessageNotice( canRecastResult );
			return;
		}

		GameObject kAsk = Singleton<UIManager>.Instance().ShowConfirmAskUI( ConstString.UI_Weapon_Recast_Confirm );
		kAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDoRecast;
		kAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel +=OnCloseAskUI;
	}

	/// <summary>
	/// Checks in order that the formula exists, that the player has enough card soul, and that
	/// there is enough material. Returns null only when all three pass.
	/// </summary>
	private string CanRecast( int iFormulaCsvID ) {
		CSVMagicWeaponFormula.Item kFormulaItem = CSVMagicWeaponFormula.Instance().GetItem( iFormulaCsvID );
		if( kFormulaItem == null ) {
			return ConstString.UI_Weapon_Cannot_Recast;
		}else {
			if( SYSInfoSystem.Instance().GetCardSoul() < kFormulaItem.nCostSoul ) {
				return ConstString.CardSoulNotEnough;
			}
			if( SYSInfoSystem.GetNewResources (32, kFormulaItem.nMaterialType) < kFormulaItem.nMaterialValue ) {
				return ConstString.UI_Weapon_MetNotEnough;
			}
		}
		return null;
	}

	private void OnDoRecast()
	{
		PlayFx ();
		
		// The request is delayed 2.5 s so the effect can play first. Invoke calls SendRequest by
		// its name.
		Invoke ("SendRequest", 2.5f);
	}

	private void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}

	void PlayFx() {
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Weapon,"UIAudio/Weapon/MWStrength");

		//播放特效
		m_kFx1.SetActive (true);
	}

	void SendRequest(){
	
		m_kFx1.SetActive (false);

		Singleton<SYSMagicWeapon>.Instance().Recast( m_kWeapon.Guid, m_nFormulaCsvID );
	}

	/// <summary>
	/// Called by UIWeaponOperation when weapon data changes while this panel is open. The message
	/// names the currently selected formula.
	/// </summary>
	public void ShowNotice() {
		CSVMagicWeaponFormula.Item kItem = CSVMagicWeaponFormula.Instance().GetItem( m_nFormulaCsvID );
		if( kItem == null ) {
			return;
		}
		string strContent = kItem.strName;
		SYSInfoSystem.Instance().AddUIMessageNotice( string.Format (ConstString.UI_Weapon_RecastSuccess, strContent) );
	}

	/// <summary>
	/// Shows the exclusive desc.
	/// </summary>
	/// <param name="kGo">Clicked object.</param>
	void OnShowExclusiveDesc( GameObject kGo ) {
		// The tip describes the formula currently selected in m_kFormulaItem.
		GameObject kTip = Singleton<UIManager>.Instance().ShowTip();
		NGUITools.SetLayer( kTip, 17 );
		if( kTip == null ) {
			return;
		}
		UITip kT = kTip.GetComponent< UITip > ();
		kT.SetCommonText( SYSInfoSystem.Instance ().GetEvclusiveDesc (m_kFormulaItem));
	
	}
}
