/*
 * Shows one of an equipment item's three attributes as a row. The row holds the attribute's name,
 * its artwork, level stars, the bonus text and the resource cost of the next level, or a max-level
 * marker once the stored level reaches 3. SetData reads the stored level from the asset data,
 * looks up the next-level description and upgrade condition in the CSV row, and keeps the
 * condition in m_strLevelupCondition. The upgrade button's handler parses that same string again
 * to check each resource, then starts a coroutine that plays the effect and sends the upgrade
 * request. SetData must run before the button is clicked, because the handler relies on the fields
 * it fills.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using sanguoprotocol;

public class UIEquipmentAttrItem : MonoBehaviour
{
	public List<UISprite> m_kSprLevelList = new List<UISprite>();
	public UITexture m_kAttrBg;
	public GameObject m_kBtnUpgrade;
	public UILabel m_kAttrName;
	public UILabel m_kAttrDesc;

	public List<UITexture> m_kResIconList = new List<UITexture>();
	public List<UILabel> m_kResCountList = new List<UILabel>();
	public GameObject m_kTexMax;
	public GameObject m_kFx;

	/// <summary>
	/// Kept by SetData; OnUpgrade and the coroutine read only the type ID, the attribute index and
	/// the condition string.
	/// </summary>
	EquipmentAssetData m_kEquipmentData;
	int				   m_nEquipmentID;
	int				   m_nAttrIndex;
	/// <summary>
	/// Cost string of the next level, in the form CInt3ParamList parses: each entry's first
	/// parameter is a resource type and its second is the amount needed.
	/// </summary>
	string			   m_strLevelupCondition;

	public void SetData(EquipmentAssetData data, int nAttrIndex)
	{
		if (null == data)
			return;

		m_kEquipmentData = data;
		m_nEquipmentID = m_kEquipmentData.EquipmentTypeID;
		m_nAttrIndex = nAttrIndex;

		m_kFx.SetActive(false);
		CSVEquipment.Item kItem = CSVEquipment.Instance().GetItem(m_nEquipmentID);
		if (null == kItem)
			return;

		int nAttrType = 0;
		int iLevel = -1;
		string strDescParam = string.Empty;
		// The switch reads indices 0 to 2 of AttributeLevel, so with fewer than three entries
		// setup stops and the row keeps what it showed before.
		if (null == data.AttributeLevel || data.AttributeLevel.Count < 3)
			return;
		// An index outside 0..2 leaves iLevel at -1, so both lookups ask for level 0 and get empty
		// strings.
		switch (nAttrIndex)
		{
			case 0:
				nAttrType = kItem.nAttrType1;
				iLevel = data.AttributeLevel[0];
				break;
			case 1:
				nAttrType = kItem.nAttrType2;
				iLevel = data.AttributeLevel[1];
				break;
			case 2:
				nAttrType = kItem.nAttrType3;
				iLevel = data.AttributeLevel[2];
				break;
		}
		// Both lookups use the next level: a stored level of 1 gives the level-2 bonus text and
		// the cost of reaching level 2.
		strDescParam = GetAttrDesc(kItem, nAttrIndex, iLevel + 1);
		m_strLevelupCondition = GetAttrUpgadeDesc(kItem, nAttrIndex, iLevel + 1);
		//设置装备图片
		string texName = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAttrTexName(nAttrType);
		RenderUtility.LoadUITexture(m_kAttrBg, "UI/WarEquipment/" + texName, 
			RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

		//设置装备名
		string attrName = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAttrName(nAttrType);
		m_kAttrName.text = attrName;

		//设置消耗
		for (int iIndex = 0; iIndex < m_kResIconList.Count; ++iIndex)
		{
			m_kResIconList[iIndex].gameObject.SetActive(false);
		}
		for (int iIndex = 0; iIndex < m_kResCountList.Count; ++iIndex)
		{
			m_kResCountList[iIndex].gameObject.SetActive(false);
		}

		// Levels 0 to 2 can still be raised; 3 or more shows the max marker and hides the stars,
		// the button and the bonus text.
		if (iLevel < 3)
		{
			m_kTexMax.SetActive(false);
			m_kBtnUpgrade.SetActive(true);
			// Assigned with = rather than +=, so repeated SetData calls keep a single handler.
			UIEventListener.Get(m_kBtnUpgrade).onClick = OnUpgrade;

			//属性加成
			m_kAttrDesc.gameObject.SetActive(true);
			m_kAttrDesc.text = strDescParam;
			//显示星级
			for (int iIndex = 0; iIndex < m_kSprLevelList.Count; ++iIndex)
			{
				m_kSprLevelList[iIndex].gameObject.SetActive(true);
				// With level 2 and three star sprites, the first two get the reached sprite and
				// the third gets the other one.
				if (iIndex < iLevel)
				{
					m_kSprLevelList[iIndex].spriteName = "shengjizhishi";
				}
				else
				{
					m_kSprLevelList[iIndex].spriteName = "shengjizhishi2";
				}
			}

			string resColor = "[f64848]";
			CInt3ParamList kList = new CInt3ParamList();
			kList.SetData(m_strLevelupCondition);
			List<SParamData3> kTempList = kList.GetList();
			// Condition i fills icon slot i and count slot i, so both lists need at least as many
			// entries as there are parsed conditions; conditions of type RT_None leave their slot
			// hidden.
			for (int iIndex = 0; iIndex < kTempList.Count; ++iIndex)
			{
				SParamData3 kData = kTempList[iIndex];
				int iTypeIndex = kData.m_iParam1;
				int iNeedRes = kTempList[iIndex].m_iParam2;
				int iNowRes = SYSInfoSystem.Instance().GetResourceNum((ERewardType)iTypeIndex);
				string color = string.Empty;
				if (iNowRes >= iNeedRes)
				{
					color = "[ffffff]";
				}
				else
				{
					color = resColor;
				}
				//设置消耗
				if (iTypeIndex != (int)ERewardType.RT_None)
				{
					m_kResIconList[iIndex].gameObject.SetActive(true);
					string texResourceName = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)iTypeIndex);
					RenderUtility.LoadUITexture(m_kResIconList[iIndex], texResourceName,
						RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

					m_kResCountList[iIndex].gameObject.SetActive(true);
					// NGUI colour markup: with 50 owned and 100 needed the label reads
					// "[f64848]50[-]/100", and only the owned amount takes the shortage colour.
					m_kResCountList[iIndex].text = color + iNowRes + "[-]/" + iNeedRes.ToString();
				}
			}
		}
		else
		{
			for (int iIndex = 0; iIndex < m_kSprLevelList.Count; ++iIndex)
			{
				m_kSprLevelList[iIndex].gameObject.SetActive(false);
			}
			m_kTexMax.SetActive(true);
			m_kBtnUpgrade.SetActive(false);
			m_kAttrDesc.gameObject.SetActive(false);
		}
	}

	void OnUpgrade(GameObject kGo)
	{
		CInt3ParamList kList = new CInt3ParamList();
		kList.SetData(m_strLevelupCondition);
		List<SParamData3> kTempList = kList.GetList();
		// Stops at the first resource whose check returns a message, shows that message as a
		// notice and sends nothing.
		for (int iIndex = 0; iIndex < kTempList.Count; ++iIndex)
		{
			SParamData3 kData = kTempList[iIndex];
			int iTypeIndex = kData.m_iParam1;
			int iNeedRes = kTempList[iIndex].m_iParam2;
			string strInfo = SYSInfoSystem.Instance().CheckResource(iNeedRes, (ERewardType)iTypeIndex);
			if (strInfo != string.Empty)
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
				return;
			}
		}

		StartCoroutine("OnShowUpgradeFx");
	}

	IEnumerator OnShowUpgradeFx()
	{
		// Turning the effect off before turning it on restarts it, even if it is still active from
		// an earlier click.
		m_kFx.SetActive(false);
		m_kFx.SetActive(true);
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once,"UIAudio/UIEquipment03");

		// The request goes out a tenth of a second after the effect and sound start; the row
		// itself is not redrawn here.
		yield return new WaitForSeconds(0.1f);
		Singleton<SYSBuduiSystem>.Instance().OnReqUpgradeEquipment(m_nEquipmentID, m_nAttrIndex);
	}

	/// <summary>
	/// Maps an attribute index 0..2 and a level 1..3 to one of nine description columns of the CSV
	/// row; any other pair returns an empty string.
	/// </summary>
	string GetAttrDesc(CSVEquipment.Item kItem, int nAttrIndex, int Level)
	{
		string strDesc = string.Empty;
		if (null == kItem)
			return strDesc;
		switch (nAttrIndex)
		{
			case 0:
				if (Level == 1)
				{
					strDesc = kItem.strAttrDesParam1_0;
				}
				else if (Level == 2)
				{
					strDesc = kItem.strAttrDesParam1_1;
				}
				else if (Level == 3)
				{
					strDesc = kItem.strAttrDesParam1_2;
				}
				break;
			case 1:
				if (Level == 1)
				{
					strDesc = kItem.strAttrDesParam2_0;
				}
				else if (Level == 2)
				{
					strDesc = kItem.strAttrDesParam2_1;
				}
				else if (Level == 3)
				{
					strDesc = kItem.strAttrDesParam2_2;
				}
				break;
			case 2:
				if (Level == 1)
				{
					strDesc = kItem.strAttrDesParam3_0;
				}
				else if (Level == 2)
				{
					strDesc = kItem.strAttrDesParam3_1;
				}
				else if (Level == 3)
				{
					strDesc = kItem.strAttrDesParam3_2;
				}
				break;
		}
		return strDesc;
	}

	/// <summary>
	/// Uses the same mapping as GetAttrDesc, but over the level-up cost columns.
	/// </summary>
	string GetAttrUpgadeDesc(CSVEquipment.Item kItem, int nAttrIndex, int Level)
	{
		string strDesc = string.Empty;
		if (null == kItem)
			return strDesc;
		switch (nAttrIndex)
		{
			case 0:
				if (Level == 1)
				{
					strDesc = kItem.strLevelUPParam1_0;
				}
				else if (Level == 2)
				{
					strDesc = kItem.strLevelUPParam1_1;
				}
				else if (Level == 3)
				{
					strDesc = kItem.strLevelUPParam1_2;
				}
				break;
			case 1:
				if (Level == 1)
				{
					strDesc = kItem.strLevelUPParam2_0;
				}
				else if (Level == 2)
				{
					strDesc = kItem.strLevelUPParam2_1;
				}
				else if (Level == 3)
				{
					strDesc = kItem.strLevelUPParam2_2;
				}
				break;
			case 2:
				if (Level == 1)
				{
					strDesc = kItem.strLevelUPParam3_0;
				}
				else if (Level == 2)
				{
					strDesc = kItem.strLevelUPParam3_1;
				}
				else if (Level == 3)
				{
					strDesc = kItem.strLevelUPParam3_2;
				}
				break;
		}
		return strDesc;
	}
}
