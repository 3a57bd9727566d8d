/*
 * Drives the player's own panel in the cup-country view. It shows name, avatar, zhangong and
 * junjie, a progress bar, bingli against its maximum, the three resource stocks with hourly
 * income, and three qixie slots with their costs. Start wires button clicks and message listeners,
 * and OnDestroy removes them. The MN_CC_UpdateSelfInfo message runs UpdatePlayerData, which first
 * rebuilds the slot selection and then the labels and cost tables. A build request goes through a
 * confirm dialog, and its confirm handler sends the item saved when the dialog opened.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryMyInfo : MonoBehaviour
{
    public UICupCountry m_kPanelMain = null;
    public GameObject m_kMyInfoPanel = null;
    
    public UILabel m_kMyName = null;
    public UILabel m_kZhanGong = null;
    public UILabel m_kJunJie = null;

    /// <summary>
    /// Created the first time ShowPlayerAvatarIcon runs, under m_kBtnMyIcon, then reused.
    /// </summary>
    private UIPlayerAvatarIcon m_kHeadIcon = null;
    public GameObject m_kBtnMyIcon = null;
    public GameObject m_kMyIconFX = null;

    public UISprite m_kExpBar = null;
    public UILabel m_kExpBarStr = null;

    /// <summary>
    /// Sets both the required length of the GDP array and how many resource and cost labels are
    /// filled per row.
    /// </summary>
    private int m_resourceKinds = 3;//3 kinds

    public UILabel m_kBingLi = null;
    public UILabel[] m_kResoure = null;//0:wood. 1:stone. 2:iron

    private List<CCCity> m_myFactionCitysList = null;
	private int m_myFactionCitysCount = 0;
	private int[] m_oneCityResRate = null;

    /// <summary>
    /// These per-slot arrays are indexed 0 to 2 by the same slot number as m_selectCreateQiXieNum.
    /// refreshBuildQixiePanle indexes all three directly.
    /// </summary>
    public UILabel[] m_kQiXieName = null;
    public GameObject[] m_kGotLabel = null;
    public GameObject[] m_kRsAll = null;
    public UILabel[] m_kQiXie0NeedRs = null;
    public UILabel[] m_kQiXie1NeedRs = null;
    public UILabel[] m_kQiXie2NeedRs = null;
    public GameObject m_kFXSelectBox = null;
    public GameObject m_kBtnQiXie0Select = null;
    public GameObject m_kBtnQiXie1Select = null;
    public GameObject m_kBtnQiXie2Select = null;
    public GameObject[] m_kOwnQiXiePic = null;
    public GameObject[] m_kNotOwnQiXiePic = null;
    public GameObject[] m_kOwnLight = null;
    public GameObject[] m_kOwnLight1 = null;

    public GameObject m_kPayPanel = null;
    public GameObject m_kBtnPay = null;
    public GameObject m_kPayFx = null;

    public GameObject m_kBtnCreateQiXie = null;
    /// <summary>
    /// Holds three cost arrays, one per slot, each indexed by resource kind. RefreshUI rebuilds it,
    /// and OnCreateQiXie reads it, so it is null until RefreshUI has run once.
    /// </summary>
    private List<int[]> m_createQiXieNeedRes = null;
    /// <summary>
    /// A scratch holder shared by RefreshUI and OnCreateQiXie. After RefreshUI it points at item 2.
    /// </summary>
    private CSVCupCountryQixie.Item m_qiXieItem = null;
    /// <summary>
    /// Holds the item shown in the open confirm dialog, so the confirm callback sends that item.
    /// </summary>
    private CSVCupCountryQixie.Item m_confirmQiXieItem = null;
    /// <summary>
    /// refreshBuildQixiePanle also sets this to -1, meaning no free slot or no qixie data.
    /// </summary>
    private int m_selectCreateQiXieNum = 0;//0:dbj,1:wls,2:cxj

    /// <summary>
    /// True means collapsed. Only OnClickShrink flips it, and ShowMyInfoPanel and HideMyInfoPanel
    /// read it to decide whether to toggle.
    /// </summary>
    private bool isShrink = true;
    public GameObject m_kBtnShrink = null;

    private Animation m_aniMyInfo;
    private Animation m_aniSpinBtnShrink;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_kBtnPay).onClick += OnPay;
        UIEventListener.Get(m_kBtnCreateQiXie).onClick += OnCreateQiXie;
        //选中气泵建造
        UIEventListener.Get(m_kBtnQiXie0Select).onClick += OnSelectQiXie0;
        UIEventListener.Get(m_kBtnQiXie1Select).onClick += OnSelectQiXie1;
        UIEventListener.Get(m_kBtnQiXie2Select).onClick += OnSelectQiXie2;
        UIEventListener.Get(m_kBtnMyIcon).onClick += OnClickMyIcon;

        UIEventListener.Get(m_kBtnShrink).onClick += OnClickShrink;


        // Each AddListener here has a matching RemoveListener in OnDestroy with the same handler
        // and generic type. That pairing keeps this destroyed panel from still receiving
        // broadcasts.
        MessageHelper.AddListener(MessageName.MN_CC_UpdateSelfInfo, UpdatePlayerData);
        MessageHelper.AddListener<bool>(MessageName.MN_CC_SHOWMYICONFX, ShowMyIconFX);
        MessageHelper.AddListener(MessageName.MN_CC_SHOWPAYFX, showPayFx);

        MessageHelper.AddListener(MessageName.MN_CC_SHOWMYINFOPANEL, ShowMyInfoPanel);

        isShrink = true;
        // OnClickShrink indexes these Animation components by clip name, so both objects need
        // them.
        m_aniMyInfo = m_kMyInfoPanel.GetComponent<Animation>();
        m_aniSpinBtnShrink = m_kBtnShrink.GetComponent<Animation>();
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_UpdateSelfInfo, UpdatePlayerData);
        MessageHelper.RemoveListener<bool>(MessageName.MN_CC_SHOWMYICONFX, ShowMyIconFX);
        MessageHelper.RemoveListener(MessageName.MN_CC_SHOWPAYFX, showPayFx);

        MessageHelper.RemoveListener(MessageName.MN_CC_SHOWMYINFOPANEL, ShowMyInfoPanel);
    }

    /// <summary>
    /// Cancel handler for the build confirm dialog. It closes the dialog through UIManager, while
    /// CloseAskUI goes through the cup-country system instead.
    /// </summary>
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Only expands. It does nothing if the panel is already open, and the select handlers and the
    /// MN_CC_SHOWMYINFOPANEL message rely on this.
    /// </summary>
    public void ShowMyInfoPanel()
    {
        if (isShrink)
        {
            OnClickShrink(null);
        }
    }

    public void HideMyInfoPanel()
    {
        if (!isShrink)
        {
            OnClickShrink(null);
        }
    }

    /// <summary>
    /// Expanding plays the panel clip backward from its end and the button spin forward from 0.
    /// Collapsing does the opposite. Time is set before Play because a reversed clip started at 0
    /// would have nothing to play.
    /// </summary>
    void OnClickShrink(GameObject go)
    {
        if (isShrink)
        {
            m_aniMyInfo["guozhan_myInfoShrink"].time = m_aniMyInfo["guozhan_myInfoShrink"].clip.length;
            m_aniMyInfo["guozhan_myInfoShrink"].speed = -1.0f;
            m_aniMyInfo.Play("guozhan_myInfoShrink");

            m_aniSpinBtnShrink["guozhan_BtnShrinkSpin"].time = 0.0f;
            m_aniSpinBtnShrink["guozhan_BtnShrinkSpin"].speed = 1.0f;
            m_aniSpinBtnShrink.Play("guozhan_BtnShrinkSpin");
            isShrink = false;
        }
        else
        {
            m_aniMyInfo["guozhan_myInfoShrink"].time = 0.0f;
            m_aniMyInfo["guozhan_myInfoShrink"].speed = 1.0f;
            m_aniMyInfo.Play("guozhan_myInfoShrink");

            m_aniSpinBtnShrink["guozhan_BtnShrinkSpin"].time = m_aniSpinBtnShrink["guozhan_BtnShrinkSpin"].clip.length;
            m_aniSpinBtnShrink["guozhan_BtnShrinkSpin"].speed = -1.0f;
            m_aniSpinBtnShrink.Play("guozhan_BtnShrinkSpin");
            isShrink = true;
        }
    }

    /// <summary>
    /// Clears the highlight effect on the avatar button and asks the system to move the camera to
    /// the player's city.
    /// </summary>
    void OnClickMyIcon(GameObject go)
    {
        m_kMyIconFX.SetActive(false);
        Singleton<SYSCupCountrySystem>.Instance().cameraMoveToMyCity();
    }

    /// <summary>
    /// Checks run in this order: eliminated faction, missing self info, team timing, active auto
    /// bingli. Only when none of them stops it does the pay panel open. The pay effect stays on if
    /// the faction is out, and is cleared for every later branch.
    /// </summary>
    void OnPay(GameObject go)
    {
        if (Singleton<SYSCupCountrySystem>.Instance().GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD)
        {
            //本国被淘汰，冻结资源
            return;
        }
        m_kPayFx.SetActive(false);
        if (null == Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo())
            return;
        // Blocks when the player's team exists and its goTime is earlier than the current server
        // time.
        if (null != Singleton<SYSCupCountrySystem>.Instance().findSelfTeam() &&
            Singleton<SYSCupCountrySystem>.Instance().findSelfTeam().goTime < Singleton<UT_TimeSystem>.Instance().GetServerTime())
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_InMoveTeamLimit);
            return;
        }

        // While auto bingli is active, a confirm dialog offers to cancel it, and the pay panel is
        // not opened on this click.
        if (Singleton<SYSCupCountrySystem>.Instance().GetAutoBingliCount() > 0)
        {
            GameObject goLocal = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_GuildFlag_Text07);
            goLocal.gameObject.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
            goLocal.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqAutoZhuJunCancel;
            goLocal.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += CloseAskUI;
            return;
        }

        m_kPayPanel.GetComponent<UICupCountryPayPanel>().ShowPayPanel();
    }

    /// <summary>
    /// Confirm handler for the auto bingli dialog. It forwards the cancel request to the system.
    /// </summary>
    void OnReqAutoZhuJunCancel()
    {
        Singleton<SYSCupCountrySystem>.Instance().OnReqAutoZhuJunCancel();
    }

    void CloseAskUI()
    {
        Singleton<SYSCupCountrySystem>.Instance().OnCloseAskUI();
    }

    /// <summary>
    /// Listens for MN_CC_SHOWPAYFX, which OnCreateQiXie broadcasts when resources fall short. OnPay
    /// hides the effect again.
    /// </summary>
    void showPayFx()
    {
        m_kPayFx.SetActive(true);
    }

    /// <summary>
    /// The panel expands even if the selection is then refused. A slot is chosen only if its qixies
    /// value is 0, meaning not yet built. The three select handlers differ only in slot index and
    /// button.
    /// </summary>
    void OnSelectQiXie0(GameObject go)
    {
        ShowMyInfoPanel();
        if (null == Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo())
            return;
        List<int> localQiXies = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies;
        if (localQiXies == null || localQiXies.Count == 0)
            return;
        int n = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies[0];
        if (n != 0) return;
        m_selectCreateQiXieNum = 0;
        // Moves the shared highlight box onto the chosen slot's button.
        m_kFXSelectBox.transform.localPosition = m_kBtnQiXie0Select.transform.localPosition;
    }
    void OnSelectQiXie1(GameObject go)
    {
        ShowMyInfoPanel();
        if (null == Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo())
            return;
        List<int> localQiXies = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies;
        if (localQiXies == null || localQiXies.Count == 0)
            return;
        int n = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies[1];
        if (n != 0) return;
        m_selectCreateQiXieNum = 1;
        m_kFXSelectBox.transform.localPosition = m_kBtnQiXie1Select.transform.localPosition;
    }
    void OnSelectQiXie2(GameObject go)
    {
        ShowMyInfoPanel();
        if (null == Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo())
            return;
        List<int> localQiXies = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies;
        if (localQiXies == null || localQiXies.Count == 0)
            return;
        int n = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies[2];
        if (n != 0) return;
        m_selectCreateQiXieNum = 2;
        m_kFXSelectBox.transform.localPosition = m_kBtnQiXie2Select.transform.localPosition;
    }

    /// <summary>
    /// Checks run in this order: self info, team timing, a free slot, the slot still unbuilt,
    /// enough resources, no auto bingli. Only then does it build the confirm text and open the
    /// dialog.
    /// </summary>
    void OnCreateQiXie(GameObject go)
    {
        if (null == Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo())
            return;
        if (null != Singleton<SYSCupCountrySystem>.Instance().findSelfTeam() &&
            Singleton<SYSCupCountrySystem>.Instance().findSelfTeam().goTime < Singleton<UT_TimeSystem>.Instance().GetServerTime())
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_InMoveTeamLimit);
            return;
        }
        // -1 comes from refreshBuildQixiePanle when no slot is free.
        if (m_selectCreateQiXieNum == -1)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_QiXieAllGot);
            return;
        }
        int n = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies[m_selectCreateQiXieNum];
        // The table item is looked up by slot number, but _reqCreateQiXie later sends that item's
        // id field.
        m_qiXieItem = CSVCupCountryQixie.Instance().GetItem(m_selectCreateQiXieNum);
        if (n != 0)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_QiXieExist);
            return;
        }

        //clamp resource
        List<int> resLocal = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().resource;
        // Any one resource short blocks the build. For example, cost {100, 50, 0} against stock
        // {120, 40, 10} fails on index 1, so the pay effect and a message are shown.
        if (m_createQiXieNeedRes[m_selectCreateQiXieNum][0] > resLocal[0] ||
            m_createQiXieNeedRes[m_selectCreateQiXieNum][1] > resLocal[1] ||
            m_createQiXieNeedRes[m_selectCreateQiXieNum][2] > resLocal[2])
        {
            MessageHelper.Broadcast(MessageName.MN_CC_SHOWPAYFX);
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_QiXieResourceNotEnough);
            return;
        }

        if (Singleton<SYSCupCountrySystem>.Instance().GetAutoBingliCount() > 0)
        {
            GameObject goLocal = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_GuildFlag_Text07);
            goLocal.gameObject.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
            goLocal.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqAutoZhuJunCancel;
            goLocal.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += CloseAskUI;
            return;
        }

        // The item name fills the second format argument and the cost string fills the first. A
        // slot-specific notice then follows on a new line.
        string strPic = m_qiXieItem.strName;
        string strValue = Singleton<SYSCupCountrySystem>.Instance().GetNeedResourcesString(m_createQiXieNeedRes[m_selectCreateQiXieNum]);
        string strShow = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_CreateQiXieAlert, new string[] { strValue, strPic }) + "\n";
        switch (m_selectCreateQiXieNum)
        {
            case 0:
                strShow += ConstString.UI_CupCountry_Notice30;
                break;
            case 1:
                strShow += ConstString.UI_CupCountry_Notice31;
                break;
            case 2:
                strShow += ConstString.UI_CupCountry_Notice32;
                break;
        }
        // Snapshot for the confirm callback, because m_qiXieItem is overwritten whenever RefreshUI
        // runs.
        m_confirmQiXieItem = m_qiXieItem;
        GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(strShow);
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += _reqCreateQiXie;
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    /// <summary>
    /// Converts the saved item's id to eCCQixieType and asks the system to build it.
    /// </summary>
    void _reqCreateQiXie()
    {
        eCCQixieType mType = (eCCQixieType)m_confirmQiXieItem.id;
        Singleton<SYSCupCountrySystem>.Instance().ReqCreateQiXie(mType);
    }

    public void ShowMyIconFX(bool isShow)
    {
        m_kMyIconFX.SetActive(isShow);
    }

    /// <summary>
    /// Does nothing without self info. Slot state is rebuilt before RefreshUI refreshes the labels
    /// and cost tables.
    /// </summary>
    public void UpdatePlayerData()
    {
        if (null == Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo())
            return;
        refreshBuildQixiePanle();
        RefreshUI();
    }

    /// <summary>
    /// First resets all three slots to not owned. It then walks slots 2, 1 and 0, and each free
    /// slot overwrites the selection, so the lowest free index wins. With qixies {5,0,0}, slot 2 is
    /// picked, then slot 1, and slot 0 is shown as owned, ending at 1. With all three nonzero, the
    /// selection stays -1 and the box is hidden.
    /// </summary>
    void refreshBuildQixiePanle()
    {
        for (int i = 0; i < 3; i++)
        {
            m_kOwnQiXiePic[i].SetActive(false);
            m_kNotOwnQiXiePic[i].SetActive(true);
            m_kOwnLight[i].SetActive(false);
            m_kOwnLight1[i].SetActive(false);
            for (int j = 0; j < m_kGotLabel.Length; j++)
            {
                m_kGotLabel[j].SetActive(false);
                m_kRsAll[j].SetActive(true);
            }
        }
        // If the qixie list is missing or empty, the method returns with -1 and leaves the select
        // box as it was.
        m_selectCreateQiXieNum = -1;
        List<int> localQiXies = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().qixies;
        if (localQiXies == null || localQiXies.Count == 0)
        {
            Debug.Log("[CupCountry]self qixie info is null.");
            return;
        }
        m_kFXSelectBox.SetActive(true);
        if (localQiXies[2] == 0)
        {
            m_selectCreateQiXieNum = 2;
            m_kFXSelectBox.transform.localPosition = m_kBtnQiXie2Select.transform.localPosition;
        }
        else
        {
            m_kOwnQiXiePic[2].SetActive(true);
            m_kNotOwnQiXiePic[2].SetActive(false);
            m_kOwnLight[2].SetActive(true);
            m_kOwnLight1[2].SetActive(true);
            m_kGotLabel[2].SetActive(true);
            m_kRsAll[2].SetActive(false);
        }
        if (localQiXies[1] == 0)
        {
            m_selectCreateQiXieNum = 1;
            m_kFXSelectBox.transform.localPosition = m_kBtnQiXie1Select.transform.localPosition;
        }
        else
        {
            m_kOwnQiXiePic[1].SetActive(true);
            m_kNotOwnQiXiePic[1].SetActive(false);
            m_kOwnLight[1].SetActive(true);
            m_kOwnLight1[1].SetActive(true);
            m_kGotLabel[1].SetActive(true);
            m_kRsAll[1].SetActive(false);
        }
        if (localQiXies[0] == 0)
        {
            m_selectCreateQiXieNum = 0;
            m_kFXSelectBox.transform.localPosition = m_kBtnQiXie0Select.transform.localPosition;
        }
        else
        {
            m_kOwnQiXiePic[0].SetActive(true);
            m_kNotOwnQiXiePic[0].SetActive(false);
            m_kOwnLight[0].SetActive(true);
            m_kOwnLight1[0].SetActive(true);
            m_kGotLabel[0].SetActive(true);
            m_kRsAll[0].SetActive(false);
        }
        if (m_selectCreateQiXieNum == -1) m_kFXSelectBox.SetActive(false);
    }

    /// <summary>
    /// The cost table is replaced with zero-filled arrays before the null check. Without self info,
    /// OnCreateQiXie therefore compares against zeros.
    /// </summary>
    public void RefreshUI()
    {
        m_createQiXieNeedRes = new List<int[]>();
        for (int i = 0; i < 3; i++)
        {
            m_createQiXieNeedRes.Add(new int[3]);
        }
        CCPlayer mSelfInfo = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        if (null == mSelfInfo)
        {
            Debug.Log("[CupCountry]SelfInfo is null.");
            return;
        }

        m_kMyName.text = mSelfInfo.strName;
        ShowPlayerAvatarIcon();
        m_kZhanGong.text = string.Empty + mSelfInfo.zhangong;
        m_kJunJie.text = Singleton<SYSCupCountrySystem>.Instance().getJunjie(mSelfInfo.zhangong);

        int team, globle;
        int expPer = Singleton<SYSCupCountrySystem>.Instance().getExpPercent(mSelfInfo.zhangong, out team, out globle);
        // A value of 100 shows "Max". Any other value shows team over globle, with team coloured.
        if (expPer == 100)
            m_kExpBarStr.text = "Max";
        else
            m_kExpBarStr.text = "[fedc6f]" + team + "[-]" + "/" + globle;
        
        // Turns the percent into a 0 to 1 fill, for example 45 becomes 0.45.
        m_kExpBar.fillAmount = expPer / 100f;

        m_kBingLi.text = string.Empty + mSelfInfo.bingli;
        int maxBingli = Singleton<SYSCupCountrySystem>.Instance().GetMaxBingliByZhanli(mSelfInfo);
        // Below the maximum the count gets one colour tag, otherwise white. "/max" is appended
        // outside the tag, so 800 of 1000 gives "[f68357]800[-]/1000".
        if (mSelfInfo.bingli < maxBingli) m_kBingLi.text = "[f68357]" + m_kBingLi.text + "[-]";
        else m_kBingLi.text = "[FFFFFF]" + m_kBingLi.text + "[-]";
        m_kBingLi.text += "/" + maxBingli;

        int[] curGdp = Singleton<SYSCupCountrySystem>.Instance().getGDP();
        // A missing GDP array, or one whose length is not 3, returns here. That skips the resource
        // labels and the qixie cost fill, leaving the costs at zero from the top of this method.
        if (curGdp == null || curGdp.Length != m_resourceKinds) return;

        for (int i = 0; i < m_resourceKinds; i++)
        {
            // A null resource list shows "0", but the income line is still appended after it.
            if (mSelfInfo.resource == null) m_kResoure[i].text = "0";
            else m_kResoure[i].text = mSelfInfo.resource[i] + "/" + Singleton<SYSCupCountrySystem>.Instance().GetResLimit(i);

            if (i < curGdp.Length)
            {
                m_kResoure[i].text += "\n[73ff72](+" + curGdp[i] + "/h)[-]";
            }
        }

        // Each slot stores the table item's own cost array and shows its name and three costs. The
        // same steps repeat for items 1 and 2.
        m_qiXieItem = CSVCupCountryQixie.Instance().GetItem(0);
        m_createQiXieNeedRes[0] = m_qiXieItem.nCostRes;
        m_kQiXieName[0].text = m_qiXieItem.strName;
        for (int i = 0; i < m_resourceKinds; i++)
        {
            m_kQiXie0NeedRs[i].text = string.Empty + m_createQiXieNeedRes[0][i];
        }

        m_qiXieItem = CSVCupCountryQixie.Instance().GetItem(1);
        m_createQiXieNeedRes[1] = m_qiXieItem.nCostRes;
        m_kQiXieName[1].text = m_qiXieItem.strName;
        for (int i = 0; i < m_resourceKinds; i++)
        {
            m_kQiXie1NeedRs[i].text = string.Empty + m_createQiXieNeedRes[1][i];
        }

        m_qiXieItem = CSVCupCountryQixie.Instance().GetItem(2);
        m_createQiXieNeedRes[2] = m_qiXieItem.nCostRes;
        m_kQiXieName[2].text = m_qiXieItem.strName;
        for (int i = 0; i < m_resourceKinds; i++)
        {
            m_kQiXie2NeedRs[i].text = string.Empty + m_createQiXieNeedRes[2][i];
        }
    }

    /// <summary>
    /// The icon is created and placed once. Its avatar data is reset on every call.
    /// </summary>
    private void ShowPlayerAvatarIcon()
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kBtnMyIcon);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-4, 0, 0f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.75f, 0.75f, 1f);

            m_kHeadIcon.gameObject.SetActive(true);
        }

        m_kHeadIcon.SetData(Singleton<SYSPlayerAvatarIconSystem>.Instance().GetSelfAvatarData());
    }
}
