/*
 * Reminder popup for the cash gift bag returned by the shop system's first-login lookup. Start
 * wires the go-to-shop and close buttons, styles the text and gift-name labels by gift type, and
 * sets the explanation text. RefreshUI loads the background, gift background and name textures.
 * Update keeps asking for the item until it exists, then reloads the textures while any of them
 * reports not loaded. Confirm closes the popup and opens the shop on menu 1, or on menu 3 for
 * group buying.
 */
using UnityEngine;

public class UICashGiftBagReminder : MonoBehaviour 
{
	//按钮
	public GameObject m_kBtnGotoCashGiftBagShop;
	public GameObject m_kBtnClose;

	//界面元素
	public UITexture m_kTexBackground;
	public UITexture m_kTexGiftBackground;
	public UITexture m_kGiftPicture;
	public UITexture m_kRedminderName;

	public UILabel m_kLabGiftName;
	public UILabel m_kLabExplain;
	public UILabel m_kLabText;

	private CSVCashGiftBag.Item ItemDataFromCSV;
	private ECashGiftBagType m_eType;
	void Awake()
	{
	}

	void Start () 
	{
		UIEventListener.Get(m_kBtnGotoCashGiftBagShop).onClick += OnConfirm;
		UIEventListener.Get(m_kBtnClose).onClick += OnClose;

		ItemDataFromCSV = Singleton<SYSShopSystem>.Instance().GetFirstLoginCashGiftBagItem();
		// If the item is missing at Start, the per-type styling and explanation are never applied.
		// Update can still load the textures once the item appears.
		if( ItemDataFromCSV == null )
			return;

		m_kLabText.text = ConstString.UI_Go_To_Shop;
		m_eType = (ECashGiftBagType)ItemDataFromCSV.nGiftType;
		switch( m_eType )
		{
			case ECashGiftBagType.ECGBT_Festival:
			{
				// Festival uses dark-red text with a white shadow and leaves the gift picture and
				// name untouched.
				m_kLabText.color = new Color(113/255.0f, 22/255.0f, 1/255.0f);
				m_kLabText.effectStyle = UILabel.Effect.Shadow;
				m_kLabText.effectColor = new Color(255/255.0f, 255/255.0f, 255/255.0f);
				break;
			}
			case ECashGiftBagType.ECGBT_Return:
			{
				m_kLabText.color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
				m_kLabText.effectStyle = UILabel.Effect.None;

				m_kLabGiftName.text = ItemDataFromCSV.sUIGiftName;
				// The z position is kept; only x and y move the name for this layout.
				m_kLabGiftName.transform.localPosition = new Vector3( -3.0f, 81.0f, m_kLabGiftName.transform.localPosition.z );

				m_kLabGiftName.transform.localScale = new Vector3( 27.0f, 27.0f, 27.0f ); 
				m_kLabGiftName.effectStyle = UILabel.Effect.Outline;
				m_kLabGiftName.effectColor = new Color( 75.0f / 255.0f, 53.0f / 255.0f, 39.0f / 255.0f );
				break;
			}
            case ECashGiftBagType.ECGBT_ZhanLi:
            case ECashGiftBagType.ECGBT_TiaoZhan:
            // ZhanLi, TiaoZhan and every type not named above, including Advance and GroupBuying,
            // share this branch.
            default:
			{
				m_kLabText.color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
				m_kLabText.effectStyle = UILabel.Effect.None;

				RenderUtility.LoadUITexture( m_kGiftPicture, ItemDataFromCSV.sTexGiftPicture );
				// Advance pictures get a fixed 180×180 scale; all others use their pixel-perfect
				// size.
				if( ItemDataFromCSV.nGiftType != (int)ECashGiftBagType.ECGBT_Advance ) 
				{
					m_kGiftPicture.MakePixelPerfect();
				}
				else
				{
					m_kGiftPicture.transform.localScale = new Vector3( 180, 180, 1 );
				}

				m_kLabGiftName.text = ItemDataFromCSV.sUIGiftName;
				m_kLabGiftName.transform.localPosition = new Vector3( 0.0f, -38.8f, m_kLabGiftName.transform.localPosition.z );
				m_kLabGiftName.transform.localScale = new Vector3( 26.0f, 26.0f, 26.0f ); 
				m_kLabGiftName.effectStyle = UILabel.Effect.Shadow;
				m_kLabGiftName.effectColor = new Color( 0.0f, 0.0f, 0.0f );
				break;
			}
		}
		m_kLabExplain.text = ItemDataFromCSV.sReminderInfo;

		RefreshUI();
	}

	void RefreshUI()
	{
		RenderUtility.LoadUITexture( m_kTexBackground, ItemDataFromCSV.sReminderPic );
		RenderUtility.LoadUITexture( m_kTexGiftBackground, ItemDataFromCSV.sTexGiftBackground );
		m_kTexGiftBackground.MakePixelPerfect();
		RenderUtility.LoadUITexture( m_kRedminderName, ItemDataFromCSV.sReminderName );
		m_kRedminderName.MakePixelPerfect();
	}

	void Update()
	{
		if( ItemDataFromCSV == null )
			ItemDataFromCSV = Singleton<SYSShopSystem>.Instance().GetFirstLoginCashGiftBagItem();
		if( ItemDataFromCSV == null )
			return;

		// m_bLoaded is read from each UITexture, so the loads are retried every frame until all
		// three report loaded.
		if( !m_kTexBackground.m_bLoaded || !m_kTexGiftBackground.m_bLoaded || !m_kRedminderName.m_bLoaded )
		{
			RefreshUI();
		}
	}

	void OnConfirm(GameObject kGo)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CashGiftBag_Reminder);

		int nMenu = 1;
		// Example: a GroupBuying bag opens shop menu 3, and any other type opens menu 1.
		if( m_eType ==  ECashGiftBagType.ECGBT_GroupBuying )
		{
			nMenu = 3;
		}
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, nMenu );
	}

	void OnClose(GameObject kGo)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CashGiftBag_Reminder);
	}
}
