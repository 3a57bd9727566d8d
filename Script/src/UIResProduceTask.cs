/*
 * Drives the resource task panel, which has two tabs (free tasks and tasks in progress) and a
 * detail view. m_kTaskData chooses the view: when null, RefreshUI rebuilds the list; when set, it
 * hands the task to the detail panel. SetSelectTask sets it. Closing, or an MN_ResState_Update
 * message, clears it and returns to the list. Refreshing the task list asks for confirmation: it
 * is free while the refresh count is under the configured free count and is checked against the
 * money charge after that.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIResProduceTask : MonoBehaviour
{
	public UIPanel m_kPanelAnimation;

	public GameObject m_kBtnClose;
	public GameObject m_kBtnRefresh;
	public UITexture m_kTexRefreshBg;

	public UIGrid m_kGrid;
	public UIResProduceTaskItem m_kItem;
	public GameObject m_kObjMain;
	public UILabel m_kLabRefreshCount;

	public UIResProduceTaskeDetail m_kPanelDetail;
	public GameObject m_kPanelList;

	public GameObject m_kBtnFreeTask;
	public GameObject m_kBtnMyTask;
	public UISprite m_kSprFreeTask;
	public UISprite m_kSprMyTask;
	public UILabel m_kLabFreeTask;
	public UILabel m_kLabMyTask;
	public SpringPanel m_kSpringPanel;

	public UILabel m_kLabRewardNotice;

	private sanguoprotocol.ResTask m_kTaskData;

	private List<UIResProduceTaskItem> m_kListItem = new List<UIResProduceTaskItem>();

	/// <summary>
	/// The free tab is shown when the panel first opens.
	/// </summary>
	private ETaskShowType m_eShowType = ETaskShowType.ETST_Free;

	private void Update()
	{
		if( null == m_kPanelAnimation ) return;
		// clipRange.z is the NGUI clip width. Main content shows only while the animated panel is
		// at least 810 wide.
		if (m_kPanelAnimation.clipRange.z >= 810f)
		{
			if (!m_kObjMain.activeSelf)
			{
				m_kObjMain.SetActive(true);
			}
		}
		else
		{
			if (m_kObjMain.activeSelf)
			{
				m_kObjMain.SetActive(false);
			}
		}
	}

	private void Start()
	{
		UIEventListener.Get( m_kBtnClose ).onClick = OnClose;
		UIEventListener.Get( m_kBtnRefresh ).onClick = OnRefresh;
		UIEventListener.Get( m_kBtnFreeTask ).onClick = OnChangePanel;
		UIEventListener.Get( m_kBtnMyTask ).onClick = OnChangePanel;

		// Added in Start and removed in OnDestroy; the two calls must stay paired.
		MessageHelper.AddListener (MessageName.MN_ResState_Update,UpdateTask);
	}

	private void OnChangePanel( GameObject kGo )
	{
		if( kGo == m_kBtnFreeTask )
			m_eShowType = ETaskShowType.ETST_Free;
		else if( kGo == m_kBtnMyTask )
			m_eShowType = ETaskShowType.ETST_Process;

		RefreshUI ();
	}

	private void OnDestroy()
	{
		MessageHelper.RemoveListener (MessageName.MN_ResState_Update,UpdateTask);
	}

	private void OnClose( GameObject kGo )
	{
		// Cleared first so RefreshUI takes the list branch. Closing from the detail view returns
		// to the list; closing from the list hides the panel.
		m_kTaskData = null;
		if( m_kPanelList.activeSelf )
			gameObject.SetActive( false );
		else
		{
			m_kPanelDetail.CloseDetail();
			RefreshUI();
		}
	}

	public void SetData()
	{
		gameObject.SetActive( true );
		RefreshUI ();
	}

	private void UpdateTask()
	{
		// Any selected task is dropped on a state update, so the list is rebuilt from fresh data.
		if( null != m_kTaskData )
		{
			m_kTaskData = null;
		}
		RefreshUI ();
	}

	private void RefreshUI()
	{
		if (null == m_kTaskData) 
		{
			List<sanguoprotocol.ResTask> listTask = Singleton<SysResProduce>.Instance ().GetResTaskByType (m_eShowType);
			
			// The template item stays hidden. Clones are added under the grid by
			// NGUITools.AddChild and kept for reuse.
			m_kItem.gameObject.SetActive (false);
			if (m_kListItem.Count < listTask.Count) 
			{
				int iAdd = listTask.Count - m_kListItem.Count;
				for (var i = 0; i < iAdd; ++i) 
				{
					GameObject goTask = NGUITools.AddChild (m_kGrid.gameObject, m_kItem.gameObject);
					UIResProduceTaskItem kItem = goTask.GetComponent<UIResProduceTaskItem> ();
					m_kListItem.Add (kItem);
				}
			}
			
			for (var i = 0; i < m_kListItem.Count; ++i) {
				if (i < listTask.Count) {
					m_kListItem [i].SetData (listTask [i], i);
				} else {
					m_kListItem [i].gameObject.SetActive (false);
				}
			}
			
			m_kGrid.repositionNow = true;
			m_kLabRefreshCount.text = string.Format(ConstString.UI_ResProduceNotice04,Singleton<SysResProduce>.Instance ().GetCurRefreshCount ());
			
			m_kPanelList.SetActive (true);
			m_kPanelDetail.gameObject.SetActive (false);
			
			// The selected tab gets the icon_button01_tex sprite, a light fill, dark text and 1.2
			// scale. The other tab gets the reverse.
			if( m_eShowType == ETaskShowType.ETST_Free )
			{
				m_kSprFreeTask.spriteName = "icon_button01_tex";
				m_kSprFreeTask.color = new Color(1.0f,240.0f/255,216.0f/255);
				m_kLabFreeTask.color = new Color(141.0f/255,84.0f/255,60f/255f);
				
				m_kSprMyTask.spriteName = "icon_button02_tex";
				m_kSprMyTask.color = new Color(141.0f/255,84.0f/255,60f/255f);
				m_kLabMyTask.color = new Color(1.0f,240.0f/255,216.0f/255);
				
				m_kBtnFreeTask.transform.localScale = new Vector3(1.2f,1.2f,1.0f);
				m_kBtnMyTask.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			}
			else
			{
				m_kSprFreeTask.spriteName = "icon_button02_tex";
				m_kSprFreeTask.color = m_kSprMyTask.color = new Color(141.0f/255,84.0f/255,60f/255f);
				m_kLabFreeTask.color = new Color(1.0f,240.0f/255,216.0f/255);
				
				m_kSprMyTask.spriteName = "icon_button01_tex";
				m_kSprMyTask.color = new Color(1.0f,240.0f/255,216.0f/255);
				m_kLabMyTask.color = new Color(141.0f/255,84.0f/255,60f/255f);
				
				m_kBtnFreeTask.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				m_kBtnMyTask.transform.localScale = new Vector3(1.2f,1.2f,1.0f);
			}
			// Setting the spring target x to 0 and enabling it moves the scroll panel back to its
			// start.
			m_kSpringPanel.target.x = 0;
			m_kSpringPanel.enabled = true;
		} 
		else 
		{
			m_kPanelList.SetActive (false);
			m_kPanelDetail.SetData (m_kTaskData);
		}

		// The refresh button shows only on the free tab. The reward notice shows only on the other
		// tab, when a reward is pending.
		m_kBtnRefresh.SetActive (m_eShowType == ETaskShowType.ETST_Free);
		m_kLabRewardNotice.gameObject.SetActive (m_eShowType != ETaskShowType.ETST_Free && Singleton<SysResProduce>.Instance ().HasTaskRewardNotice());
		UIPromptManager.BindPromptForButton( m_kBtnMyTask, Singleton<SysResProduce>.Instance ().HasTaskRewardNotice(),false );
		// The finished button texture is used when the money check fails or the config row is
		// missing, even if free refreshes remain.
		if (CheckRefreshConditon() != string.Empty)
		{
			string texturename = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalGreen, EButtonState.EBS_Finish);
			RenderUtility.LoadUITexture(m_kTexRefreshBg, texturename, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
		}
		else
		{
			string texturename = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalGreen, EButtonState.EBS_Nomral);
			RenderUtility.LoadUITexture(m_kTexRefreshBg, texturename, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
		}
	}

	public void SetSelectTask(sanguoprotocol.ResTask data)
	{
		m_kTaskData = data;
		
		RefreshUI ();
	}
	
	private void OnRefresh( GameObject kGo )
	{
		string strMsg = ConstString.UI_ResProduceNotice05;
		int iTimes = Singleton<SysResProduce>.Instance ().GetCurRefreshCount ();
		CSVResProductConfig.Item kConfitItem = CSVResProductConfig.Instance ().GetItem (0);
		
		if( null == kConfitItem )
			return;
		
		// Example: with 3 free refreshes, a count of 2 is free. At 3, the money check runs first
		// and the charge is added to the message.
		if( iTimes < kConfitItem.nFreeRefreshCount )
		{
			strMsg += ConstString.UI_ResProduceNotice06;
		}
		else
		{
			if( CheckRefreshConditon() != string.Empty )
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(CheckRefreshConditon());
				return ;
			}
			strMsg += string.Format( ConstString.UI_ResProduceNotice07,kConfitItem.nRefreshCharge );
		}
		
		GameObject goMsg = Singleton<UIManager>.Instance ().ShowConfirmAskUI (strMsg) ;
		goMsg.gameObject.transform.localPosition += new Vector3 (0f, 0f, -1f);
		
		goMsg.GetComponent<UIMessageBoxConfirm> ().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm (OnRefreshTaskConfrim);
		goMsg.GetComponent<UIMessageBoxConfirm> ().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel (OnCloseAskUI);
	}

	private void OnRefreshTaskConfrim()
	{
		Singleton<SysResProduce>.Instance().OnReqRefreshTaskList();
	}

	private void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
	
	/// <summary>
	/// Returns "config error" if config row 0 is missing, otherwise the CheckResource result for
	/// the refresh charge in money. Callers treat an empty string as passing.
	/// </summary>
	private string CheckRefreshConditon()
	{
		CSVResProductConfig.Item pItem = CSVResProductConfig.Instance().GetItem(0);
		if (pItem == null)
		{
			return "config error";
		}
		
		int nDiamondToCheck = pItem.nRefreshCharge;
		return SYSInfoSystem.Instance().CheckResource(nDiamondToCheck, ERewardType.RT_Money, 0);
	}
}
