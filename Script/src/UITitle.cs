/*
 * Drives a title bar with up to three resource slots, a background texture and a zhanli progress
 * bar. SetTitleType, or the defaults in RefreshUI, decides which resource types fill the pooled
 * slots and whether each slot shows an add button. RefreshUI also loads the background and the
 * zhanli item. Update polls the player's reserved value 0 and calls updateZhanliInfo when it rises
 * above the last value shown. UpdateResolution stretches m_kBg by the ratio of the screen aspect
 * to a design aspect, which is 960 by 640 unless SetResolution supplies another.
 */
using UnityEngine;
using sanguoprotocol;

using System.Collections.Generic;

public class UITitle : MonoBehaviour {

    private const int Max_Item_Count = 3;

    public UIGrid m_kGridResItem;
    public UILabel m_lblTotalForce;
    public UILabel m_kLabNextForce;

    public GameObject m_kBtnClose;
    public GameObject m_kObjCenter;
    private float m_fClickTime;

    public GameObject m_kBg;
    public GameObject m_kBtnDetail;
    public UITexture m_kTexBg;
    public GameObject m_kObjBgIcon;
    public UITexture m_kTexZhanliFg;
    public UITexture m_kTexZhanliBg; 
    public UIAnchor m_kPanelMain;
    private UIZhanliTitle m_kItemZhanli;
    private bool m_bPauseUpdate;

    /// <summary>
    /// Resource types to show, in slot order; empty until SetTitleType runs or RefreshUI fills in
    /// the defaults.
    /// </summary>
    private List<ResData> m_kListResType = new List<ResData>();
    private List<UIResItem> m_kListResITem = new List<UIResItem>();
    private int m_iCurShowZhanli = -1;
    private int m_nNextZhanli = -1;
    private int m_iZhanliLevel = -1;
    private float m_fWidth = 960f;
    private float m_fHeight = 640f;
    private int m_nBgType = 0;
    private int m_iMaxZhanli = -1;
    /// <summary>
    /// Last zhanli value shown; Update compares against it to detect a rise.
    /// </summary>
    private int m_nMaxZhanli = 0;
    private bool m_bLockedBuyRes = false;
    /// <summary>
    /// Set by SetResolution; it makes RefreshUI widen the background by the special scale held by
    /// UIManager.
    /// </summary>
    private bool m_bSpecail = false;

    private void RefreshUI()
    {
        // Tops the slot pool up to three items from SYSInfoSystem; the items are created once and
        // reused on later refreshes.
        if (m_kListResITem.Count < Max_Item_Count)
        {
            int nTmp = Max_Item_Count - m_kListResITem.Count;
            for (int i = 0; i < nTmp; i++)
            {
                UIResItem kItem = SYSInfoSystem.Instance().GetResItem();
                kItem.transform.parent = m_kGridResItem.transform;
                kItem.transform.localPosition = new Vector3(0f, 0f, 0f);
                kItem.gameObject.SetActive(false);

                m_kListResITem.Add(kItem);
            }
        }

        // Defaults used when no types were set: money, junling and card soul.
        if (m_kListResType.Count < 1)
        {
            ResData kDataMoney = new ResData();
            kDataMoney.eType = ERewardType.RT_Money;
            m_kListResType.Add(kDataMoney);

            ResData kDataJunling = new ResData();
            kDataJunling.eType = ERewardType.RT_Junling;
            m_kListResType.Add(kDataJunling);

            ResData kDataSoul = new ResData();
            kDataSoul.eType = ERewardType.RT_CardSoul;
            m_kListResType.Add(kDataSoul); 
        }

        for (int i = 0; i < m_kListResITem.Count; ++i)
        {
            if (i < m_kListResType.Count)
            {
                bool flag;
                switch (m_kListResType[i].eType)
                {
                    // The money slot gets no add button while the shop screen is open.
                    case ERewardType.RT_Money:
                        //商店功能，特殊处理
                        flag = ! Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_SHOP);
                        break;
                    case ERewardType.RT_Junling:
                    case ERewardType.RT_CardSoul:
                        flag = true;
                        break;
                    case ERewardType.RT_ArenaCount:
                        flag = true;
                        break;
                    // RG_NORMAL slots decide by the subtype that SetTitleType stored in kParam[0].
                    case ERewardType.RG_NORMAL:
                        flag = ShowAddBtn(m_kListResType[i].kParam[0]);
                        break;
                    default: flag = false;
                        break;
                }
                // m_bLockedBuyRes turns every add button off, whatever the type.
                m_kListResITem[i].SetData(m_kListResType[i], flag && !m_bLockedBuyRes, true);
            }
            else
            {
                // Slots beyond the number of types are hidden, so two types leave the third slot
                // inactive.
                m_kListResITem[i].gameObject.SetActive(false);
            }
        }

        m_kGridResItem.repositionNow = true;
        m_kTexBg.gameObject.SetActive(true);
        // The background texture name is built from the type number, so type 2 loads
        // Common/Bg/bg_TitleBg02_Tex; a negative type hides the texture.
        if (m_nBgType >= 0)
        {
            RenderUtility.LoadUITexture(m_kTexBg, "Common/Bg/bg_TitleBg0" + m_nBgType + "_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kTexBg.gameObject.SetActive(false);
        }
        SYSInfoSystem.Instance().AdjustBackgroundImage(m_kTexBg.gameObject);
        float specialScale = 1;
        if(m_bSpecail)
            specialScale = Singleton<UIManager>.Instance().m_fSpecailUIScale;
        // Only x is multiplied, and only after AdjustBackgroundImage has run.
        m_kTexBg.transform.localScale = new Vector3(m_kTexBg.transform.localScale.x * specialScale, m_kTexBg.transform.localScale.y, m_kTexBg.transform.localScale.z);

        if (m_kItemZhanli == null)
        {
            m_kItemZhanli = SYSInfoSystem.Instance().GetZhanliItem();
            m_kItemZhanli.transform.parent = m_kBtnDetail.transform;
            m_kItemZhanli.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            m_kItemZhanli.transform.localPosition = new Vector3(-13f, 0f, -3f);
        }

        // The level is read only once; updateZhanliInfo below sets the item again from the current
        // value.
        if (m_iZhanliLevel < 0)
        {
            m_iZhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel();
        }
        m_kItemZhanli.SetData(m_iZhanliLevel, 2);

        updateZhanliInfo();
    }

    public void SetTitleType(ERewardType eType1, ERewardType eType2, ERewardType eType3,
                    int nBgType = 0, bool bLeftOffset = false, bool bShowBgIcon = false,
                    int nSubType1 = 0, int nSubType2 = 0, int nSubType3 = 0)
    {
        // RT_Null entries are dropped, so the list holds zero to three types and later slots shift
        // left; each type keeps its subtype as its first parameter.
        List<ResData> kListResType = new List<ResData>();

        if (eType1 != ERewardType.RT_Null)
        {
            ResData kData = new ResData();
            kData.eType = eType1;
            kData.kParam.Add(nSubType1);
            kListResType.Add(kData);
        }

        if (eType2 != ERewardType.RT_Null)
        {
            ResData kData = new ResData();
            kData.eType = eType2;
            kData.kParam.Add(nSubType2);
            kListResType.Add(kData);
        }

        if (eType3 != ERewardType.RT_Null)
        {
            ResData kData = new ResData();
            kData.eType = eType3;
            kData.kParam.Add(nSubType3);
            kListResType.Add(kData);
        }
        m_kListResType = kListResType;
        m_nBgType = nBgType;
        m_kObjBgIcon.SetActive(bShowBgIcon);
        // The left offset moves the icon and background right by 70 and removes the -20 x offset
        // of the centre group.
        if (bLeftOffset)
        {
            m_kObjBgIcon.transform.localPosition = new Vector3(70f, 0f, 0f);
            m_kTexBg.transform.localPosition = new Vector3(70f, 0f, 20f);
            m_kObjCenter.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_kObjBgIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_kTexBg.transform.localPosition = new Vector3(0f, 0f, 20f);
            m_kObjCenter.transform.localPosition = new Vector3(-20, 0, 0);
        }
        RefreshUI();
    }

    /// <summary>
    /// Applies the default design aspect before any SetResolution call.
    /// </summary>
    void Awake()
    {
        UpdateResolution();
    }

    /// <summary>
    /// Switching to a custom design size also turns on the special background scale, and then the
    /// UI is rebuilt.
    /// </summary>
    public void SetResolution(float fWidth, float fHeight)
    {
        m_fWidth = fWidth;
        m_fHeight = fHeight;
        UpdateResolution();
        m_bSpecail = true;
        RefreshUI();
    }

    public void UpdateResolution()
    {
        // A 1136 by 640 screen has an aspect of 1.775 against the default design's 1.5, so m_kBg x
        // becomes about 1.18; only x changes.
        float aspectNow = Screen.width / (float)Screen.height;
        float aspectTrue = m_fWidth / m_fHeight;

        float fScale = aspectNow / aspectTrue;
        Vector3 v3Scale = m_kBg.transform.localScale;
        m_kBg.transform.localScale = new Vector3(fScale, v3Scale.y, v3Scale.z);
    }

	// Use this for initialization
	void Start () {

        UIEventListener.Get(m_kBtnClose).onClick += OnReturn;
        UIEventListener.Get(m_kBtnDetail).onClick += OnShowZhanliDetail;

        m_iCurShowZhanli = -1;

        // The local character info update runs only while the flag on SYSInfoSystem is unset, and
        // setting the flag keeps other instances from repeating it.
        if (!SYSInfoSystem.Instance().bFistTimeGetCharInfo)
        {
            Singleton<ConfigSystem>.Instance().UpdateLocalCharInfo();
            SYSInfoSystem.Instance().bFistTimeGetCharInfo = true;
        }

        // This first RefreshUI creates m_kItemZhanli, which updateZhanliInfo needs when Update
        // calls it.
        RefreshUI();
	}
	
	// Update is called once per frame
	void Update () {
        int nZhanli = PlayerData.Instance().GetReservedInt32Value(0);
	    // Only increases trigger a refresh; a lower value is shown only after the next RefreshUI.
	    if(nZhanli > m_nMaxZhanli)
        {
            updateZhanliInfo();
        }

	}

    private void updateZhanliInfo()
    {
        m_nMaxZhanli = PlayerData.Instance().GetReservedInt32Value(0);
        m_iCurShowZhanli = m_nMaxZhanli;
        m_lblTotalForce.text = m_nMaxZhanli.ToString();
        int nLow = 0;
        int nHigh = 0;
        // Gets the thresholds on either side of the current value, and nHigh is shown as the next
        // goal.
        SYSInfoSystem.Instance().GetNextLevelZhanli(m_iCurShowZhanli, ref nLow, ref nHigh);
        m_nNextZhanli = nHigh;
            
        m_kLabNextForce.text = "/" + nHigh;
        // The bar is scaled only when the range is positive: with nLow 1000, nHigh 2000, a value
        // of 1500 and a back bar x of 200, the front bar x becomes 100.
        if ((nHigh - nLow) > 0)
        {
            float fMaxRange = m_kTexZhanliBg.transform.localScale.x;
            float fOffset = (m_iCurShowZhanli - nLow) / (float)(nHigh - nLow) * fMaxRange;
            m_kTexZhanliFg.transform.localScale = new Vector3(fOffset, 2.5f, 1f);
        }
        m_kItemZhanli.SetData(SYSInfoSystem.Instance().GetZhanliLevel(m_nMaxZhanli), 2);
    }

    void OnReturn()
    {
        OnReturn(null);
    }

    void OnReturn(GameObject kGo)
    {
        // Notifies parent objects through Unity messages, and having no receiver is not an error.
        SendMessageUpwards("OnTitleReturn", SendMessageOptions.DontRequireReceiver);
    }

    void OnReturnL()
    {
        OnReturnL(null);
    }

    void OnReturnL(GameObject kGo)
    {
        SendMessageUpwards("OnTitleReturnL", SendMessageOptions.DontRequireReceiver);
    }

    public void Pause(bool pause)
    {
        m_bPauseUpdate = pause;
    }

    void OnShowZhanliDetail(GameObject kGo)
    {
        // Shows a text tip with the current value and the next threshold from the last
        // updateZhanliInfo.
        GameObject kObj = Singleton<UIManager>.Instance().ShowTip();
        UITip uitip = kObj.GetComponent<UITip>();

        TipTextData kTipData = new TipTextData();
        kTipData.strTitle = ConstString.UI_SystemNotice13;
        kTipData.strContent = ConstString.Title_MaxZhanli + " " + m_iCurShowZhanli;

        kTipData.strContent += "\n" + ConstString.UI_SystemNotice14 + " " + m_nNextZhanli ;
        kTipData.eType = ETipType.ETT_Text;

        uitip.SetCommonText(kTipData);
    }

    public void SetLockedBuyRes(bool bFlag)
    {
        // Rebuilds at once so the add buttons reflect the lock.
        m_bLockedBuyRes = bFlag;
        RefreshUI();
    }

    public void SetMainOffset(float y)
    {
        // Changes the anchor's relative offset in place.
        m_kPanelMain.relativeOffset.y = y;
    }

	public void OnHideInfo(bool bShow)
	{
		m_kObjCenter.SetActive (bShow);
	}

    private bool ShowAddBtn(int nParam)
    {
        // Only these four normal reward subtypes get an add button.
        switch ((ENormalRewardType)nParam)
        {
            case ENormalRewardType.RNT_TOPARENA_CHANCE:
            case ENormalRewardType.RNT_SCHOOL_TRAIN:
            case ENormalRewardType.RNT_SCHOOL_UPGRADE:
            case ENormalRewardType.RNT_SCHOOL_SPEED:
                return true;
            default:
                return false;
        }
    }
}
