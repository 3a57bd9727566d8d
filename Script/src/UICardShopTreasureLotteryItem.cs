/*
 * Shows one reward cell of the treasure wheel. SetPos picks the rare or normal look from
 * CSVTreasureLottery row index+1 and moves the cell into place. SetData lazily attaches a resource
 * icon, fills it from a resource CSV id and enlarges the icon for cards.
 */
using UnityEngine;

public class UICardShopTreasureLotteryItem : MonoBehaviour {

	public UISprite m_kSpriteBg;
	public GameObject m_kObjRare;
	private UIResIcon m_kIcon;
	ResData m_kData = null;
	
	string strSpriteNormal = "bg_Lucky02_Tex";
	string strSpriteSelect = "bg_Lucky02_Rare_Tex";
	
	public void SetPos(Vector3 vec,int nIndex)
	{
		int nCsvID = nIndex+1;
		CSVTreasureLottery.Item kItem = CSVTreasureLottery.Instance().GetItem(nCsvID);
		// Without a config row the cell keeps its template look and position.
		if( kItem == null )
			return;
		
		if( kItem.nIsRare == 1 )
		{
			m_kObjRare.SetActive(true);
			m_kSpriteBg.spriteName = strSpriteSelect;
		}
		else
		{
			m_kObjRare.SetActive(false);
			m_kSpriteBg.spriteName = strSpriteNormal;
		}
		
		this.gameObject.transform.localPosition = vec;
	}
	
	public void SetData( int nCSVId )
	{
		// The icon is created once per cell and reused on later SetData calls.
		if( m_kIcon == null  )
		{
			m_kIcon = SYSInfoSystem.Instance().GetResIcon();
			m_kIcon.transform.parent = gameObject.transform;
			m_kIcon.transform.localPosition = new Vector3(0.0f, 13.0f, -2.0f);	
			m_kIcon.transform.localScale = new Vector3(0.9f,0.9f,1.0f);
		}
		
		m_kData = SYSInfoSystem.Instance().GetResDataByCSVResourceItem(nCSVId);
		// On a missing resource the cell is left as it was, including hidden if it was hidden.
		if( m_kData == null )
		{
			SYSInfoSystem.Instance().ShowDebugInfo("ResData is null , csv id = " + nCSVId);
			return;
		}
		
		m_kIcon.SetResData(m_kData);
		m_kIcon.SetTip(1,ETipPosititon.ETC_Zero);
		m_kIcon.SetNoBroderType();
		gameObject.SetActive(true);
		
		if(m_kData.eType == ERewardType.RT_Card )
		{	
			m_kIcon.m_kResBorder.transform.localScale = new Vector3(70.0f,70.0f,70.0f);
			m_kIcon.m_kResIcon.transform.localScale = new Vector3(60.0f,60.0f,60.0f);
		}
    }
}
