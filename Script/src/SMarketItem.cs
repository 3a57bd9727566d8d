/*
 * Shows one shop slot: its reward icon, name, price or required power, and a description tip, all
 * filled from the MarketItemData row passed in through RefreshData. A click on an unbought slot
 * records its market ID and position and opens a purchase tip whose confirm calls OnBuyGoods.
 * OnBuyGoods then checks a press-release time gate, the panel mode and canBuyItem before asking
 * SYSSMarket to buy. A long press shows the tip panel, and the release stamps the time that the
 * gate reads. SetPrice stores the price fields that canBuyItem later checks against the player's
 * resources.
 */
using UnityEngine;

public class UISMarketItem : UIDragBaseItem
{
    /// <summary>
    /// Row payload the shop panel builds for each slot. iPos is the slot's list index, an iBuyCount
    /// above 0 marks the slot as bought, and fDiscount multiplies the base price.
    /// </summary>
    public class MarketItemData
    {
        public UISMarketItem.EPanelType panelType;
        public int iMarketID;
        public int iPos;
        public int iCsvID;
        public int iBuyCount;
        public double fDiscount;
        public int nParam2=0;
    };

/// <summary>
/// EPT_NORMAL is the buying view. EPT_SHOW_LIST shows the catalogue with required power instead of
/// a price, and OnBuyGoods refuses to buy while in it.
/// </summary>
public enum EPanelType
{
    EPT_NORMAL = 0,
    EPT_SHOW_LIST = 1,
};

    public UILabel m_kItemCount = null;
    public UITexture m_kPriceIcon = null;
	public UILabel m_kPriceCount = null;
	public GameObject m_kNeedZhanli = null;
	public UILabel m_kNeedZhanliTitle = null;
	public UILabel m_kNeedZhanliValue = null;
	public UILabel m_kName = null;

    /// <summary>
    /// SetPrice fills these from the discounted price, and canBuyItem checks the player's resources
    /// against these three values.
    /// </summary>
    public int m_iPriceClass = 0;
    public int m_iPriceType = 0;
	public int m_nParam2 = 0;
    public int m_iPriceCount = 0;
    public int m_iPosition = 0;
    public int m_iBuyCount = 0;
    public int m_iSMarketID = 0;
    public int m_iItemCsvID = 0;
    public UICenterItem kCenter = null;

    public GameObject m_kTips = null;
    public UILabel m_kTipsName = null;
    public UILabel m_kTipsContent = null;
    public GameObject m_kSprBg1 = null;
    public GameObject m_kSprBg2 = null;
    public UITexture m_kTipsIcon = null;
    public UITexture m_kTipsBorder = null;
    
    private ResData m_kResData = null;
    private UIResIcon m_resIcon = null;
    private Vector3 m_kSprBg1BaseScale;
    private Vector3 m_kSprBg2BaseScale;
    private bool m_bBgScaleSaved = false;

    private EPanelType m_panelType = EPanelType.EPT_NORMAL;
	/// <summary>
	/// Captured at click time so the confirm callback buys the slot that was clicked.
	/// </summary>
	private int m_nSelectedID=0;
	private int m_nSelectedIndex=0;
/// <summary>
/// Time of the last long-press release, or of Awake. OnBuyGoods uses it to ignore confirms that
/// follow too quickly.
/// </summary>
float m_PressDate;

public void Awake()
{
    m_PressDate = Time.time;
    m_kTips.SetActive(false);
    UIEventListener.Get(gameObject).onClick += OnItemClick;
    UIEventListener.Get(gameObject).onLongPress += OnItemLongPress;
}

/// <summary>
/// Returns null when the slot can be bought, otherwise the message to show. The checks run in
/// order: missing CSV row, full card bag, a magic weapon count of 200 or more, then the price
/// resources. The first failure wins.
/// </summary>
private string canBuyItem(UISMarketItem item)
{
    if (item == null)
        return "Invalid item";

    CSVSMarketItem.Item reward = CSVSMarketItem.Instance().GetItem(item.m_iItemCsvID);
    if (reward == null)
        return "Invalid item";

    if (reward.nItemClass == (int)ERewardType.RT_Card &&
        Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count >= SYSCardSystem.MAX_CARD_COUNT)
    {
        return ConstString.CardCopiesFull;
    }

    if (reward.nItemClass == (int)ERewardType.RT_Weapon &&
        Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Count >= 200)
    {
        return string.Format(ConstString.WeaponFull, 200);
    }

	// CheckResource signals enough resources with an empty string, so any other text is treated as
	// the error.
	string costError = SYSInfoSystem.Instance().CheckResource(item.m_iPriceCount, (ERewardType)item.m_iPriceClass, item.m_iPriceType);
	if (costError != string.Empty)
	{
		return costError;
	}
	return null;
}

/// <summary>
/// Pressing shows the pressed slot's tip and releasing hides it. Only the release updates
/// m_PressDate.
/// </summary>
private void OnItemLongPress(GameObject go, bool bPress)
{
	if (bPress == false)
	{
		m_PressDate = Time.time;
	}

	UISMarketItem uissitem = go.GetComponent<UISMarketItem>();
    if (uissitem == null)
        return;
    GameObject tips = uissitem.GetTips();
	tips.SetActive(bPress);
}

private void OnItemClick(GameObject kGo)
{
    UISMarketItem _item = gameObject.GetComponent<UISMarketItem>();

    // A slot with any recorded purchase only shows the already-bought notice. Otherwise the reward
    // is formatted into m_kResData, which the purchase tip displays. The selected ID and position
    // are stored before the tip opens, and if ShowTip returns null nothing else happens.
    if (_item.m_iBuyCount > 0)
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.BoughtAlready);
    }
    else
    {
		CSVSMarketItem.Item reward = CSVSMarketItem.Instance().GetItem(_item.m_iItemCsvID);

		m_kResData = SYSInfoSystem.Instance().FormatReward(reward.nItemClass, reward.nItemType, reward.nItemCount);
		string tip = string.Format(ConstString.UI_Smarket_Buy_Confirm, SYSInfoSystem.Instance().GetResourceName((ERewardType)reward.nItemClass, m_kResData.kParam[0]) + "x" + reward.nItemCount);

		m_nSelectedID = _item.m_iSMarketID;
		m_nSelectedIndex = _item.m_iPosition;
		GameObject obj = Singleton<UIManager>.Instance().ShowTip();
		if (obj == null)
		{
			return;
		}

		UITip showTip = obj.GetComponent<UITip>();
		showTip.SetBuyGoodsTip(m_kResData, OnBuyGoods);
    }
}

private void OnBuyGoods()
{
	// The elapsed time is truncated to whole seconds, so a confirm less than one second after the
	// last release or Awake is ignored. For example, a release at 10.2 and a confirm at 10.9 give
	// (int)0.7 = 0, while a confirm at 11.3 gives 1 and proceeds.
	if((int)(Time.time - m_PressDate) <= 0)
	{
		return;
	}

	if( m_panelType != EPanelType.EPT_NORMAL )
	{
		 return ;
	}

	UISMarketItem _item = gameObject.GetComponent<UISMarketItem>();

    string error = canBuyItem(_item);
    if (error != null)
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(error);
        return ;
    }
			// Uses the ID and position saved in OnItemClick, not the current fields.
			Singleton<SYSSMarket>.Instance().BuyItem(m_nSelectedID, m_nSelectedIndex);
}

    protected override void RefreshData()
    {
		// The row is copied into the fields first, so they are updated even when the CSV lookup
		// below fails and the visuals keep their previous state.
		MarketItemData data = Data as MarketItemData;
		double fDiscount = data.fDiscount;
		m_panelType = data.panelType;
		m_iPosition = data.iPos;
		m_iItemCsvID = data.iCsvID;
		m_iBuyCount = data.iBuyCount;
		m_iSMarketID = data.iMarketID;
		m_nParam2 = data.nParam2;
		
		//refresh		
		CSVSMarketItem.Item item = CSVSMarketItem.Instance().GetItem(m_iItemCsvID);
		
		if (item == null)
		{
			return;
		}
		
	
		
		m_kResData = SYSInfoSystem.Instance().FormatReward(item.nItemClass, item.nItemType, item.nItemCount);

		// The reward icon is fetched and parented once per slot, then reused by later refreshes.
		if (m_resIcon == null)
		{
			m_resIcon = SYSInfoSystem.Instance().GetResIcon();
			UIManager.AddChild(gameObject, m_resIcon.gameObject);
			m_resIcon.transform.localPosition = new Vector3(0, 12, -2);
		}
		
		
		m_resIcon.SetResData(m_kResData);
		
		SetTips(item);
		
		// Bought slots grey out their icon only in the buying view; the list view always shows it
		// enabled.
		if ((m_iBuyCount > 0) && (m_panelType == EPanelType.EPT_NORMAL))
			m_resIcon.SetEnable(false);
		else
			m_resIcon.SetEnable(true);
		
		int cardQuality = 0;
		// Cards carry their quality as a third parameter; other rewards use quality 0.
		if (m_kResData.eType == ERewardType.RT_Card && m_kResData.kParam.Count == 3)
			cardQuality = m_kResData.kParam[2];
		m_kName.text = SYSInfoSystem.Instance().GetResourceName(m_kResData.eType,m_kResData.kParam[0],cardQuality);

		if (m_panelType == EPanelType.EPT_NORMAL)
		{
          
                m_kItemCount.gameObject.SetActive(false);
			// The discounted price is truncated. A base of 99 with a discount of 0.5 gives 49.5,
			// which is shown and checked as 49.
			SetPrice(item.nPriceClass, item.nPriceType, (int)(item.nPriceCount*fDiscount));
		}
		else
		{
			m_kItemCount.gameObject.SetActive(false);
			SetNeedZhanli(item);
		}

    }

    void SetPrice(int moneyClass, int moneyType, int moneyValue)
    {
        m_iPriceClass = moneyClass;
        m_iPriceType = moneyType;
        m_iPriceCount = moneyValue;

		// If the currency has a texture, the icon shows and the amount is coloured. Without one,
		// the resource name must parse as an integer or int.Parse throws. Both branches hide the
		// required-power block.
		string texName = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)moneyClass, 0, moneyType);
		if (texName != null)
		{
			m_kPriceIcon.gameObject.SetActive(true);
			RenderUtility.LoadUITexture(m_kPriceIcon, texName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			m_kPriceCount.text = "[fed655]" + StringHelper.NumberShorthand(moneyValue);
		}
		else
		{
			m_kPriceIcon.gameObject.SetActive(false);
			string reducedName = SYSInfoSystem.Instance().GetResourceName((ERewardType)moneyClass, moneyType);
			var reducedValue = int.Parse(reducedName);
			m_kPriceCount.text = StringHelper.NumberShorthand(reducedValue) + ": [fed655]" + moneyValue;
		}

		m_kPriceCount.gameObject.SetActive(true);
		m_kNeedZhanli.gameObject.SetActive(false);
    }

	void SetNeedZhanli(CSVSMarketItem.Item csvItem)
	{
		// The value at reserved index 0 is compared with nNeedZhanli, and the labels turn red when
		// it is lower. The block shows only when nNeedZhanli is above 0.
		int iOwnZhanli = PlayerData.Instance().GetReservedInt32Value(0);
		Color color = iOwnZhanli < csvItem.nNeedZhanli ? Color.red : Color.white;
		m_kNeedZhanliTitle.color = color;
		m_kNeedZhanliValue.color = color;
		m_kNeedZhanliTitle.text = ConstString.UI_Need_zhanli;
		m_kNeedZhanliValue.text = csvItem.nNeedZhanli.ToString();
		
		m_kPriceIcon.gameObject.SetActive(false);
		m_kPriceCount.gameObject.SetActive(false);
		m_kNeedZhanli.gameObject.SetActive(csvItem.nNeedZhanli > 0);
	}

    /// <summary>
    /// Also overwrites m_kResData with the same formatted reward that RefreshData built. A null row
    /// leaves the tip untouched.
    /// </summary>
    public void SetTips(CSVSMarketItem.Item kItem)
    {
        if (kItem == null)
            return;

        ERewardType type = (ERewardType)kItem.nItemClass;
        m_kResData = SYSInfoSystem.Instance().FormatReward(kItem.nItemClass, kItem.nItemType, kItem.nItemCount);

        int cardQuality = 0;
        if (m_kResData.eType == ERewardType.RT_Card && m_kResData.kParam.Count == 3)
            cardQuality = m_kResData.kParam[2];
        string name = SYSInfoSystem.Instance().GetResourceName(type, m_kResData.kParam[0], cardQuality);
        string content = kItem.strDesc;

        m_kTipsName.text = name;
        m_kTipsContent.text = content;
        // Tips with more than 4 lines grow both backgrounds. For example, 6 lines at scale 22 add
        // (6 - 4) * 22 + 20 = 64. Growth adds to the original scale, restored on each refresh.
        if (!m_bBgScaleSaved)
        {
            m_kSprBg1BaseScale = m_kSprBg1.transform.localScale;
            m_kSprBg2BaseScale = m_kSprBg2.transform.localScale;
            m_bBgScaleSaved = true;
        }
        m_kSprBg1.transform.localScale = m_kSprBg1BaseScale;
        m_kSprBg2.transform.localScale = m_kSprBg2BaseScale;
        if (m_kTipsContent.relativeSize.y > 4)
        {
            float interval = (m_kTipsContent.relativeSize.y - 4) * m_kTipsContent.transform.localScale.y + 20f;
            m_kSprBg1.transform.localScale = new Vector3(m_kSprBg1.transform.localScale.x, m_kSprBg1.transform.localScale.y + interval, 1);
            m_kSprBg2.transform.localScale = new Vector3(m_kSprBg2.transform.localScale.x, m_kSprBg2.transform.localScale.y + interval, 1);
        }

        m_kTipsIcon.gameObject.SetActive(true);
        // The tip icon texture is looked up by the reward's first parameter, while the border
        // depends only on the reward class.
        string texName = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)kItem.nItemClass, 0, m_kResData.kParam[0]);
        RenderUtility.LoadUITexture(m_kTipsIcon, texName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        string borderTex = SYSInfoSystem.Instance().GetResourceTextureBorder(type, 0);
        RenderUtility.LoadUITexture(m_kTipsBorder, borderTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    public GameObject GetTips()
    {
        return m_kTips;
    }
}
