/*
 * Builds one base-type button with its sub-type buttons and reports its expanded height, so the
 * parent list can lay out the buttons below it. SetData clones one sub-button per sub-type. A
 * click is matched to its position and handed to UIEquipmentUpgrade.SelectSubItem, which calls
 * SelectSubItem here to move the highlight. The sub-grid's active state doubles as the expanded
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One base-type button and its list of sub-type buttons. A sub-type button passes on the sub-type
/// ID stored at its position in m_kSubTypeList.
/// </summary>
public class UIEquipmentUpgradeItem : MonoBehaviour
{
	public GameObject				m_kSubItem;			//二级节点
	public UIEquipmentUpgrade		m_kMain;			//父类，用来选择调用
	public UIGrid					m_kGrid;			//显示二级节点
	public UILabel					m_kBaseName;		//基础节点名称

	int								m_nSubCount;		//二级节点数量
	float							m_fFanelOffset;		//panel偏移值
	public float					m_fOffset = 50;
	[SerializeField]List<GameObject>			m_kSubBtnList = new List<GameObject>();		//二级节点button列表
	[SerializeField]List<UISprite>				m_kSubBtnHighLightList = new List<UISprite>();	//二级节点高亮
	/// <summary>
	/// Holds the same list object passed to SetData, so changes made through either reference show
	/// in both.
	/// </summary>
	List<int>						m_kSubTypeList = new List<int>();	//二级子节点编号，注意对应关系
	int								m_nBaseType = -1;								//储存的基础节点id


	public void SetData(int nBaseType, string strBaseName, List<int> SubTypeList, List<string> SubTypeNameList)
	{
		// With mismatched lists the method returns before the button is activated or filled.
		if (SubTypeList.Count != SubTypeNameList.Count)
			return;

		this.gameObject.SetActive(true);
		m_nBaseType = nBaseType;
		m_kBaseName.text = strBaseName;

		m_kSubTypeList = SubTypeList;
		m_nSubCount = m_kSubTypeList.Count;
		for (int iIndex = 0; iIndex < m_kSubTypeList.Count; ++iIndex)
		{
			GameObject kGo = NGUITools.AddChild(m_kGrid.gameObject, m_kSubItem);
			if (null == kGo)
				return;

			m_kSubBtnList.Add(kGo);

			// Each sub-button template needs a child named Sprite_HighLight with a UISprite, so
			// the highlight list matches the button list index for index.
			UISprite kHightLight = (kGo.transform.FindChild("Sprite_HighLight")).gameObject.GetComponent<UISprite>();
			m_kSubBtnHighLightList.Add(kHightLight);

			UIEventListener.Get(kGo).onClick += OnSelectItem;

			UILabel kLabName = kGo.GetComponentInChildren<UILabel>();
			if (null == kLabName)
				return;

			kLabName.text = SubTypeNameList[iIndex];
		}

		//默认不激活
		m_kSubItem.SetActive(false);

		m_kGrid.repositionNow = true;

		//计算偏移
		m_fFanelOffset = m_nSubCount * m_fOffset;
	}

	void OnSelectItem(GameObject kGo)
	{
		if (m_kSubTypeList.Count != m_kSubBtnList.Count)
			return;

		//输出选择
		for (int iIndex = 0; iIndex < m_kSubBtnList.Count; ++iIndex)
		{
			if (kGo == m_kSubBtnList[iIndex])
			{
				if (m_nBaseType < 0)
					return;

				m_kMain.SelectSubItem(m_nBaseType, m_kSubTypeList[iIndex]);
			}
		}
	}

	public void SelectSubItem(int nSubType)
	{
		for (int iIndex = 0; iIndex < m_kSubBtnHighLightList.Count; ++iIndex)
		{
			if (m_kSubTypeList[iIndex] == nSubType)
			{
				m_kSubBtnHighLightList[iIndex].gameObject.SetActive(true);
			}
			else
			{
				m_kSubBtnHighLightList[iIndex].gameObject.SetActive(false);
			}
		}
	}

	public bool GetSelectedState()
	{
		// True means the sub-list is expanded.
		return m_kGrid.gameObject.activeSelf;
	}

	public void SetSelectState()
	{
		m_kGrid.gameObject.SetActive(!m_kGrid.gameObject.activeSelf);
	}

	//获取控件高度
	public float GetOffset()
	{
		return m_fFanelOffset;
	}

	public List<GameObject> GetSubBtnList()
	{
		return m_kSubBtnList;
	}

	public int GetBaseType()
	{
		return m_nBaseType;
	}
}
