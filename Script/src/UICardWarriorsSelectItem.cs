/*
 * Shows one warrior choice. SetData gets the card's advance level for this slot and loads the CSV
 * row for this type at that level, or level 1 when not advanced. It fills the name, level,
 * percentage labels, description and picture. It then picks a state: locked if the advance level
 * is below the row's level, in use if the card's advanced tech type matches this row, otherwise
 * unlocked. Clicking forwards the row to the main panel's detail view.
 */
using UnityEngine;

public class UICardWarriorsSelectItem : MonoBehaviour
{
	public UICardWarriorsOpreation m_kMainUI;
	public UILabel m_kLabWarriroName;
	public UILabel m_kLabWarriorLevel;
	public UILabel m_kLabWuli;
	public UILabel m_kLabZhili;
	public UILabel m_kLabBingli;
	public UILabel m_kLabWarriorDesc;
	public GameObject m_kObjAttr;
	public UITexture m_kTexWarrior;
	public GameObject m_kFxLock;
	public GameObject m_kFxOpen;
	public GameObject m_kFxUsing;


	int m_nGuid = SYSCardSystem.INVALID_GUID;
	CSVSoldireTech.Item m_kItem;

	/// <summary>
	/// Set by MN_UnLockWarrior and cleared by the next unlocked, not-in-use render, so the open
	/// effect and sound play once.
	/// </summary>
	bool bLocked = false;
	void Awake()
	{
		MessageHelper.AddListener(MessageName.MN_UnLockWarrior,OnLockWarrior);
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener(MessageName.MN_UnLockWarrior,OnLockWarrior);
	}

	void OnLockWarrior()
	{
		bLocked = true;
	}

	public void SetData(int nType,int nGuid,int nIndex)
	{
		if (nGuid == SYSCardSystem.INVALID_GUID)
		{
			return;
		}
		
		m_nGuid = nGuid;
    	
		// All three effects are reset first, so only the chosen state's effect ends up on.
		m_kFxLock.SetActive(false);
		m_kFxOpen.SetActive(false);
		m_kFxUsing.SetActive(false);

		int nAdvLevel = Singleton<SysTrainingWarrior>.Instance().GetCardWarriorAdvLevel(m_nGuid,nIndex);


		CSVSoldireTech.Item kItem;

		if (nAdvLevel == 0)
		{
			kItem = Singleton<SysTrainingWarrior>.Instance().GetTrainingTechCSVItem(nType,1);
		}
		else
		{
			kItem = Singleton<SysTrainingWarrior>.Instance().GetTrainingTechCSVItem(nType, nAdvLevel);
		}

		if (kItem == null)
		{
			return;
		}

		m_kItem = kItem;

		m_kLabWarriroName.text = m_kItem.strName;
		m_kLabWarriorLevel.text = m_kItem.nLevel.ToString();
		m_kLabWuli.text = "+" + m_kItem.nWuli.ToString() + "%";
		m_kLabZhili.text = "+" + m_kItem.nZhili.ToString() + "%";
		m_kLabBingli.text = "+" + m_kItem.nBing.ToString() + "%";
		m_kLabWarriorDesc.text = m_kItem.strWarriorDesc;
		RenderUtility.LoadUITexture(m_kTexWarrior,kItem.strTexName);
		m_kTexWarrior.MakePixelPerfect();
		// After MakePixelPerfect, a picture wider than 256 is forced to a fixed 450×450 scale.
		if (m_kTexWarrior.transform.localScale.x > 256)
		{
			m_kTexWarrior.transform.localScale = new Vector3(450,450,1);
		}

		if (nAdvLevel >= m_kItem.nLevel)
		{
			int nType1 = Singleton<SysTrainingWarrior>.Instance().GetCardTrainingAdvTechType(m_nGuid);
			// A row matching the card's advanced tech type is the one in use; other unlocked rows
			// are dimmed.
			if (nType1 != kItem.nType)
			{
				if (bLocked)
				{
					m_kTexWarrior.color = new Color(0.5f,0.5f,0.5f);
					m_kFxLock.SetActive(false);
					m_kFxOpen.SetActive(true);
					m_kFxUsing.SetActive(false);

					// Sounds play only while the main panel is active, so refreshes while it is
					// hidden stay silent.
					if (m_kMainUI.gameObject.activeSelf)
						AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once,"UIAudio/Training/UnLockWarrior",false,1f,null);

					bLocked = false;
				}
				else
				{
					m_kTexWarrior.color = new Color(0.5f,0.5f,0.5f);
					m_kFxLock.SetActive(false);
					m_kFxOpen.SetActive(false);
					m_kFxUsing.SetActive(false);
				}
			}
			else
			{
				m_kTexWarrior.color = new Color(1,1,1);
				m_kFxLock.SetActive(false);
				m_kFxOpen.SetActive(false);
				m_kFxUsing.SetActive(true);

				if (m_kMainUI.gameObject.activeSelf)
					AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once,"UIAudio/Training/Using",false,1f,null);

				m_kLabWarriorDesc.gameObject.SetActive(true);
			}

			m_kLabWarriorLevel.gameObject.SetActive(true);

		}
		else
		{
			m_kTexWarrior.color = new Color(0.5f,0.5f,0.5f);
			m_kFxLock.SetActive(true);
			m_kFxOpen.SetActive(false);
			m_kFxUsing.SetActive(false);
			m_kLabWarriorDesc.gameObject.SetActive(true);

			m_kLabWarriorLevel.gameObject.SetActive(false);
		}

		// The attribute object is hidden in every state.
		m_kObjAttr.gameObject.SetActive(false);
		
		this.gameObject.SetActive(true);
	}
	
	void HideLock()
	{
		m_kFxLock.SetActive(false);
	}
	
	public void OnClick()
	{
		// Passes the row stored by the last SetData that found one.
		m_kMainUI.SelectWarrior(m_kItem);
	}
}
