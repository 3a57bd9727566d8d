/*
 * Shows the result of a dispatch adventure event in one of three panels. Update polls the
 * DTI_DispatchCompleteEvent dirty flag. When the flag changes, it fetches the pending event show
 * and either closes the UI for id 0 or passes the id to SetAdventureInfo. SetAdventureInfo reads
 * the CSVEvent row and hands its success show id to StartEventShow. StartEventShow hides all
 * panels, opens the one matching the show type with the parameters given to SetParams, and starts
 * a delayed sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sanguoprotocol;

/*
 云游事件
 * 
 */
public class UIEvent : MonoBehaviour 
{
    public GameObject m_kPanelMail;
	public GameObject m_kPanelPic;
	public GameObject m_kPanelDia;
	
	/// <summary>
	/// Holder for an id set by callers through SetDispatchGuid; nothing in this class uses it
	/// otherwise.
	/// </summary>
	private int m_nGuid = SYSCardSystem.INVALID_GUID;
	
	private string m_strEventTitle;
	
	private List<string> m_kListParam = new List<string>();
	/// <summary>
	/// Captured when the component is created, so Update reacts only to changes that happen
	/// afterwards.
	/// </summary>
	private int m_nResultFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_DispatchCompleteEvent);
	
	private bool bBigEvent;

	private float m_fEffectDelay;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
	
        
	}
	
	// Update is called once per frame
	void Update () 
	{
		int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_DispatchCompleteEvent);
		// The stored flag advances only after a nonzero show id; a null show leaves it stale, so
		// the check repeats on the next frame.
		if (m_nResultFlag != flag)
		{
			SCNotifyEventShow show = Singleton<SysAdventureEvent>.Instance().OnGetDispatchEventShow();
			if (show != null)
			{
				int Id = (int)show.event_show;
				if (Id == 0)
				{
					Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Event);
					return;
				}
				else
				{
					SetAdventureInfo(Id);
					m_nResultFlag = flag;
				}
			}	
		}
	}
	
	public void SetAdventureInfo(int nId)
	{
		CSVEvent.Item item = CSVEvent.Instance().GetItem(nId);
		if (item == null)
		{
			return;
		}

		// Any nonzero nPostEvent marks a big event.
		bBigEvent = item.nPostEvent != 0 ?	 true : false;
        
		StartEventShow(item.nSuccessShowID);

		m_strEventTitle = item.name;
	}
	
	public bool GetBigEventFlag()
	{
		return bBigEvent;
	}

	public void SetDispatchGuid(int nId)
    {
        m_nGuid = nId;
    }
    
    public void SetParams(List<string> strParams)
    {
        m_kListParam = strParams;
    }

    public int GetDispatchGuid()
    {
        return m_nGuid;
    }

	public string GetEventName()
	{
		return m_strEventTitle;
	}

	/// <summary>
	/// Show types map as 1 dialog, 2 mail, 3 picture; any other type leaves all panels hidden,
	/// though its sound still plays.
	/// </summary>
	public void StartEventShow(int nId)
    {
		m_kPanelMail.SetActive(false);
		m_kPanelPic.SetActive(false);
		m_kPanelDia.SetActive(false);
        
        CSVEventShow.Item stEventShow = CSVEventShow.Instance().GetItem(nId); 
        if (stEventShow == null)
        {
            return;
        }

        // The sound settings go into fields because the coroutine is started by name and takes no
        // arguments.
        SetSoundParam(stEventShow.strSoundPath, stEventShow.fSoundDelay);
        StartCoroutine("PlayEventSound");
        switch (stEventShow.nType)
        {
            case 2:
				m_kPanelMail.GetComponent<UIAdventureMail>().SetData(nId, m_kListParam);
                m_kPanelMail.SetActive(true);
                break;
            case 3:
				m_kPanelPic.GetComponent<UIAdventurePic>().SetData(nId, m_kListParam);
                m_kPanelPic.SetActive(true);
                break;
            case 1:
				m_kPanelDia.GetComponent<UIAdventureDia>().SetData(nId, m_kListParam);
                m_kPanelDia.SetActive(true);
                break;
        }
    }

    string m_strSoundName = string.Empty;
    float m_fSoundDelay;

    private void SetSoundParam(string name, float time)
    {
        m_strSoundName = name;
        m_fSoundDelay = time;
    }

    /// <summary>
    /// Waits the configured delay, plays the stored sound once, then clears the fields.
    /// </summary>
    IEnumerator PlayEventSound()
    {
        yield return new WaitForSeconds(m_fSoundDelay);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Event, m_strSoundName, false, 1.0f, null);

        SetSoundParam(string.Empty, 0.0f);
    }

	void OnDestroy()
	{
	}
    
    
}
