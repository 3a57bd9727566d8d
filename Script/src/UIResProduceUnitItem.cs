/*
 * Shows one resource-producing city slot. SetData fills in the name, level and backgrounds from a
 * server unit record. It also estimates how much resource has built up since the last harvest and
 * stores that amount with a threshold. OnClick uses those two stored values to choose between
 * asking SysResProduce for a harvest and opening the owning panel's management view for the slot
 * index.
 */
using UnityEngine;
/// <summary>
/// 5#6坑位子项
/// </summary>
public class UIResProduceUnitItem : MonoBehaviour
{
	public UIResProduce m_kPanelBase;
	public UITexture m_kTexCityBG;
	public UITexture m_kTexValueBG;
	public UILabel m_kLabName;
	public UILabel m_kLabLevel;
	public GameObject m_kObjRes;
	int m_nIndex;
	sanguoprotocol.SCResourceProduceAsset.ResUnit m_kData;
	CSVResProductUnit.Item m_kItem;
	double m_nTotelRes;
	int m_nMinRes;
	void Start()
	{
	}
	public void SetData(sanguoprotocol.SCResourceProduceAsset.ResUnit rData, int iIndex)
	{
		m_kData = rData;
		m_nIndex = iIndex;
		this.m_kLabName.text = Singleton<SysResProduce>.Instance().GetCityName(m_nIndex);
		// Level 0 means the city is not built, so it gets the dark background, empty level text
		// and no resource marker.
		if(m_kData.iLevel == 0)
		{
			RenderUtility.LoadUITexture(this.m_kTexCityBG, "UI/ResProduce/ChengChi_Hei", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kLabLevel.text = string.Empty;
			this.m_kObjRes.SetActive(false);
		}
		else
		{
			RenderUtility.LoadUITexture(this.m_kTexCityBG, "UI/ResProduce/ChengChi", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			m_nTotelRes = 0;
			int nPercent = Singleton<SysResProduce>.Instance().GetResProduceRate(iIndex, false);
			int nMinute = 0;
			// A harvest time of 0 skips the elapsed-time part, so only the leftover amount counts.
			if(m_kData.harvesttime != 0)
			{
				nMinute = Singleton<UT_TimeSystem>.Instance().GetServerTimeSpan((ulong)m_kData.harvesttime);
				// Stored amount is rate per hour times elapsed minutes over 60 plus the leftover.
				// Rate 120 over 90 minutes with 30 left gives 120*90/60+30 = 210. The cast to
				// long keeps the product from overflowing int.
				m_nTotelRes = nPercent * (long)nMinute / 60 + m_kData.leftRes;
			}
			else
			{
				m_nTotelRes = m_kData.leftRes;
			}
			string strValueBGTexturePath = "value_small_Tex";
			// The marker appears only above four times the hourly rate, and the value background
			// grows with the stored amount. With rate 100, 400 or less hides the marker, 6500
			// gives middle (at least 6000 but under 24000), and 24000 or more gives big.
			m_nMinRes = nPercent * 4;
			if(m_nTotelRes > m_nMinRes)
			{
				this.m_kObjRes.SetActive(true);
				if(m_nTotelRes >= nPercent * 60 * 4)
				{
					strValueBGTexturePath = "value_big_Tex";
				}
				else if(m_nTotelRes >= nPercent * 60 * 1)
				{
					strValueBGTexturePath = "value_middle_Tex";
				}
				else if(m_nTotelRes >= nPercent * 5)
				{
					strValueBGTexturePath = "value_small_Tex";
				}
			}
			else
			{
				this.m_kObjRes.SetActive(false);
			}
			if(strValueBGTexturePath != string.Empty)
			{
				RenderUtility.LoadUITexture(this.m_kTexValueBG, "UI/ResProduce/" + strValueBGTexturePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			}
			this.m_kLabLevel.text = "Lv." + rData.iLevel.ToString();
		}
		this.gameObject.SetActive(true);
	}
	void OnClick()
	{
		if(m_nTotelRes > m_nMinRes)
		{
			Singleton<SysResProduce>.Instance().SendReqHarvest(m_nIndex);
		}
		else
		{
			m_kPanelBase.ShowManageUI(m_nIndex);
		}
	}
}
