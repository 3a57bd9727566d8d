/*
 * Builds the smriti screen's frame: a top title bar, a bottom help anchor and a left tab bar whose
 * tabs switch between the card, weapon and juexing panels. Start creates each anchor only once and
 * then builds the tabs. OnChangeType shows one panel and sets the bottom help item and text to
 * match it.
 */
using System . Collections ;
using System . Collections . Generic ;
using UnityEngine ;

public class UISmriti : MonoBehaviour
{
	private GameObject m_kTitle ;
	public GameObject m_kAnchor ;
	public GameObject m_kPanelSmritiCard ;
	public GameObject m_kPanelSmritiWeapon ;
	public GameObject m_kPanelSmritiJueXing ;
	private UITitle m_kAnchorPanelTop ;
	private UIAnchorLeft m_kAnchorPanelLeft ;
	private UIAnchorButtom m_kAnchorPanelButtom ;
	// 标签数据
	private Dictionary < int , TabData > m_kListTitleData = new Dictionary < int , TabData > ( ) ;
	// Use this for initialization
	void Start ( )
	{
		Singleton < SYSActivitySystem > . Instance ( ) . GetSmiritiDiscountFromActivity ( ) ;

		// The title bar is created once, but its types are set again on every Start.
		if ( m_kAnchorPanelTop == null )
		{
			m_kAnchorPanelTop = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
		}
		m_kAnchorPanelTop.SetTitleType(ERewardType.RT_Money, ERewardType.RT_CardSoul, ERewardType.RT_SmritiReel , 0 , true, true, 0, 0, 0 ) ;
		if ( m_kAnchorPanelButtom == null )
		{
			m_kAnchorPanelButtom = Singleton < UIManager > . Instance ( ) . AddAnchorButtomToPanel ( m_kAnchor , UIHelp.HelpItem.HI_CardSmriti ) ;
		}
		InitLeftPanel ( ) ;
	}

	void InitLeftPanel ( )
	{
		if ( m_kAnchorPanelLeft == null )
		{
			m_kAnchorPanelLeft = Singleton < UIManager > . Instance ( ) . AddAnchorLeftToPanel ( m_kAnchor ) ;
		}
		m_kAnchorPanelLeft . SetTitleName ( "_Word/icon_Title_Smriti_Tex" , false ) ;

		// Tab keys are fixed by position: 0 always, 1 only when SYSInfoSystem reports 21 as
		// opened, and 2 only when 29 is. nIndex still advances past a closed tab, so with 21
		// closed and 29 open the keys are 0 and 2.
		m_kListTitleData . Clear ( ) ;
		int nIndex = 0 ;
		{
			m_kListTitleData [ nIndex ] = Singleton < UIManager > . Instance ( ) . GetTabData ( ConstString . UI_Title_Smriti01 , false , true , - 1 , null ) ;
		}
		nIndex ++ ;

        if (SYSInfoSystem.Instance().IsOpened(21, false))
        {
            m_kListTitleData[nIndex] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_Title_Smriti02, false, true, -1, null);
        }
        nIndex++;

        if (SYSInfoSystem.Instance().IsOpened(29, false))
        {
            m_kListTitleData[nIndex] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_Title_Smriti03, false, true, -1, null);
        }

		m_kAnchorPanelLeft . SetLeftTabData ( m_kListTitleData , OnChangeType , 0 ) ;
	}

	void OnTitleReturn ( )
	{
		Singleton < UIManager > . Instance ( ) . CloseUI ( FULLSCREENUI . UI_CARD_SMRITI ) ;
		Singleton < SYSMagicWeapon > . Instance ( ) . ClearWeaponZhanLiMap ( ) ;
	}

	/// <summary>
	/// Shows exactly one of the three panels (0 card, 1 weapon, any other value juexing) and sets
	/// the bottom anchor's help item and text to match.
	/// </summary>
	void OnChangeType ( int nInedx )
	{
		if ( nInedx == 0 )
		{
			m_kPanelSmritiCard . SetActive ( true ) ;
			m_kPanelSmritiWeapon . SetActive ( false ) ;
			m_kPanelSmritiJueXing . SetActive ( false ) ;
            m_kAnchorPanelButtom.SetData(UIHelp.HelpItem.HI_CardSmriti);
			m_kAnchorPanelButtom . SetContent ( ConstString . UT_GeneralSoul29 ) ;
		}
		else if ( nInedx == 1 )
		{
            m_kPanelSmritiCard.SetActive(false);
            m_kPanelSmritiWeapon.SetActive(true);
            m_kPanelSmritiJueXing.SetActive(false);
            m_kAnchorPanelButtom.SetData(UIHelp.HelpItem.HI_WeaponSmriti);
            m_kAnchorPanelButtom.SetContent(ConstString.UI_SmritiWeapon_Desc);
		}
        else
        {
			m_kPanelSmritiCard . SetActive ( false ) ;
			m_kPanelSmritiWeapon . SetActive ( false ) ;
			m_kPanelSmritiJueXing . SetActive ( true ) ;
            m_kAnchorPanelButtom.SetData(UIHelp.HelpItem.HI_JueXingSmriti);
			m_kAnchorPanelButtom . SetContent ( ConstString . UT_GeneralSoul33 ) ;
        }
	}
}
