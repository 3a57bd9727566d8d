/*
 * Shows the pre-battle panel for a resource-produce plunder target, read from the PvP data object.
 * SetData checks the battle type and fills the panel from the level tables (NPC) or from the
 * server's PvP info (player). It also stores the request id and battle type that OnFight later
 * passes to the formation scene. Portrait and reward icons are built once, kept in lists and
 * reused on later refreshes, with unused ones hidden. Changing the target runs a card soul check,
 * then a confirmation dialog, then a new-target request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIResProduceFight : MonoBehaviour
{
    /// <summary>
    /// Number of portrait slots built. RefreshNPCUI maps slots 0 to 4 onto nWarrior0 to nWarrior4,
    /// so its switch matches this count.
    /// </summary>
    private const int Max_Warriors_Count = 5;
	public UILabel m_kLabName;
	public UILabel m_kLabZhanli;
	public UILabel m_kLabNeedCardSoul;

	public UIGrid m_kGrid;

	public GameObject m_kBtnClose;
	public GameObject m_kBtnChangeTarget;
	public GameObject m_kBtnFight;

	public GameObject m_kObjTask;
	public UIGrid m_kTaskGrid;

	public GameObject m_kObjTitle1;
	public GameObject m_kObjTitle2;

	/// <summary>
	/// Holds info.nid for a player target or the level id for an NPC target. OnFight sends it to
	/// EnterBuzhenScene, so SetData must run before the fight button is used.
	/// </summary>
	private int m_iReqID;
	private EBattleType m_eType;

	/// <summary>
	/// The icon and portrait lists only grow. Widgets are reused across refreshes and hidden when a
	/// refresh needs fewer.
	/// </summary>
	private List<UIResIcon> m_kListResIcon = new List<UIResIcon>();
	private List<UIPortraitById> m_kHeadList = new List<UIPortraitById>();

	private void Start()
	{
		UIEventListener.Get( m_kBtnChangeTarget ).onClick = OnChangeTarget;
		UIEventListener.Get( m_kBtnFight ).onClick = OnFight;
		UIEventListener.Get( m_kBtnClose ).onClick = OnClose;
	}

	private void OnDestroy()
	{

	}

	public void SetData()
	{
        // Guide 7 is shown before the data check, so it appears even when no PvP data exists.
        if (!PlayerData.Instance().IsGuideFinish(7))
        {
            Game.Instance().GetGuide().Show(7, gameObject);
        }

		sanguoprotocol.SCPvPInfo msg = PlayerData.Instance().GetDataObject<sanguoprotocol.SCPvPInfo>( DataTypeIndex.DTI_PVP );
		// Without PvP data the panel keeps its previous active state and titles.
		if( null == msg )
		{
			return;
		}

		m_eType = (EBattleType)msg.battleType;

		if( m_eType == EBattleType.EBT_PlunderPVEBattle )
		{
			RefreshNPCUI( msg.ntargetplayerid );
			m_kObjTitle1.SetActive( false );
			m_kObjTitle2.SetActive( true );
		}
		else
		{
			RefreshPlayerUI();
			m_kObjTitle1.SetActive( true );
			m_kObjTitle2.SetActive( false );
		}

		gameObject.SetActive( true );
	}

	private void RefreshPlayerUI()
	{
		sanguoprotocol.SCPvPInfo info = PlayerData.Instance().GetDataObject<sanguoprotocol.SCPvPInfo>( DataTypeIndex.DTI_PVP );
		if( null == info )
		{
			return;
		}

		m_iReqID = info.nid;
		// Combat power is twice the sum of three stats. Example: force 10, intelligence 20, troops
		// 30 gives (10+20+30)*2 = 120.
		int ZhanLi = (info.force + info.intelligence + info.troops)*2;
		m_kLabZhanli.text = string.Format(ConstString.UI_ResProduceNotice36,ZhanLi);
		// An empty name is replaced with a random one and written back into the shared info
		// object, so OnFight later reads the same name. The integer overload of Random.Range
		// excludes its upper bound, giving 1 to 5.
		if( info.strName == string.Empty )
		{
			info.strName = SYSNameSystem.Instance ().GetRandomName (UnityEngine.Random.Range (1, 6));
		}
		m_kLabName.text = string.Format(ConstString.PlunderNameFormat,info.strName.ToString (),ConstString.ResourceProduce) ;
		// Portraits are created only on the first refresh; later calls reuse the same five.
		if( m_kHeadList.Count < 1 )
		{
			for( int i = 0;i < Max_Warriors_Count;i++ )
			{
				UIPortraitById kUIPortraitById = UICardFactory.GetUIPortraitById();
				kUIPortraitById.transform.parent = m_kGrid.gameObject.transform;
				kUIPortraitById.transform.localScale = new Vector3( 0.8f,0.8f,1.0f );
				kUIPortraitById.transform.localPosition = new Vector3( 0f,0f,0f );
				m_kHeadList.Add( kUIPortraitById );
			}
		}

		for( int i = 0;i < m_kHeadList.Count;i++ )
		{
			// A slot shows only if a warrior entry exists at that index. Troop info with a
			// positive card id gives a full card; otherwise only the table card id is shown.
			if( i < info.kWarriorInfo.Count && info.kWarriorInfo[i] != null )
			{
				if( info.kWarriorInfo[i].kTroopInfo != null && info.kWarriorInfo[i].kTroopInfo.cardID > 0 )
				{
					m_kHeadList[i].SetCard( SYSCardSystem.ParseOneCardFromProto( info.kWarriorInfo[i].kTroopInfo ) );
				}
				else
				{
					m_kHeadList[i].SetId( info.kWarriorInfo[i].csvcardid );
				}
				m_kHeadList[i].gameObject.SetActive( true );
			}
			else m_kHeadList[i].gameObject.SetActive( false );
		}
		m_kGrid.repositionNow = true;

		// task
		List<ResData> listResData = new List<ResData>();
		// The card soul reward from info.resourcevalue is always inserted at index 0, ahead of any
		// task rewards.
		ResData kResData = SYSInfoSystem.Instance().SetNewResData( ERewardType.RT_CardSoul,0,0,info.resourcevalue );
		
		// The cap defaults to 1000 and is raised by one after the insert, so the card soul entry
		// is not counted against it. Example: maxLevel 2 becomes 3, and icons 0, 1 and 2 are shown
		// (card soul plus two task rewards).
		int maxLevel = 1000;
		if( null != info.targetPlunderInfo )
		{
			int taskId = info.targetPlunderInfo.csvTaskId;
			if (info.targetPlunderInfo.maxLevel != 0) 
			{
				maxLevel = info.targetPlunderInfo.maxLevel;
			}
			
			listResData = Singleton<SysResProduce>.Instance().GetTaskRewardById( taskId,1 );
		}
		listResData.Insert( 0,kResData );
		maxLevel++;
		// The icon pool grows to fit the list. Example: 2 icons and 4 entries adds 2 icons.
		if( m_kListResIcon.Count < listResData.Count )
		{
			int iAdd = listResData.Count - m_kListResIcon.Count;
			for( int i = 0;i < iAdd; ++i )
			{
				UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
				kIcon.transform.parent = m_kTaskGrid.gameObject.transform;
				kIcon.transform.localPosition = new Vector3( 0f,0f,-5f );
				kIcon.transform.localScale = new Vector3( 0.7f,0.7f,1f );
				m_kListResIcon.Add( kIcon );
			}
		}
		for( int i = 0;i < m_kListResIcon.Count; ++i )
		{
			if( i < listResData.Count && i < maxLevel  )
			{
				m_kListResIcon[i].SetResData( listResData[i] );
				m_kListResIcon[i].SetTip( 1, ETipPosititon.ETC_Zero );
			}
			else
			{
				m_kListResIcon[i].gameObject.SetActive( false );
			}
		}
		m_kTaskGrid.repositionNow = true;
		m_kObjTask.gameObject.SetActive( true );

		// The cost label uses the same GetFightPayRes value that OnChangeTarget checks.
		m_kLabNeedCardSoul.text = Singleton<SysResProduce>.Instance().GetFightPayRes().ToString();
	}

	private void RefreshNPCUI( int nLevelId )
	{
		CSVLevel.Item kItem = CSVLevel.Instance().GetItem( nLevelId );
		if( null == kItem )
		{
			return;
		}

		m_iReqID = nLevelId;

		int ZhanLi = Singleton<SYSLevelSystem>.Instance ().GetLevelNPCZhanli (nLevelId);
		m_kLabZhanli.text = string.Format(ConstString.UI_ResProduceNotice36,ZhanLi);

		// The bracketed hex prefix is an NGUI color tag for the label text.
		m_kLabName.text = "[fed655]" + kItem.strSectionName;
		// On a LAN connection the level id is appended to the name.
		if( SYSServerSystem.Instance().BeConnectLan )
			m_kLabName.text += "  debug:" + nLevelId;
		
		if( m_kHeadList.Count < 1 )
		{
			for( int i = 0;i < Max_Warriors_Count;i++ )
			{
				UIPortraitById kUIPortraitById = UICardFactory.GetUIPortraitById();
				kUIPortraitById.transform.parent = m_kGrid.gameObject.transform;
				kUIPortraitById.transform.localScale = new Vector3( 0.8f,0.8f,1.0f );
				kUIPortraitById.transform.localPosition = new Vector3( 0f,0f,0f );
				m_kHeadList.Add( kUIPortraitById );
			}
		}

		for( int i = 0;i < m_kHeadList.Count;i++ )
		{
			int nCardId = 0;
			switch( i )
			{
				case 0:nCardId = kItem.nWarrior0;break;
				case 1:nCardId = kItem.nWarrior1;break;
				case 2:nCardId = kItem.nWarrior2;break;
				case 3:nCardId = kItem.nWarrior3;break;
				case 4:nCardId = kItem.nWarrior4;break;
			}
			
			// A zero warrior id hides the slot. A nonzero id is looked up in the level warriors
			// table for its quality and sprite.
			if( nCardId != 0 )
			{
				CSVLevelWarriors.Item warriorItem = CSVLevelWarriors.Instance().GetItem( nCardId );
				m_kHeadList[i].SetFakeCard( warriorItem.nQuality,warriorItem.strSprite );
			}
			else m_kHeadList[i].gameObject.SetActive( false );
		}
		m_kGrid.repositionNow = true;
		
		// task
		List<ResData> listResData = Singleton<SYSLevelSystem>.Instance().GetLevelReward( nLevelId );
		if( m_kListResIcon.Count < listResData.Count )
		{
			int iAdd = listResData.Count - m_kListResIcon.Count;
			for( int i = 0;i < iAdd; ++i )
			{
				UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
				kIcon.transform.parent = m_kTaskGrid.gameObject.transform;
				kIcon.transform.localPosition = new Vector3( 0f,0f,-5f );
				kIcon.transform.localScale = new Vector3( 0.7f,0.7f,1f );
				m_kListResIcon.Add( kIcon );
			}
		}
		for( int i = 0;i < m_kListResIcon.Count; ++i )
		{
			if( i < listResData.Count )
			{
				m_kListResIcon[i].SetResData( listResData[i] );
				m_kListResIcon[i].SetTip( 1, ETipPosititon.ETC_Zero );
			}
			else
			{
				m_kListResIcon[i].gameObject.SetActive( false );
			}
		}
		m_kTaskGrid.repositionNow = true;
		
		m_kLabNeedCardSoul.text = Singleton<SysResProduce>.Instance().GetFightPayRes().ToString();
	}

	private void OnChangeTarget( GameObject kGo )
	{
		// The cost is checked before the dialog is shown. Any non-empty result from CheckResource
		// is shown as a notice and ends the handler.
		int nCount = Singleton<SysResProduce>.Instance ().GetFightPayRes ();
		string strError = SYSInfoSystem.Instance ().CheckResource (nCount, ERewardType.RT_CardSoul, 0);
		
		if (strError != string.Empty) {
			SYSInfoSystem.Instance ().AddUIMessageNotice (strError);
			return;
		}

		GameObject goMsg = Singleton<UIManager>.Instance ().ShowConfirmAskUI (string.Format(ConstString.UT_ResProduce11,nCount)) ;
		goMsg.gameObject.transform.localPosition += new Vector3 (0f, 0f, -1f);

		// Handlers are attached to the dialog returned by ShowConfirmAskUI. Confirm sends the
		// target request; cancel closes the dialog.
		goMsg.GetComponent<UIMessageBoxConfirm> ().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm (DoChangeTarget);
		goMsg.GetComponent<UIMessageBoxConfirm> ().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel (OnCloseAskUI);
	}

	private void DoChangeTarget()
	{
		// Only sends the find-target request; this panel does not refresh itself here.
		Singleton<SysResProduce>.Instance ().OnReqFindTarget ();
	}

	private void OnFight( GameObject kGo )
	{
		sanguoprotocol.SCPvPInfo info = PlayerData.Instance().GetDataObject<sanguoprotocol.SCPvPInfo>( DataTypeIndex.DTI_PVP );
		if( null == info )
		{
			return;
		}
		
		// Collects the opponent's table card ids in order, skipping non-positive ones, for the
		// blue side's formation header.
		List<int> buzhenList = new List<int>();
		string strName = string.Empty;
		if( null != info.kWarriorInfo )
		{
			for( int i = 0;i < info.kWarriorInfo.Count;i++ )
			{
				if( info.kWarriorInfo[i].csvcardid > 0 )
				{
					buzhenList.Add( info.kWarriorInfo[i].csvcardid );
				}
			}
			strName = info.strName;
		}

		// Enters the formation scene before setting the blue side header data, using the type and
		// id stored by SetData.
		Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(m_eType, m_iReqID, false,false,false,0);
		Singleton<SYSBuzhen>.Instance ().SetBuzhenDataHead (ESide.SIDE_Blue,strName,buzhenList,-1);
	}

	private void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance ().OnCloseConfirmAskUI ();
	}
	
	private void OnClose( GameObject kGo )
	{
		// Only hides the panel; pooled portraits and icons stay for the next SetData.
		gameObject.SetActive( false );
	}
}
