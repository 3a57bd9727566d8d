/*
 * Runs the equipment-upgrade screen. It shows a list of base-type buttons, each expanding to
 * sub-type buttons, and trees that show the equipment rows of the chosen sub-type. Start builds
 * the buttons from the equipment level CSV, selects base type 1 and sub-type 0, wires the help and
 * reset buttons, and adds the title bar. Update polls the equipment dirty flag and the
 * reset-ticket count and redraws only when one of them changes. Sub-type buttons call back into
 * SelectSubItem, which stores the selection so RefreshUI can redraw it; reset asks for
 * confirmation and then sends a request with no body.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIEquipmentUpgrade : MonoBehaviour
{
	public UIEquipmentUpgradeItem m_kBaseItem;					//装备子项
	public UIGrid				  m_kGrid;
	public GameObject			  m_kAnchor;						//挂载title
	public UILabel				  m_kLabTitle;
	public GameObject			  m_kBtnHelp;					//帮助按钮
	public List<UIEquipmentUpgradeTree> m_kTreeList;				//树列表
	public UIPublicGuide          m_kGuide;
	public GameObject			  m_kBtnReset;					//重置按钮
	public UITexture			  m_kTexPrice;					//次数icon
	public UILabel				  m_kLabPrice;					//重置次数显示


	int m_nBaseType;												//基础类型（武器类型等）
	int m_nSubType;													//子类型（剑戟盾等）
	UITitle m_kTitle;												//标题
	[SerializeField]List<UIEquipmentUpgradeItem> m_kBaseBtnList = new List<UIEquipmentUpgradeItem>();	//用来挂子节点
	List<GameObject> m_kSubBtnList = new List<GameObject>();		//用来显示子节点列表
	/// <summary>
	/// Both starting values are read when the component is created, so Update reacts only to
	/// changes after that point.
	/// </summary>
	int m_nEquipAssetFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_EquipmentAsset);
	int m_curResetTicket = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_NORMAL, (int)ESubRewardType.ERT_Normal_EquipScreenCount);
	int m_nResetPrice;

	void Start()
	{
		InitUI();
		//按钮初始化
		UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
		UIEventListener.Get(m_kBtnReset).onClick = OnReset;

		if (null == m_kTitle)
			m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false,
			ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
		// The title is created with one resource set and then switched to Money, Blood and
		// CardSoul.
		m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul);

        // While guide 10 is unfinished the upgrade guide starts; otherwise the guide object is
        // hidden.
        if (!PlayerData.Instance().IsGuideFinish(10))
		{
			m_kGuide.Init(GUIDE_TYPE.GT_EquipmentUpgrade);
		}
		else
		{
			m_kGuide.gameObject.SetActive(false);
		}
	}

	//开始引导步骤
	public void StartGuideStep(int nIndex)
	{
		BroadcastMessage("GoGuide", nIndex);
	}

	void Update()
	{
		int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_EquipmentAsset);
		if (m_nEquipAssetFlag != flag)
		{
			m_nEquipAssetFlag = flag;
			RefreshUI();
		}

		int nCurResetTicket = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_NORMAL, (int)ESubRewardType.ERT_Normal_EquipScreenCount);
		if (m_curResetTicket != nCurResetTicket)
		{
			m_curResetTicket = nCurResetTicket;
			RefreshResetPrice();
		}
	}

	void InitUI()
	{
		List<int> kList = Singleton<SYSBuduiSystem>.Instance().GetEquipmentBaseType();
		if (null == kList || kList.Count < 1)
			return;

		m_kBaseItem.gameObject.SetActive(false);
		for (int iIndex = 0; iIndex < kList.Count; ++iIndex)
		{
			// Makes one clone of the template per base type; a failed clone or a missing component
			// stops the build and leaves the later base types out.
			GameObject kGo = NGUITools.AddChild(m_kGrid.gameObject, m_kBaseItem.gameObject);
			if (null == kGo)
				return;

			UIEquipmentUpgradeItem kItem = kGo.GetComponent<UIEquipmentUpgradeItem>();
			if (null == kItem)
				return;

			//子节点列表
			List<int> subList = new List<int>();
			string baseTypeName = string.Empty;
			List<string> subTypeList = new List<string>();

			//将文件中的数据整理到列表中
			foreach(var element in CSVEquipmentLevelInfo.Instance().m_kItems)
			{
				CSVEquipmentLevelInfo.Item item = element.Value;
				if (subList.Contains(item.nSubType) || item.nType != kList[iIndex])
					continue;

				baseTypeName = item.strTypeName;
				subList.Add(item.nSubType);
				subTypeList.Add(item.strSubTypeName);
			}

			kItem.SetData(kList[iIndex], baseTypeName, subList, subTypeList);
			m_kBaseBtnList.Add(kItem);
			UIEventListener.Get(kItem.gameObject).onClick += SelectBaseItem;
		}

		//计算偏移
		for (int iIndex = 0; iIndex < m_kBaseBtnList.Count; ++iIndex)
		{
			if (iIndex > 0)
			{
				// Each button sits below the previous one by that button's sub-list height plus
				// 70: with three sub-types of 50 each, that is 220 units.
				float temp = m_kBaseBtnList[iIndex - 1].GetOffset();
				//子节点偏移全凭硬编
				m_kBaseBtnList[iIndex].transform.localPosition = m_kBaseBtnList[iIndex - 1].transform.localPosition - new Vector3(0, temp + 70, 0);
			}
		}

		//默认第一个
		SelectSubItem(1, 0);
		// Reset costs one ticket; both the label and OnReset check against this price.
		m_nResetPrice = 1;
		RefreshResetPrice();
	}

	//选择父节点
	void SelectBaseItem(GameObject kGo)
	{
		int index =-1;
		//输出选择
		for (int iIndex = 0; iIndex < m_kBaseBtnList.Count; ++iIndex)
		{
			if (kGo == m_kBaseBtnList[iIndex].gameObject)
			{
				index = iIndex;
				//将本子节点下面的所有二级节点都打开
				m_kBaseBtnList[iIndex].SetSelectState();
				break;
			}
		}

		if (index < 0)
			return;

		//设置偏移
		for (int iIndex = 0; iIndex < m_kBaseBtnList.Count; ++iIndex)
		{
			// Only buttons after the clicked one move. Each goes below its predecessor by its own
			// m_fOffset plus 20, plus the predecessor's sub-list height if that sub-list is open.
			// With m_fOffset 50 and an open predecessor of height 150 that is 220; with it closed,
			// 70.
			if (iIndex > index)
			{
				float temp = m_kBaseBtnList[iIndex - 1].GetOffset() + m_kBaseBtnList[iIndex].m_fOffset + 20;
				//子节点偏移全凭硬编
				m_kBaseBtnList[iIndex].transform.localPosition = !m_kBaseBtnList[iIndex - 1].GetSelectedState() ?
				m_kBaseBtnList[iIndex - 1].transform.localPosition - new Vector3(0, m_kBaseBtnList[iIndex].m_fOffset + 20, 0)
				: m_kBaseBtnList[iIndex - 1].transform.localPosition - new Vector3(0, temp, 0);
			}

		}
	}

	//刷新
	public void RefreshUI()
	{
		SelectSubItem(m_nBaseType, m_nSubType);
	}

	void RefreshResetPrice()
	{
		string texResourceName = SYSInfoSystem.Instance().GetResourceTextureName(ERewardType.RG_NORMAL, 0, (int)ESubRewardType.ERT_Normal_EquipScreenCount);
		RenderUtility.LoadUITexture(m_kTexPrice, texResourceName,
			RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

		string strInfo = SYSInfoSystem.Instance().CheckResource(m_nResetPrice, ERewardType.RG_NORMAL, (int)ESubRewardType.ERT_Normal_EquipScreenCount);
		ETextColor textColor = ETextColor.ETC_White;
		// CheckResource returns a message when tickets are short, and that turns the owned count
		// red.
		if (!string.IsNullOrEmpty(strInfo)) 
		{ 
			textColor = ETextColor.ETC_Red; 
		}

		int reltimenum = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_NORMAL, (int)ESubRewardType.ERT_Normal_EquipScreenCount);
		// UI_CardOperation_Notice6 receives the coloured owned count and the price as its two
		// arguments.
		m_kLabPrice.text = string.Format(ConstString.UI_CardOperation_Notice6, SYSInfoSystem.Instance().SetColor(reltimenum.ToString(), textColor), m_nResetPrice);
	}

	void OnReset(GameObject kGo)
	{
		string strInfo = SYSInfoSystem.Instance().CheckResource(m_nResetPrice, ERewardType.RG_NORMAL, (int)ESubRewardType.ERT_Normal_EquipScreenCount);
		if (!string.IsNullOrEmpty(strInfo))
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
			return;
		}
		
		string content = string.Format(ConstString.UI_Equipment_Notice01, m_nResetPrice);
		// The request is sent only from the confirmation callback.
		Singleton<UIManager>.Instance().ShowConfirmAskUI(content, OnDoResetEquipment, null);
	}

	void OnDoResetEquipment()
	{
		Game.Instance().GetNetMsgSender().Send(null, ProtocolType.CS_Equipment_Reset);
	}

	//选择子节点
	public void SelectSubItem(int nBaseType, int nSubType)
	{
		m_nBaseType = nBaseType;
		m_nSubType = nSubType;
		m_kLabTitle.text = string.Format(ConstString.UI_EquipmentZhanli_Notice, Singleton<SYSBuduiSystem>.Instance().GetEquipmentMaxZhanli());

		for (int iIndex = 0; iIndex < m_kBaseBtnList.Count; ++iIndex)
		{
			// The matching base button highlights the sub-type and fills the tree; every other
			// base button is passed -1 instead of the chosen sub-type.
			if (m_kBaseBtnList[iIndex].GetBaseType() == nBaseType)
			{
				//设置选中状态
				m_kBaseBtnList[iIndex].SelectSubItem(nSubType);
				//显示树节点
				List<CSVEquipmentLevelInfo.Item> kList = GetSubEquipmentItem(nBaseType, nSubType);
				SetTreeData(kList);
			}
			else
			{
				m_kBaseBtnList[iIndex].SelectSubItem(-1);
			}
		}
	}

	/// <summary>
	/// Scans every CSV row; a pair with no rows returns an empty list.
	/// </summary>
	public List<CSVEquipmentLevelInfo.Item> GetSubEquipmentItem(int nBaseType, int nSubType)
	{
		//先找出属于该子节点的装备内容
		List<CSVEquipmentLevelInfo.Item> kList = new List<CSVEquipmentLevelInfo.Item>();
		foreach (var element in CSVEquipmentLevelInfo.Instance().m_kItems)
		{
			CSVEquipmentLevelInfo.Item item = element.Value;
			if (item.nType == nBaseType && item.nSubType == nSubType)
			{
				kList.Add(item);
			}
		}

		return kList;
	}

	void OnTitleReturn()
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_EquipmentUpgrade);
	}

	//更新树节点
	void SetTreeData(List<CSVEquipmentLevelInfo.Item> kList)
	{
		// An empty list leaves the trees as they were.
		if (null == kList || kList.Count < 1)
			return;

		// Position type 1 picks tree 0 and type 2 picks tree 1; any other value leaves type at -1,
		// so every tree is hidden.
		int nPosType = kList[0].nPosType;
		int type = 0;
		switch (nPosType)
		{
			case 1:
				type = 0;
				break;
			case 2:
				type = 1;
				break;
			default:
				type = -1;
				break;
		}

		for (int index = 0; index < m_kTreeList.Count; ++index)
		{
			if (index == type)
			{
				m_kTreeList[index].SetData(kList);
			}
			else
			{
				//其余树节点全部关闭
				m_kTreeList[index].gameObject.SetActive(false);
			}
		}
	}

	// 查看帮助
	void OnHelp(GameObject kGo)
	{
        GameObject objHelp = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 55);
	}
}
