/*
 * Renders one node of an equipment upgrade tree from a CSVEquipmentLevelInfo row, based on whether
 * the player owns an equipment whose base type equals the row id. SetData takes the star ceiling
 * from CSVEquipment and scans the player's equipment assets for a matching piece. It then draws
 * either the owned look or falls through to SetLocked. SetLocked greys the node and picks between
 * a lock image and an "open" effect from a zhanli threshold and a prerequisite check. OnClick
 * repeats the asset scan and hands the result, null when nothing is owned, to the operation panel,
 * so SetData must have run first to fill m_kItem and m_nBaseId.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIEquipmentUpgradeTreeItem : MonoBehaviour 
{
	public UITexture m_kIcon;
	public UITexture m_kIconLock;
	public GameObject m_kFxOpen;
	public UITexture m_kBroder;
	
	public UILabel m_kName;
	public List<UISprite> m_kStarList = new List<UISprite>();
	public UIEquipmentUpgradeOperation m_kOperation;
	/// <summary>
	/// Row from the last SetData call; SetLocked and OnClick both read it.
	/// </summary>
	private CSVEquipmentLevelInfo.Item m_kItem;
	/// <summary>
	/// Set from kItem.id only after the asset check passes, so an early SetLocked return leaves the
	/// previous value in place.
	/// </summary>
	private int m_nBaseId;
	private int m_nStar;
	private EquipmentAssetData m_kEquipmentData;

	public List<UISprite> m_kLineList = new List<UISprite>();
	
	public void SetData(CSVEquipmentLevelInfo.Item kItem)
	{
		// A null row leaves the node showing whatever it showed before.
		if (kItem == null)
		{
			return;
		}
		
		m_kEquipmentData = null;
		m_kItem = kItem;
		
		m_kName.text = m_kItem.strName;
		
		EquipmentAsset kAsset = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAsset();
		if (kAsset == null || kAsset.AssetData == null)
		{
			SetLocked();
			return;
		}
		
		m_nBaseId = kItem.id;
		
		// Stays 0 when no CSVEquipment row has this base type, which hides every star below.
		int nMaxStar = 0;
		foreach (KeyValuePair<int, CSVEquipment.Item> kPair in CSVEquipment.Instance().m_kItems)
		{
			CSVEquipment.Item kEquipment = kPair.Value;
			if (kEquipment.nBaseTypeID == m_nBaseId)
			{
				nMaxStar = kEquipment.nMaxStar;
				break;
			}
		}
		
		// Takes the first owned asset whose base type matches and that has a CSVEquipment row;
		// matching assets without a row are skipped.
		for (int i = 0; i < kAsset.AssetData.Count; i++)
		{
			int nEquipmentId = kAsset.AssetData[i].EquipmentTypeID;
			int nBaseId = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(nEquipmentId);
			if (nBaseId == m_nBaseId)
			{
				CSVEquipment.Item kEquipment = CSVEquipment.Instance().GetItem(nEquipmentId);
				if (kEquipment == null)
				{
					continue;
				}
				
				m_nStar = kEquipment.nStar;
				m_kEquipmentData = kAsset.AssetData[i];
				break;
			}
		}
		
		// Example: nMaxStar 5 and m_nStar 2 give "star" at indices 0–1, "star0" at 2–4, and hide
		// every later sprite.
		for (int i = 0; i < m_kStarList.Count; i++)
		{
			if (i < nMaxStar)
			{
				m_kStarList[i].gameObject.SetActive(true);
				
				if (i < m_nStar)
				{
					m_kStarList[i].spriteName = "star";
				}
				else
				{
					m_kStarList[i].gameObject.SetActive(true);
					m_kStarList[i].spriteName = "star0";
				}
			}
			else
			{
				m_kStarList[i].gameObject.SetActive(false);
			}
		}
		
		RenderUtility.LoadUITexture(m_kIcon, kItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		
		if (m_kEquipmentData == null)
		{
			SetLocked();
		}
		else
		{
			m_kIcon.gameObject.SetActive(true);
			m_kIcon.color = new Color(1.0f, 1.0f, 1.0f);
			m_kIconLock.gameObject.SetActive(false);
			m_kFxOpen.gameObject.SetActive(false);
			
			// Owned nodes use the "on" line sprite at y scale 5; SetLocked uses the "off" sprite
			// at 12.
			for (int i = 0; i < m_kLineList.Count; i++)
			{
				m_kLineList[i].spriteName = "line_on_tex";
				m_kLineList[i].transform.localScale = new Vector3(m_kLineList[i].transform.localScale.x, 5, m_kLineList[i].transform.localScale.z);
			}
			
			RenderUtility.LoadUITexture(m_kBroder, "Common/ResouceIcon/Border/" + kItem.strBroder, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
	}
	
	/// <summary>
	/// Shared by the owned-asset-missing path and the no-asset path, so it must not depend on
	/// m_nBaseId.
	/// </summary>
	private void SetLocked()
	{
		for (int i = 0; i < m_kLineList.Count; i++)
		{
			m_kLineList[i].spriteName = "line_off_tex";
			m_kLineList[i].transform.localScale = new Vector3(m_kLineList[i].transform.localScale.x, 12, m_kLineList[i].transform.localScale.z);
		}
		
		// check conditions
		bool bCanOpen = false;
		bool bHasPerious = false;
		
		// bCanOpen holds once the player's recorded maximum zhanli reaches the row's limit, e.g.
		// 5000 against 4800 fails.
		int cZhanli = m_kItem.nLimitZhanli;
	    int pZhanli = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Zhanli_Max);
	    bCanOpen = pZhanli >= cZhanli ? true : false;
		
		// check if has perious quipment
		int nPre = int.Parse(m_kItem.nLimitID);
		if (nPre == 0)
		{
			bHasPerious = true;
		}else 
		{
			bHasPerious = Singleton<SYSBuduiSystem>.Instance().CheckHasEquipment(nPre) != null ? true : false;
		}
		
		m_kIcon.color = new Color(0.7f, 0.7f, 0.7f);
		RenderUtility.LoadUITexture(m_kBroder, "Common/ResouceIcon/Border/icon_gray_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		
		// Both checks passing shows the greyed icon with the open effect; otherwise only the lock
		// image is visible.
		if (bCanOpen && bHasPerious != false)
		{
			m_kIconLock.gameObject.SetActive(false);
			m_kFxOpen.gameObject.SetActive(true);
			m_kIcon.gameObject.SetActive(true);
		}
		else
		{
			m_kIcon.gameObject.SetActive(false);
			m_kIconLock.gameObject.SetActive(true);
			m_kFxOpen.gameObject.SetActive(false);
		}
		
		for (int i = 0; i < m_kStarList.Count; i++)
		{
			m_kStarList[i].gameObject.SetActive(false);
		}
	}
	
    /// <summary>
    /// Rescans instead of reusing the SetData result, so ownership gained since then is picked up;
    /// with no asset list at all the panel is not updated.
    /// </summary>
    public void OnClick()
    {
        EquipmentAsset kAsset = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAsset();
        if (kAsset == null || kAsset.AssetData == null)
        {
            return;
        }

        m_kEquipmentData = null;

        for (int i = 0; i < kAsset.AssetData.Count; i++)
        {
            int nEquipmentId = kAsset.AssetData[i].EquipmentTypeID;
            int nBaseId = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(nEquipmentId);
            if (nBaseId == m_nBaseId)
            {
                CSVEquipment.Item kEquipment = CSVEquipment.Instance().GetItem(nEquipmentId);
                if (kEquipment == null)
                {
                    continue;
                }

                m_kEquipmentData = kAsset.AssetData[i];
                break;
            }
        }

        m_kOperation.SetData(m_kEquipmentData, m_kItem);
    }
}
