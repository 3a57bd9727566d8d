/*
 * Raises a city's chengfang by paying one of three resources, in steps. RefreshUI must first be
 * given the selected city. It loads the city's CSV row, whose arrResZc holds, for each resource i,
 * a per-step cost at index 2i and a per-step gain at 2i+1. Picking a resource sets m_SelectRes.
 * The add and minus buttons change the step count m_ZhuChengStall, either on release or every
 * frame while held past one second, and the labels show gain and cost times that count. Confirming
 * checks the player's stock of that resource and calls zhucheng. OnCloseUI then resets the
 * selection and step count.
 */
using UnityEngine;
using System;

public class UICupCountryZhuChengSelect : MonoBehaviour {

    public GameObject thisPanel;
    public UILabel m_kCityName;
    public UILabel m_kChengFang;
    public UILabel m_kIncreaseChengFang;

    public UILabel m_kLabChengFangRecoverSpeed;
    public UILabel m_kLabNeedRecoverChengFang;

    public GameObject m_kBtnAdd;
    public GameObject m_kBtnMinus;

    public GameObject[] m_kUsedRes;
    public UILabel[] m_kZhuChengRes;
    public GameObject[] m_kCannotUseTexture;

    public GameObject[] m_kSelectedTexture;
    public GameObject m_kBtnZhuCheng;


    public GameObject m_kBtnClose;
    sanguoprotocol.CCCity m_CityInfo;
    CSVCupCountryCitys.Item m_CityItem;
    /// <summary>
    /// Three resource slots, matching the three m_kUsedRes buttons and the two-entries-per-resource
    /// layout of m_ResZc.
    /// </summary>
    int m_ResTypeCount = 3;
    /// <summary>
    /// Multiplier for both gain and cost. The minus handler keeps it at 1 or more, and RefreshUI
    /// and OnCloseUI reset it to 1.
    /// </summary>
    int m_ZhuChengStall = 1;
    int[] m_ResZc;
    /// <summary>
    /// Chosen resource, 0 to 2. A value of 3 means none is chosen: getIncreaseNum returns 0 for it,
    /// and the step and buy handlers reject it with a message.
    /// </summary>
    int m_SelectRes = 3;

    private bool m_bPressIncreaseChengFang = false;
    private bool m_bPressMinusChengFang = false;
    /// <summary>
    /// Start time of the latest press, shared by both step buttons. Update compares it with
    /// Time.time to start auto-repeat.
    /// </summary>
    private float m_nRecordTime;

    // Use this for initialization
    void Start () {

        UIEventListener.Get(m_kUsedRes[0]).onClick += OnBuyByRes0;
        UIEventListener.Get(m_kUsedRes[1]).onClick += OnBuyByRes1;
        UIEventListener.Get(m_kUsedRes[2]).onClick += OnBuyByRes2;

        UIEventListener.Get(m_kBtnAdd).onPress += OnPressIncreaseChengFang;
		UIEventListener.Get(m_kBtnMinus).onPress += OnPressMinusChengFang;

        UIEventListener.Get(m_kBtnZhuCheng).onClick += OnBuyRes;
        UIEventListener.Get(m_kBtnClose).onClick += OnCloseUI;

    }

    void OnCloseUI(GameObject go)
    {
        foreach(GameObject tObj in m_kSelectedTexture)
        {
            tObj.SetActive(false);
        }
        m_ZhuChengStall = 1;
        m_SelectRes = 3;
        m_selectResType = eCCResType.E_CC_RES_COUNT;
        thisPanel.SetActive(false);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    int getIncreaseNum()
    {
        if(m_SelectRes < 0 || m_SelectRes >= 3)
        {
            return 0;
        }
        // Odd indices hold the per-step gain. With arrResZc {10, 500, 0, 0, 20, 800}, resource 2
        // gains 800 per step.
        return m_CityItem.arrResZc[m_SelectRes * 2 + 1];
    }

    void OnPressIncreaseChengFang(GameObject kGo, bool bPress)
    {
        // A press only records the time and the held flag. The step is applied on release, so a
        // short tap adds exactly one step.
        if (bPress)
        {
            m_nRecordTime = Time.time;
            m_bPressIncreaseChengFang = true;
        }
        else
        {
            m_bPressIncreaseChengFang = false;
            OnIncreaseChengFang(kGo);
        }
    }

    void OnIncreaseChengFang(GameObject go)
    {
		if(m_SelectRes == 3)
		{
			Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_ZhuCheng_ResNotSelect);
			return;
		}
        m_ZhuChengStall += 1;
        int nowNum = int.Parse(m_kIncreaseChengFang.text);
        nowNum = getIncreaseNum() * m_ZhuChengStall;
        
        // Caps the gain at the room left below nCfMax. Example: gain 500, max 3000 and current
        // 2000 leave room for 1000. Going from 2 to 3 steps gives 1500, which exceeds 1000.
        // Because 1500 - 500 already reaches 1000, the step is undone back to 2 and the label
        // shows 1000.
        int remainder = m_CityItem.nCfMax - m_CityInfo.chengfang;
        if (nowNum > remainder )
        {
            if (nowNum - getIncreaseNum() >= remainder)
            {
                m_ZhuChengStall -= 1;
            }
            nowNum = remainder;
        }
        m_kIncreaseChengFang.text = string.Empty + nowNum;
        _refreshNeedRes();
    }

    void OnPressMinusChengFang(GameObject kGo, bool bPress)
    {
        if (bPress)
        {
            m_nRecordTime = Time.time;
            m_bPressMinusChengFang = true;
        }
        else
        {
            m_bPressMinusChengFang = false;
            OnMinusChengFang(kGo);
        }
    }

    void OnMinusChengFang(GameObject go)
    {
		if(m_SelectRes == 3)
		{
			Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_ZhuCheng_ResNotSelect);
			return;
		}
        // Floors the step count at 1. The gain label is then set to gain times steps.
        m_ZhuChengStall -= 1;

        if (m_ZhuChengStall == 0)
        {
            m_ZhuChengStall = 1;
        }
        int nowNum = int.Parse(m_kIncreaseChengFang.text);
        nowNum = getIncreaseNum() * m_ZhuChengStall;
        m_kIncreaseChengFang.text = string.Empty + nowNum;
        _refreshNeedRes();
    }

    void Update()
    {
        // While a button is held longer than one second, a step is applied on every frame until
        // release.
        if (m_nRecordTime + 1 < Time.time)
        {
            if (m_bPressIncreaseChengFang)
            {
                OnIncreaseChengFang(m_kBtnAdd);
            }
            if (m_bPressMinusChengFang)
            {
                OnMinusChengFang(m_kBtnMinus);
            }
        }
    }

    void OnBuyRes(GameObject go)
    {
        if (m_SelectRes == 3)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_ZhuCheng_ResNotSelect);
            return;
        }
        // The dialog shows the even-indexed per-step cost times the step count, using index 0, 2
        // or 4 for resources 0, 1 and 2. For example, cost 20 at 3 steps shows 60, followed by the
        // resource's name string.
        if (m_SelectRes == 0)
        {
            GameObject win = Singleton<UIManager>.Instance().ShowConfirmAskUI(StringHelper.SafeStringFormat(ConstString.UI_CupCountry_ZhuChengCostMessage, string.Empty + (m_ResZc[0] * m_ZhuChengStall) + ConstString.UI_CupCountry_Tie));
            win.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += _buyRes0;
            win.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else if (m_SelectRes == 1)
        {
            GameObject win = Singleton<UIManager>.Instance().ShowConfirmAskUI(StringHelper.SafeStringFormat(ConstString.UI_CupCountry_ZhuChengCostMessage, string.Empty + (m_ResZc[2] * m_ZhuChengStall) + ConstString.UI_CupCountry_Mu));
            win.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += _buyRes1;
            win.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else if (m_SelectRes == 2)
        {
            GameObject win = Singleton<UIManager>.Instance().ShowConfirmAskUI(StringHelper.SafeStringFormat(ConstString.UI_CupCountry_ZhuChengCostMessage, string.Empty + (m_ResZc[4] * m_ZhuChengStall) + ConstString.UI_CupCountry_LC));
            win.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += _buyRes2;
            win.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
    }

    void OnBuyByRes2(GameObject go)
    {
        // A resource whose cost is zero in the table cannot be selected. This matches the disabled
        // texture that _refreshNeedRes shows for it.
        if (m_ResZc[4] == 0)
        {
            return;
        }

        m_SelectRes = 2;
        foreach (GameObject tObj in m_kSelectedTexture)
        {
            tObj.SetActive(false);
        }
        m_kSelectedTexture[2].SetActive(true);
        // Switching resource keeps the current step count and recomputes the gain at the new
        // resource's rate.
        m_kIncreaseChengFang.text = (m_ZhuChengStall * getIncreaseNum()).ToString();
    }

    void _buyRes2()
    {
        sanguoprotocol.CCPlayer myInfo = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        if (null == myInfo)
        {
            return;
        }
        // Slot 2 of the player's resource list pairs with cost index 4. m_selectResType must be
        // set before zhucheng reads it, and OnCloseUI then resets it.
        if (myInfo.resource[2] >= m_ResZc[4] * m_ZhuChengStall)
        {
            m_selectResType = eCCResType.E_CC_RES_SHI;
            zhucheng();
            OnCloseUI(null);
        }
        else
        {
            // On a shortfall, MN_CC_SHOWPAYFX is broadcast, the not-enough message is shown and
            // the panel stays open.
            MessageHelper.Broadcast(MessageName.MN_CC_SHOWPAYFX);
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_LCNotEnough);
        }
    }

    void OnBuyByRes1(GameObject go)
    {
        if (m_ResZc[2] == 0)
        {
            return;
        }

        m_SelectRes = 1;
        foreach (GameObject tObj in m_kSelectedTexture)
        {
            tObj.SetActive(false);
        }
        m_kSelectedTexture[1].SetActive(true);
        m_kIncreaseChengFang.text = (m_ZhuChengStall * getIncreaseNum()).ToString();
    }

    void _buyRes1()
    {
        sanguoprotocol.CCPlayer myInfo = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        if (null == myInfo)
        {
            return;
        }
        if (myInfo.resource[1] >= m_ResZc[2] * m_ZhuChengStall)
        {
            m_selectResType = eCCResType.E_CC_RES_MU;
            zhucheng();
            OnCloseUI(null);
        }
        else
        {
            MessageHelper.Broadcast(MessageName.MN_CC_SHOWPAYFX);
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_MuNotEnough);
        }
    }

    void OnBuyByRes0(GameObject go)
    {
        if (m_ResZc[0] == 0)
        {
            return;
        }

        m_SelectRes = 0;
        foreach (GameObject tObj in m_kSelectedTexture)
        {
            tObj.SetActive(false);
        }
        m_kSelectedTexture[0].SetActive(true);
        m_kIncreaseChengFang.text = (m_ZhuChengStall * getIncreaseNum()).ToString();
    }

    void _buyRes0()
    {
        sanguoprotocol.CCPlayer myInfo = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        if (null == myInfo)
        {
            return;
        }
        if (myInfo.resource[0] >= m_ResZc[0] * m_ZhuChengStall)
        {
            m_selectResType = eCCResType.E_CC_RES_TIE;
            zhucheng();
            OnCloseUI(null);
        }
        else
        {
            MessageHelper.Broadcast(MessageName.MN_CC_SHOWPAYFX);
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_TieNotEnough);
        }
    }

    /// <summary>
    /// Resource type sent with ReqZhuCheng. E_CC_RES_COUNT is the unselected value that OnCloseUI
    /// restores.
    /// </summary>
    private eCCResType m_selectResType = eCCResType.E_CC_RES_COUNT;

    int[] cityKey = new int[2];

    void zhucheng()
    {
        // ReqZhuCheng is sent only when both cityKey entries are equal. The voice clip and the
        // close broadcast below run in either case.
        if (cityKey[0] == cityKey[1])
        {
            Singleton<SYSCupCountrySystem>.Instance().ReqZhuCheng(m_ZhuChengStall, (int)m_selectResType);
        }
        System.Random random = new System.Random();

        // Next(1, 4) returns 1, 2 or 3, which picks one of three numbered voice clips.
        int num = random.Next(1, 4);
		
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "CupCountry/voice/zhucheng/cc_zhucheng0" + num);
        MessageHelper.Broadcast(MessageName.MN_CC_OnDragCloseCityInfo);
    }

    public void RefreshUI(sanguoprotocol.CCCity selectCity)
    {
        // Caches the city and its CSV row. Every other handler reads m_CityItem and m_ResZc, so
        // this must run before any button is used.
        m_ZhuChengStall = 1;
        m_CityInfo = selectCity;
        m_CityItem = CSVCupCountryCitys.Instance().GetItem(m_CityInfo.csvID);
        m_ResZc = m_CityItem.arrResZc;
        m_kCityName.text = m_CityItem.strName;
        CSVCupCountryConf.Item cupCountryConf = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryConf();
        m_kLabChengFangRecoverSpeed.text = string.Format(ConstString.UI_CupCountry_Notice109, StringHelper.NumberShorthand(m_CityItem.nZhuchengRecoverSpeed), cupCountryConf.nChengfangPeriod);
        m_kLabNeedRecoverChengFang.text = string.Format(ConstString.UI_CupCountry_Notice110, StringHelper.NumberShorthand(m_CityInfo.chengfangPend));
        m_kChengFang.text = ConstString.UI_CupCountry_ChengFang + ":[fedc6f]" + StringHelper.NumberShorthand(m_CityInfo.chengfang) + "[-] / " + StringHelper.NumberShorthand(m_CityItem.nCfMax);
        m_kIncreaseChengFang.text = (getIncreaseNum()).ToString();
        // If a single step already exceeds the room below nCfMax, the label shows only the
        // remainder. For example, gain 500 with 300 room shows 300.
        int remainder = m_CityItem.nCfMax - m_CityInfo.chengfang;
        if (getIncreaseNum() > remainder)
        {
            m_kIncreaseChengFang.text = string.Empty + remainder;
        }
        _refreshNeedRes();
    }

    void _refreshNeedRes()
    {
        for (int i = 0; i < m_ResTypeCount; ++i)
        {
            // A zero cost at index 2i marks resource i unusable and blanks its cost label.
            // Otherwise the label shows cost times steps, so cost 20 at 3 steps shows 60.
            if (m_ResZc[i * 2] == 0)
            {
                m_kCannotUseTexture[i].SetActive(true);
                m_kZhuChengRes[i].text = string.Empty;
            }
            else
            {
                m_kCannotUseTexture[i].SetActive(false);
                m_kZhuChengRes[i].text = string.Empty + (m_ResZc[i * 2] * m_ZhuChengStall);
            }

        }
    }

}
