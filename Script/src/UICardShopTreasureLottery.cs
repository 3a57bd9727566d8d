/*
 * Drives a treasure-wheel lottery screen with 14 reward cells arranged in a loop around a panel.
 * Start reads the config and builds the refresh, single-draw and ten-draw buttons. Each button
 * checks the player's resources and confirms the cost the first time it is used, then sends a
 * request through SYSLotteryCard. The lottery system later broadcasts a refresh message that
 * redraws the cells and luck meter. It also broadcasts a reward message whose '|'-separated cell
 * indices drive a coroutine that runs a selector around the ring. m_bAniPlaying blocks new
 * requests while that animation runs, and OnFinishAni clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Cell template, parent, luck meter, selector and effects are assigned in the scene; m_kListItem
/// holds the cloned cells in the same order as m_kArrGridPos.
/// </summary>
public class UICardShopTreasureLottery : MonoBehaviour {

	public GameObject m_kPanelMain;
	public MeshRenderer m_kMatLuckFx;
	public UICardShopTreasureLotteryItem m_kItem;
	public GameObject m_kParent;
	public UITextureNumber m_kTextureNumberTitle;
	public GameObject m_kObjSelect;
	
	public TweenAlpha m_kSciptAni;
	public GameObject m_kFxLuckMax;
	public GameObject m_kFxGetRare;
	
	List<UICardShopTreasureLotteryItem> m_kListItem = new List<UICardShopTreasureLotteryItem>();
	private UICommonButton m_kBtnRefresh;
	private UICommonButton m_kBtnLotteryOne;
	private UICommonButton m_kBtnLotteryTen;
	
	/// <summary>
	/// Each flag starts true, so the first refresh, single draw and ten-draw in this instance's
	/// lifetime show a cost confirmation; after a confirmed request the flag is cleared and later
	/// clicks send directly.
	/// </summary>
	private bool m_bFirstLottery = true;
	private bool m_bFirstLotteryTen = true;
	private bool m_bFirstRefresh = true;
	
	private int m_nMaxLuckPoint;
	private int m_nCurLuckPoint;
	private int m_nActivityID;
	private sanguoprotocol.SCTreasureLottery m_kData;
	private CSVTreasureLotteryConf.Item m_kConfigItem;
	private CSVShop.Item m_kShopItem;
	
	private bool m_bAniPlaying = false;
	
	/// <summary>
	/// Cell positions in ring order: along the top to the right, down the right side, back along
	/// the bottom, up the left side, and along the top again. Consecutive indices are neighbouring
	/// cells, so stepping the index walks the selector around the ring, and index i pairs with
	/// CSVTreasureLottery row i+1.
	/// </summary>
	private Vector3[] m_kArrGridPos = {
		new Vector3(309.0f, -35.0f, 0.0f),
		new Vector3(436.0f, -35.0f, 0.0f),
		new Vector3(563.0f, -35.0f, 0.0f),
		
		new Vector3(563.0f, -135.0f, 0.0f),
		new Vector3(563.0f, -235.0f, 0.0f),
		new Vector3(563.0f, -335.0f, 0.0f),
		
		new Vector3(436.0f, -335.0f, 0.0f),
		new Vector3(309.0f, -335.0f, 0.0f),
		new Vector3(182.0f, -335.0f, 0.0f),
		
		new Vector3(53.0f, -335.0f, 0.0f),
		new Vector3(53.0f, -235.0f, 0.0f),
		new Vector3(53.0f, -135.0f, 0.0f),
		
		new Vector3(53.0f, -35.0f, 0.0f),
		new Vector3(182.0f, -35.0f, 0.0f),
	};
	
	/// <summary>
	/// Snapshot of the assets dirty flag; Update compares it each frame so the button cost states
	/// are redrawn only when the player's assets change.
	/// </summary>
	private int m_nAssetsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
	/// <summary>
	/// Animation segments built by OnPlayRewardAnimation and consumed in order by OnPlayAni.
	/// </summary>
	private List<TreasureAniData> m_kListAnimation = new List<TreasureAniData>();
	
	void Start()
	{
		m_kConfigItem = Singleton<SYSLotteryCard>.Instance().GetTreasureConfig();
		// Without the config every button handler returns early, so the screen stays inert after
		// this notice.
		if( m_kConfigItem == null )
		{
			SYSInfoSystem.Instance().AddUIMessageNotice("CSVTreasureLotteryConf error");
			return;
		}
		m_kShopItem = Singleton<SYSShopSystem>.Instance().GetShopCSVItemByRewardType( ERewardType.RG_NORMAL,67);
		
		m_kObjSelect.SetActive(false);
		m_nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_TreasureLottery);
		
		Vector3 kVecRefresh = new Vector3(340.0f,-204.0f,-5.0f);
		m_kBtnRefresh = Singleton<UIManager>.Instance().GetCommonButton(gameObject,kVecRefresh);
		m_kBtnRefresh.SetButtonState(m_kConfigItem.nRefreshCostCount,(ERewardType)m_kConfigItem.nRefreshCostType,m_kConfigItem.nRefreshCostSubType);
		m_kBtnRefresh.SetStaticData(EButtonBgType.EBBT_NormalGreen,new UICommonButton.OnClickButton(OnRefreshPool),ConstString.UI_Arena_RefreshTip3,"","",false);
		m_kBtnRefresh.transform.localScale = new Vector3(0.85f,0.85f,1.0f);
		
		Vector3 kVecLotteryOne = new Vector3(-29.0f,-212.0f,-5.0f);
		m_kBtnLotteryOne = Singleton<UIManager>.Instance().GetCommonButton(gameObject,kVecLotteryOne);
		m_kBtnLotteryOne.SetButtonState(m_kConfigItem.nLotCostCount,(ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		m_kBtnLotteryOne.SetStaticData(EButtonBgType.EBBT_GiftGreen, new UICommonButton.OnClickButton(OnLotteryOne),ConstString.UI_CardShop_LotteryOnce,"",ConstString.UI_CardShop_LotteryOnce,false);
		
		Vector3 kVecLotteryTen = new Vector3(147.0f,-212.0f,-5.0f);
		m_kBtnLotteryTen = Singleton<UIManager>.Instance().GetCommonButton(gameObject,kVecLotteryTen);
		// The ten-draw cost is always ten times the single cost, e.g. a single cost of 20 shows
		// 200.
		m_kBtnLotteryTen.SetButtonState(m_kConfigItem.nLotCostCount*10,(ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		m_kBtnLotteryTen.SetStaticData(EButtonBgType.EBBT_GiftYellow, new UICommonButton.OnClickButton(OnLotteryTen),ConstString.UI_CardShop_Notice10,"",ConstString.UI_CardShop_Notice10,false);
		
		m_nMaxLuckPoint = Singleton<SYSLotteryCard>.Instance().GetTreasureMaxLuckPoint();
		// RefreshUI must run after the buttons exist, because it calls RefreshButton, which skips
		// any button still null.
		RefreshUI();
		MessageHelper.AddListener(MessageName.MN_TreasureLotteryRefresh,new MessageHandler(RefreshUI));
		MessageHelper.AddListener<string>(MessageName.MN_TreasureLotteryReward,new MessageHandler<string>(OnPlayRewardAnimation));
	}
	
	void OnDestroy()
	{
		// Restores the scene music and stops the looping spin sound in case the screen is
		// destroyed mid-animation.
		AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Use_Once);
		MessageHelper.RemoveListener(MessageName.MN_TreasureLotteryRefresh,new MessageHandler(RefreshUI));
		MessageHelper.RemoveListener<string>(MessageName.MN_TreasureLotteryReward,new MessageHandler<string>(OnPlayRewardAnimation));
		OnFinishAni();
	}
	
	void OnDisable()
	{
		AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Use_Once);
		// When the GameObject is deactivated mid-animation, Unity stops its coroutines, so this
		// call is what clears m_bAniPlaying and releases delayed reward messages.
		OnFinishAni ();
	}
	
	private void OnFinishAni()
	{
		MessageHelper.Broadcast(MessageName.MN_Public_ShowDelaryRewardMsg);
		m_bAniPlaying = false;
	}
	
	private void OnRefreshPool()
	{
		if( m_kConfigItem == null )
			return;
		
		// Ignores clicks while the wheel spins so a new request cannot change the pool during
		// playback.
		if( m_bAniPlaying )
			return;
		
		string strInfo = SYSInfoSystem.Instance().CheckResource(m_kConfigItem.nRefreshCostCount,(ERewardType)m_kConfigItem.nRefreshCostType,m_kConfigItem.nRefreshCostSubType);
		// A non-empty string from CheckResource is the shortage message; an empty one means the
		// player can pay.
		if(!string.IsNullOrEmpty(strInfo))
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
			return;
		}
		
		if( m_bFirstRefresh )
		{
			string strResName = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kConfigItem.nRefreshCostType,m_kConfigItem.nRefreshCostSubType);
			Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop_Notice12,ConstString.UI_Arena_RefreshTip3,strResName,m_kConfigItem.nRefreshCostCount),new UIMessageBoxConfirm.OnConfirm(OnDoRefreshPool));
		}else
			OnDoRefreshPool();
	}
	
	private void OnEnable()
	{
		m_kFxLuckMax.gameObject.SetActive(false);
		m_kFxGetRare.gameObject.SetActive(false);
		
		// Reloads luck from the cached data so the meter is correct on re-enable before any
		// refresh message arrives.
		m_kData = Singleton<SYSLotteryCard>.Instance().GetTreasureData();
		if( m_kData != null )
			RefreshLuckPoint(m_kData.iLuckyPoint);
		
		// Resets the flash tween that OnPlayAni may have left running.
		m_kSciptAni.alpha = 1.0f;
		m_kSciptAni.enabled = false;
	}
	
	private void OnDoRefreshPool()
	{
		m_bFirstRefresh = false;
		// Refresh requests go out with first argument 2 and cost 0; draws use 1 and the draw cost.
		Singleton<SYSLotteryCard>.Instance().OnReqTreasureLottery(2,0);
	}
	
	private void  RefreshUI()
	{
		// Hides the template so only the clones are visible.
		m_kItem.gameObject.SetActive(false);
		// Builds the 14 cells once and reuses them on later calls; only the first kItems.Count
		// entries get data.
		for(int i=m_kListItem.Count;i<m_kArrGridPos.Length;i++)
		{
			GameObject kNewObj = NGUITools.AddChild( m_kParent , m_kItem.gameObject );
			// A failed clone stops the build; RefreshUI then returns before loading any data.
			if(kNewObj == null)
				return;
			
			UICardShopTreasureLotteryItem kInitItem = kNewObj.GetComponent<UICardShopTreasureLotteryItem>();
			if(kInitItem == null)
				return;
			
			kInitItem.SetPos(m_kArrGridPos[i],i);
			
			m_kListItem.Add( kInitItem );
		}
		
		m_kData = Singleton<SYSLotteryCard>.Instance().GetTreasureData();
		if( m_kData == null || m_kData.kItems == null )
		{
			SYSInfoSystem.Instance().AddUIMessageNotice("TreasureData null");
			return;
		}
		
		// Cells past the end of kItems are hidden; SetData reactivates a cell when it receives an
		// id.
		for(int i=0;i<m_kListItem.Count;++i)
		{
			if( i < m_kData.kItems.Count )
				m_kListItem[i].SetData( m_kData.kItems[i] );
			else
				m_kListItem[i].gameObject.SetActive(false);
		}

		RefreshLuckPoint(m_kData.iLuckyPoint);
		RefreshButton();
	}
	
	private void  RefreshButton()
	{	
		if( m_kConfigItem == null )
			return;
		
		if( m_kBtnRefresh != null )
		{
			m_kBtnRefresh.SetButtonState(m_kConfigItem.nRefreshCostCount,(ERewardType)m_kConfigItem.nRefreshCostType,m_kConfigItem.nRefreshCostSubType);
		}
		
		if( m_kBtnLotteryOne != null)
		{
			m_kBtnLotteryOne.SetButtonState(m_kConfigItem.nLotCostCount,(ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		}
		
		if( m_kBtnLotteryTen != null )
		{
			m_kBtnLotteryTen.SetButtonState(m_kConfigItem.nLotCostCount*10,(ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		}
	}
	
	/// <summary>
	/// Shows the luck value and fills the meter shader with cur/max, e.g. 45 of 100 sets _Progress
	/// to 0.45.
	/// </summary>
	private void  RefreshLuckPoint( int nCurLuck )
	{
		m_nCurLuckPoint = nCurLuck;
		
		// Shifts the number left as it gains digits so it stays centred: x is 58 for one digit, 49
		// for two, 40 for three and 32 for four or more.
		if(m_nCurLuckPoint>=1000)
		{
			m_kTextureNumberTitle.transform.localPosition = new Vector3(32.0f, 46.0f, -9.0f);
		}else if( m_nCurLuckPoint>=100 )
		{
			m_kTextureNumberTitle.transform.localPosition = new Vector3(40.0f, 46.0f, -9.0f);
		}else if( m_nCurLuckPoint>=10 )
		{
			m_kTextureNumberTitle.transform.localPosition = new Vector3(49.0f, 46.0f, -9.0f);
		}else
			m_kTextureNumberTitle.transform.localPosition = new Vector3(58.0f, 46.0f, -9.0f);
		
		m_kTextureNumberTitle.SetNumber(m_nCurLuckPoint,-0.24f);
		m_kMatLuckFx.material.SetFloat("_Progress", (m_nCurLuckPoint / (float)m_nMaxLuckPoint));		
	}
	
	private void OnLotteryOne()
	{
		if( m_kConfigItem == null )
			return;
		
		if( m_bAniPlaying )
			return;
		
		string strInfo = SYSInfoSystem.Instance().CheckResource(m_kConfigItem.nLotCostCount,(ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		// When short of the draw currency and a shop entry exists, offers to open the purchase
		// screen instead of only showing the shortage text.
		if( !string.IsNullOrEmpty(strInfo) )
		{
			if( m_kShopItem != null )
			{
				string strResName = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
				Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop02,strResName),new UIMessageBoxConfirm.OnConfirm(OnShowBuyGoodsUI));
			}
			else
				SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
			return;
		}
		
		string strLotteryCount = string.Format(ConstString.UI_CardShop_Notice13,m_kConfigItem.nLotCostCount);
		string strResName2 = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		// The confirmation text is filled with the count text, the currency name and the cost.
		if( m_bFirstLottery )
		{
			Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop_Notice12, strLotteryCount, strResName2,m_kConfigItem.nLotCostCount),new UIMessageBoxConfirm.OnConfirm(OnDoLotteryOne));
		}else
			OnDoLotteryOne();
	}
	
	private void OnDoLotteryOne()
	{
		if( m_kConfigItem == null )
			return;
		
		m_bFirstLottery = false;
		Singleton<SYSLotteryCard>.Instance().OnReqTreasureLottery(1,m_kConfigItem.nLotCostCount);
	}
	
	private void OnLotteryTen()
	{
		if( m_kConfigItem == null )
			return;
		
		if( m_bAniPlaying )
			return;
		
		string strInfo = SYSInfoSystem.Instance().CheckResource(m_kConfigItem.nLotCostCount*10,(ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType );
		if( !string.IsNullOrEmpty(strInfo) )
		{
			if( m_kShopItem != null )
			{
				string strResName = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
				Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop02,strResName),new UIMessageBoxConfirm.OnConfirm(OnShowBuyGoodsUI));
			}
			else
				SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
			return;
		}
		
		string strLotteryCount = string.Format(ConstString.UI_CardShop_Notice13,m_kConfigItem.nLotCostCount*10);
		string strResName2 = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kConfigItem.nLotCostType,m_kConfigItem.nLotCostSubType);
		if( m_bFirstLotteryTen )
		{
			Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop_Notice12, strLotteryCount, strResName2,m_kConfigItem.nLotCostCount*10),new UIMessageBoxConfirm.OnConfirm(OnDoLotteryTen));
		}else
			OnDoLotteryTen();
	}
	
	private void OnDoLotteryTen()
	{	
		if( m_kConfigItem == null )
			return;
		
		m_bFirstLotteryTen = false;
		Singleton<SYSLotteryCard>.Instance().OnReqTreasureLottery(1,m_kConfigItem.nLotCostCount*10);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polled every frame because no asset-change message is subscribed here.
		int nTmpFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
		if(m_nAssetsDirtyFlag!=nTmpFlag)
		{
			m_nAssetsDirtyFlag = nTmpFlag;
			RefreshButton();
		}
    }

	/// <summary>
	/// Builds the spin script from the server result, a '|'-separated list of 0-based cell indices.
	/// Two full laps come first, then one segment per result starting where the previous one
	/// stopped. int.Parse throws on any non-numeric piece.
	/// </summary>
	void OnPlayRewardAnimation( string strListReward )
	{
		m_kListAnimation.Clear();
		
		TreasureAniData kAniData = GetFullRoundAni();
		m_kListAnimation.Add(kAniData);
		// The same full-lap segment is added twice, giving two laps before the real results;
		// OnPlayAni treats segments 0 and 1 as warm-up laps.
		m_kListAnimation.Add(kAniData);
		
		int nStartIndex = -1;
		string[] strTmp = strListReward.Split('|');
		List<int> kListResult = new List<int>();
		for(int i=0;i<strTmp.Length;i++)
		{
			kListResult.Add(int.Parse(strTmp[i]));
		}
		
		for(int i=0;i<kListResult.Count;i++)
		{
			TreasureAniData kAniData2 = new TreasureAniData();
			if( nStartIndex<0 )
				nStartIndex = 0;
			
			kAniData2.m_nStartIndex = nStartIndex;
			int nEndIndex = kListResult[i];
			
			// The selector only moves forward, so a target at or behind the start is reached by
			// wrapping. For example, from 5 to 3 the end becomes 14+3=17, and the walk covers
			// 5..17, where 17 shows cell 3.
			if( nEndIndex<=kAniData2.m_nStartIndex )
				kAniData2.m_nEndIndex = m_kArrGridPos.Length + nEndIndex;
			else
				kAniData2.m_nEndIndex = nEndIndex;
			
			nStartIndex =  nEndIndex;
			// 0.005 s per step makes each segment a fast sweep.
			kAniData2.m_fSpeed = 0.005f;
			
			m_kListAnimation.Add(kAniData2);
		}
		
		StartCoroutine("OnPlayAni");
		
	}
	
	IEnumerator OnPlayAni()
	{
		// Mutes the scene music and loops the spin sound for the whole playback.
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once,"UIAudio/Lottery/whirl",true);
		
		m_bAniPlaying = true;
		for(int j=0;j<m_kListAnimation.Count;j++)
		{
			int nLastIndex = -1;
			// Steps can exceed 13 on wrapped segments; subtracting the ring length maps them back
			// to a real cell.
			for(int i=m_kListAnimation[j].m_nStartIndex;i<=m_kListAnimation[j].m_nEndIndex;++i)
			{
				int nIndex = i;
				if( nIndex >= m_kArrGridPos.Length )
				{
					nIndex = i - m_kArrGridPos.Length;
				}
				
				if( !m_kObjSelect.activeSelf )
				{
					m_kObjSelect.SetActive(true);	
				}
				
				m_kObjSelect.transform.localPosition = m_kArrGridPos[nIndex];
				// The target step records the landing cell and does not wait, so the pause
				// afterwards is set by fSpace and the rare effects.
				if( m_kListAnimation[j].m_nEndIndex == i)
				{
					nLastIndex = nIndex;
				}else
					yield return new WaitForSeconds(m_kListAnimation[j].m_fSpeed);
			}
			
			float fSpace = 0.005f;
			// Warm-up laps (j 0 and 1) barely pause, while each real result holds for 0.8 s.
			if( j>=2 )
			{
				fSpace = 0.8f;
			}
			
			m_kSciptAni.enabled = true;
			m_kSciptAni.Play(true);
			
			// CSV rows are 1-based, hence landing cell + 1.
			CSVTreasureLottery.Item kItem = CSVTreasureLottery.Instance().GetItem(nLastIndex+ 1);
			if( kItem == null )
				yield return null;
			
			// On a rare landing, the rare effect appears over that cell, and the luck-max effect
			// follows 0.2 s later.
			if( j >= 2 && kItem.nIsRare == 1 )
			{
				m_kFxGetRare.transform.localPosition = m_kArrGridPos[nLastIndex];
				OnShowFx(m_kFxGetRare);
				yield return new WaitForSeconds(0.2f);
				OnShowFx(m_kFxLuckMax);
				yield return new WaitForSeconds(0.5f);
			}
			
			yield return new WaitForSeconds(fSpace);
			m_kSciptAni.alpha = 1.0f;
			m_kSciptAni.enabled = false;
			
			if( j >= 2 )
			{
				int nTmpLuckPoint = 0;
				// A rare landing with luck already within nAddLuck of the max resets luck to 0;
				// otherwise luck grows by nAddLuck. For example, with max 100 and add 10, 90
				// resets to 0 while 80 becomes 90. This local value is only for display until
				// RefreshUI reloads the server value.
				if( kItem.nIsRare == 1 && m_nCurLuckPoint >= m_nMaxLuckPoint-m_kConfigItem.nAddLuck )
					nTmpLuckPoint = 0;
				else
					nTmpLuckPoint = m_nCurLuckPoint + m_kConfigItem.nAddLuck;
				RefreshLuckPoint(nTmpLuckPoint);
			}
		}
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once,"UIAudio/Lottery/select",false);
		
		// Clears the busy flag and releases delayed rewards before redrawing the pool from the
		// latest data.
		OnFinishAni();
		RefreshUI();

		// Waits one frame after the select sound starts before resuming the scene music.
		yield return null;
		AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
	}
	
	/// <summary>
	/// End index equals the ring length, so the walk covers 0..14 and the last step wraps back onto
	/// cell 0, a full lap ending where it began.
	/// </summary>
	private TreasureAniData GetFullRoundAni()
	{
		TreasureAniData kAniData = new TreasureAniData();
		kAniData.m_nStartIndex = 0;
		kAniData.m_nEndIndex = m_kArrGridPos.Length;
		kAniData.m_fSpeed = 0.005f;
		return kAniData;
	}
	
	public void OnShowFx(GameObject kObjFx)
	{
		// Turning the effect off then on restarts it even if it is already showing.
		kObjFx.SetActive(false);
		kObjFx.SetActive(true);
	}
	
	private void OnShowBuyGoodsUI()
	{
		GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BuyPluralGoods, false);
		// Places the purchase screen one unit in front of the main panel on z so it draws on top.
		kUI.transform.localPosition = this.m_kPanelMain.transform.localPosition + new Vector3(0.0f,0.0f,-1.0f);
		UIBuyPluralGoods kScript = kUI.GetComponent<UIBuyPluralGoods>();
		if( m_kShopItem == null )
			return;
		
		kScript.SetData((ERewardType)m_kShopItem.nType,m_kShopItem.nSubType,0,0,m_kShopItem.nPrice,ERewardType.RT_Money);
	}
}
