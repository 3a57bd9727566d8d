/*
 * Lists the warrior choices for one card as Max_Warrior_Count item views cloned from a template
 * into a grid. SetData finds the card, builds the clones once, then RefreshUI fills each one with
 * a warrior type from the training system. Update polls the DTI_TrainingCardUpdate dirty flag and
 * refreshes whenever it changes. OnEnable takes the current flag as the new baseline. The select
 * button opens the equipment panel, and a guide message clicks the first item.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardWarriorsSelect : MonoBehaviour
{
	const int Max_Warrior_Count = 2;

	public UICardWarriorsOpreation m_kMainPanel;
	public UICardWarriorsSelectItem m_kItem;
	public GameObject m_kBtnSelect;
	public UIGrid m_kGrid;
	public GameObject m_kFxGoUseBook;

	List<UICardWarriorsSelectItem> m_kSelectItemList = new List<UICardWarriorsSelectItem>();

	int m_nGuid = SYSCardSystem.INVALID_GUID;
	/// <summary>
	/// Read when the component is constructed; OnEnable overwrites it before the first Update
	/// compares it.
	/// </summary>
	int m_nCardUpdateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingCardUpdate);
	Card m_kCard = null;
	
	int m_nCurTechIndex = 0;

	void Awake()
	{
		MessageHelper.AddListener(MessageName.MN_ShowGuideTraining02,DoGuide);
	}

	void DoGuide()
	{
        if (m_kSelectItemList.Count < 1)
        {
            return;
        }

		// Acts as if the user tapped the first choice, opening its detail.
		m_kSelectItemList[0].OnClick();
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener(MessageName.MN_ShowGuideTraining02,DoGuide);
	}

	void Start()
	{
		UIEventListener.Get(m_kBtnSelect).onClick += OnShowUI;
	}

	void OnEnable()
	{
		m_nCardUpdateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingCardUpdate);
	}

	void Update()
	{
		if (this.gameObject.activeSelf)
		{
			int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingCardUpdate);
			if (m_nCardUpdateFlag != nFlag)
			{
				// RefreshUI reads m_kCard, so it depends on SetData having found the card first.
				RefreshUI();
				m_nCardUpdateFlag = nFlag;
			}
		}
	}

	public void SetData(int nGuid)
	{
    	m_nGuid = nGuid;
    	
		if (m_nGuid == SYSCardSystem.INVALID_GUID)
		{
			return;
		}

		m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard( m_nGuid );
		if (m_kCard == null)
		{
			return;
		}
		// The template stays hidden; only its clones are shown.
		m_kItem.gameObject.SetActive(false);
		// Clones are built only while the list holds fewer than two items, so later SetData calls
		// reuse the same clones.
		if (m_kSelectItemList.Count < Max_Warrior_Count)
		{
			m_kSelectItemList.Clear();
			for (int i = 0; i < Max_Warrior_Count; i++)
			{
				GameObject obj = NGUITools.AddChild(m_kGrid.gameObject,m_kItem.gameObject);
				UICardWarriorsSelectItem kItem = obj.GetComponent<UICardWarriorsSelectItem>();
				if (kItem == null)
				{
					return;
				}
				
				m_kSelectItemList.Add(kItem);
			}

			// The grid is told to re-layout after clones are added.
			m_kGrid.repositionNow = true;
		}

    	sanguoprotocol.TrainingCardData kCardData = Singleton<SysTrainingWarrior>.Instance().GetTrainingCardData(m_nGuid);
    	if (kCardData != null)
    	{
			m_nCurTechIndex = kCardData.iIndex;
    	}

		RefreshUI();
		
		m_kGrid.repositionNow = true;
	}
	
	void RefreshUI()
	{
		sanguoprotocol.TrainingCardData kCardData = Singleton<SysTrainingWarrior>.Instance().GetTrainingCardData(m_nGuid);

		int nCurIndex = 0;
		if (kCardData != null)
		{
			nCurIndex = kCardData.iIndex;
		}

		// Items beyond the type list's length keep their old data. Each item gets a 1-based slot
		// index (i+1). Example: a list of one type fills only the first item, with index 1.
		List<int> typeList = Singleton<SysTrainingWarrior>.Instance().GetWarriorTypeList( m_kCard.GetCsvId() );
		for (int i = 0; i < m_kSelectItemList.Count; i++)
		{
			if (i < typeList.Count)
			{
				int nSoldierTechItemType = typeList[i];
				m_kSelectItemList[i].SetData(nSoldierTechItemType,m_nGuid,i+1);
			}
		}
	}

	void OnShowUI(GameObject kGo)
	{
		// Opens the equipment panel (type 1) and hides the use-book effect.
		m_kMainPanel.OpenUI(1);
		PlayFx(false);
	}

	public void PlayFx(bool flag)
	{
		m_kFxGoUseBook.SetActive(flag);
	}
}
