/*
 * Shows a general activity panel. SetData loads the config item, resets and starts the background
 * load, sets the join button's text and visibility, shows the panel and springs it to the top.
 * CheckExCondition then picks an extra layout from the numeric activity type. Update waits for the
 * background texture and makes it pixel-perfect once per SetData. Both join buttons lead to
 * OnJoin, which opens a web view, sends the player to an NPC, or opens the activity's own UI.
 */
using UnityEngine;

public class UIActivityPanel3 : MonoBehaviour
{
    public UITexture   m_kTexBg;
    public GameObject  m_kBtnJoin;
    public UILabel     m_kLabBtnContent;
    public SpringPanel m_kSpring;

    private int m_nActivityId;
    private CSVActivity.Item m_kActivityItem;
    /// <summary>
    /// Reset by SetData so that Update makes each newly loaded background pixel-perfect exactly
    /// once.
    /// </summary>
    private bool m_bTexLoaded = false;

    public GameObject m_kObjEx;
    public UITexture m_kTexExTitle;
    public UILabel m_kLabExTime;
    public UILabel m_kLabExDes01;
    public UILabel m_kLabExDes02;
    public GameObject m_kBtnExJoin;
    public UILabel m_kLabExJoin;

    void Start()
    {
        UIEventListener.Get(m_kBtnJoin).onClick = OnJoin;
    }

    void CheckExCondition()
    {
        // Types 11 and 12 and types 8 and 15 get the full extra block plus a layout; types 26 and
        // 28 get it without title, time or join label; every other type hides the extra block.
        switch (m_kActivityItem.nType)
        {
            case 11:
			case 12:
				ShowNormalContent();
				ShowRechargeBackInfo();
                break;
			case 26:
			case 28:
				ShowNormalContentWithoutTexTitle();
				ShowRechargeBackInfo();
				break;
			case 8:
			case 15:
				ShowNormalContent();
				ShowLotteryCardInfo();
				break;
            default:
                m_kObjEx.gameObject.SetActive(false);
                break;
        }
    }

    void ShowNormalContent()
    {
        // The literal text "NULL" marks an unset parameter in the config; then the extra block is
        // hidden and the main join button keeps the visibility SetData gave it.
        if (m_kActivityItem.strParam5 == "NULL")
        {
            m_kObjEx.gameObject.SetActive(false);
        }
        else
        {
            m_kObjEx.gameObject.SetActive(true);
            m_kTexExTitle.gameObject.SetActive(true);
            m_kLabExTime.gameObject.SetActive(true);
            m_kLabExJoin.gameObject.SetActive(true);
            
            RenderUtility.LoadUITexture(m_kTexExTitle, "UI/Activity/" + m_kActivityItem.strParam5, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexExTitle.pivot = UIWidget.Pivot.TopLeft;
            m_kTexExTitle.transform.localPosition = new Vector3(-157, 187, -2);
            m_kTexExTitle.MakePixelPerfect();

            m_kLabExTime.text = Singleton<SYSActivitySystem>.Instance().GetActivityLastTime(m_nActivityId);
            m_kLabExDes01.text = m_kActivityItem.strTip;
            m_kLabExDes02.text = (m_kActivityItem.strParam6 != "NULL") ? m_kActivityItem.strParam6 : string.Empty;

            // The extra block carries its own join button, so the main one is hidden to avoid two
            // join buttons.
            UIEventListener.Get(m_kBtnExJoin).onClick = OnJoin;
            m_kLabExJoin.text = m_kActivityItem.strBtnText;

            m_kBtnJoin.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Leaves m_kBtnJoin as SetData set it, unlike ShowNormalContent, and skips the title texture
    /// and time text.
    /// </summary>
    void ShowNormalContentWithoutTexTitle()
    {
        m_kObjEx.gameObject.SetActive(true);
        m_kTexExTitle.gameObject.SetActive(false);
        m_kLabExTime.gameObject.SetActive(false);
        m_kLabExJoin.gameObject.SetActive(false);

        m_kLabExDes01.text = m_kActivityItem.strTip;
        m_kLabExDes02.text = (m_kActivityItem.strParam6 != "NULL") ? m_kActivityItem.strParam6 : string.Empty;
    }

	void ShowRechargeBackInfo()
	{
		// Only repositions widgets, so it must follow a Show call; it still runs when
		// ShowNormalContent hid the extra block.
		m_kLabExDes01.transform.localPosition = new Vector3(10, -210, -9);
		m_kLabExDes01.lineWidth = 375;
		m_kBtnExJoin.transform.localPosition = new Vector3(-59,-145,0);
	}

	void ShowLotteryCardInfo()
	{
		// Clears the time text that ShowNormalContent wrote just before, so lottery types show no
		// time.
		m_kLabExTime.text = string.Empty;
		m_kLabExDes01.transform.localPosition = new Vector3(-120, 15, -9);
		m_kLabExDes01.lineWidth = 347;
		m_kBtnExJoin.transform.localPosition = new Vector3(340, -158, 0);
	}
	
    void Update()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // Waits until a texture is assigned and reports itself loaded, because resizing earlier
        // would use the wrong or old texture size.
        if (!m_bTexLoaded && m_kTexBg.mainTexture != null && m_kTexBg.m_bLoaded)
        {
            Debug.LogWarning("MakePixelPerfect");
            m_kTexBg.MakePixelPerfect();
            m_bTexLoaded = true;
        }
    }
    
    public void SetData(int nActivityID)
    {
        m_nActivityId = nActivityID;
        m_kActivityItem = CSVActivity.Instance().GetItem(m_nActivityId);
        if (null == m_kActivityItem)
        {
            return;
        }

        m_bTexLoaded = false;
        // Clearing the texture stops Update from treating the previous activity's background as
        // already loaded.
        m_kTexBg.mainTexture = null;

        RenderUtility.LoadUITexture(m_kTexBg, "UI/Activity/" + m_kActivityItem.strGBBasePic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

		string strBtnText = ConstString.UI_HUODONG_Join;
		if(m_kActivityItem.strBtnText != string.Empty)
		{
			strBtnText = m_kActivityItem.strBtnText;
		}
		m_kLabBtnContent.text = strBtnText;

        // The join button shows only for a non-zero show-UI type; the text set just above is
        // written again here.
        if (Singleton<SYSActivitySystem>.Instance().GetActivityShowUIType(m_kActivityItem.id) != 0)
        {
            m_kBtnJoin.SetActive(true);
			string strJoinText = ConstString.UI_HUODONG_Join;
			if(m_kActivityItem.strBtnText != string.Empty)
			{
				strJoinText = m_kActivityItem.strBtnText;
			}
			m_kLabBtnContent.text = strJoinText;
        }
        else
        {
            m_kBtnJoin.SetActive(false);
        }

        gameObject.SetActive(true);

        // Setting the spring target's y to 0 and enabling it moves the content back to its
        // starting position for each new activity.
        m_kSpring.target.y = 0;
        m_kSpring.enabled = true;

        // Runs last because the extra layout may hide the join button that the lines above just
        // enabled.
        CheckExCondition();
    }

    void OnJoin(GameObject kGo)
    {
		if (null != m_kActivityItem)
		{
			// Dispatches on the configured type; types without a case open the UI tied to this
			// activity id.
			if (m_kActivityItem.nType == (int)EActivityType.EAT_URL)
			{
				Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_WebView, true, 0, 0,m_kActivityItem.strParam1, Singleton<SYSActivitySystem>.Instance().GetNormalPostArgs());
			}
			else if(m_kActivityItem.nType == (int)EActivityType.EAT_Jiuyan)
			{
				JoinJiuyan();
			}
			else if(m_kActivityItem.nType == (int)EActivityType.EAT_MainCityEvent)
			{
				JoinMainCityEvent();
			}
			else
			{
				Singleton<UIManager>.Instance().ShowUIByActivity(m_kActivityItem.id);
			}
		}
    }

	void JoinJiuyan()
	{
		System.DateTime now = UT_TimeSystem.ServerTimeToDate();
		int Hour = now.Hour;
		int Minute = UT_TimeSystem.ServerTimeToDate().Minute;

		CSVBanquet.Item Banquetitem = CSVBanquet.Instance().GetItem(m_kActivityItem.nParam1);
		// nActivityTime must hold two integers separated by a space, start and end hour, otherwise
		// int.Parse throws. Only the hour is compared and both ends count, so "19 21" is open from
		// 19:00 through 21:59.
		string[] Time = Banquetitem.nActivityTime.Split(' ');
		int startHour = int.Parse(Time[0]);
		int endHour = int.Parse(Time[1]);
		if(Hour < startHour || Hour > endHour)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Is_Not_Open);
			return;
		}
		
		CSVNPC.Item NPCItem = null;
		// Takes the first NPC whose activity id matches; when none matches nothing happens and no
		// notice is shown.
		foreach(var itr in CSVNPC.Instance().m_kItems)
		{
			CSVNPC.Item item = itr.Value;
			if(item.nActivityID == m_nActivityId)
			{
				NPCItem = item;
				break;
			}
		}
		if(null != NPCItem)
		{
			// Sets the conversation target, turns on path-finding, broadcasts the move to that NPC
			// and closes the activity screen so the player can walk there.
			CityPlayer.SetCurConvNPCID(NPCItem.id);
			Singleton<GameGlobalData>.Instance().SetFindPathState(true);
			MessageHelper.Broadcast<CSVNPC.Item>(MessageName.MN_PlayerGoto, NPCItem);  
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_ACTIVITY_BASE);
		}
		
	}

	void JoinMainCityEvent()
	{
		// Here the NPC is named directly by nParam1 instead of being found through its activity
		// id.
		int nNpcId = m_kActivityItem.nParam1;
		CSVNPC.Item NPCItem = CSVNPC.Instance().GetItem(nNpcId);
		if(null != NPCItem)
		{
			CityPlayer.SetCurConvNPCID(NPCItem.id);
			Singleton<GameGlobalData>.Instance().SetFindPathState(true);
			MessageHelper.Broadcast<CSVNPC.Item>(MessageName.MN_PlayerGoto, NPCItem);
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_ACTIVITY_BASE);
		}
	}
}
