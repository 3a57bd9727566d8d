/*
 * Drives the equipment operation panel, which shows one of three stages for a piece of equipment:
 * making it when no owned asset is passed, raising its attribute levels, or advancing it to the
 * next star. SetData picks the stage and fills the shared info block. The make and advance-star
 * buttons check requirements, open a confirm box and send an open request through SYSBuduiSystem.
 * Update polls two PlayerData dirty flags: a changed open-result flag plays the result animation
 * in ShowOpenEx, and a changed upgrade-result flag reloads the owned asset and redraws the panel.
 * m_nTargetID carries the equipment id chosen during stage setup to the request sent on confirm.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sanguoprotocol;
using ProtoBuf;
//------------UIEquipmentUpgradeOperation---------//
public class UIEquipmentUpgradeOperation : MonoBehaviour
{
    public GameObject m_kBtnClose;                 //关闭按钮

    public UIEquipmentUpgrade m_kUpgrade;
    //--------------配置信息

    //Info
    public UILabel m_kName;
    public UITexture m_kIconBig;
    public List<UISprite> m_kSprStarBig;
    public GameObject m_kStarObj;  
    public UILabel m_kEquipmentDesc;
    public GameObject m_kBtnInfo;
    //Make
    public GameObject m_kObjMake;

    public List<UITexture> m_kTexIconList = new List<UITexture>();
    public List<UILabel> m_kLabNumList = new List<UILabel>();

    public UILabel m_kLabUnLocked;
    public GameObject m_kConfirm;

    public GameObject m_kMainUI;
    public GameObject m_kFxAppear;

    private GameObject m_kFXStar;
    public UITexture m_kTexFxNotice;
    public UITexture m_kTexFxIcon;
    /// <summary>
    /// Equipment id sent with the open request. InitAdvStarUI, OnMake or GuideMakeEquipment set it,
    /// and SetData resets it to 0.
    /// </summary>
    private int m_nTargetID = 0;
    /// <summary>
    /// Icon path of the equipment last shown by InitPublicInfo, reused as the result icon in
    /// ShowOpenEx.
    /// </summary>
    private string strTargetIcon;

    /// <summary>
    /// Make-stage gates computed by InitMakeUI and checked by OnMake before resources are looked
    /// at.
    /// </summary>
    private bool m_bLimitZhanliFlag = true;
    private bool m_bLimitIdFlag = true;
    public UITexture m_kTexMakeIcon;

    //Upgrade
    public GameObject m_kObjUpgrade;            //升级面板
    public List<UIEquipmentAttrItem> m_kAttrItemList;
    //AdvStar
    public GameObject m_kObjAdvStar;            //升星面板

    public UITexture m_kAdvIcon;                //icon
    public UILabel m_kLabAdvDesc;               //描述
    public List<UITexture> m_kADvTexIconList = new List<UITexture>();
    public List<UILabel> m_kAdvLabNumList = new List<UILabel>();

    public GameObject m_kBtnAdvConfirm;
    public GameObject m_kLabStatic01;
    public GameObject m_kLabStatic02;

    public GameObject m_kFxAdvStar;
    /// <summary>
    /// Both flags are captured when the component is created, so Update reacts only to results
    /// whose flag changes after that point.
    /// </summary>
    private int m_nOpenFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_EquipmentOpenResult);
    private int m_nUpgradeFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_EquipmentUpgradeResult);
    
    /// <summary>
    /// Null means the equipment is not owned yet. That selects the make stage in SetData and the
    /// make animation in ShowOpenEx.
    /// </summary>
    private EquipmentAssetData m_kEquipmentData = null;
    private CSVEquipmentLevelInfo.Item m_kItem;
    private int m_nBaseId;
    private int m_nEquipmentID;
    /// <summary>
    /// Resource requirement string of the current stage, parsed by both RefreshRes for display and
    /// CheckRes for validation.
    /// </summary>
    private string m_strResCondition;



    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnInfo).onClick += OnShowInfo;
        // The star effect is loaded once, shifted down by 0.5 and kept hidden until ShowOpenEx
        // turns it on.
        m_kFXStar = ResourceMgr.LoadUIResources("UI/Star_FX_ouline_Prefab");
        m_kFXStar.transform.localPosition += new Vector3(0f, -0.5f, 0f);
        m_kFXStar.SetActive(false);
    }

    void Update()
    {
        // Compared every frame. A change schedules a refresh 0.5 s later and stores the new value,
        // so each change is handled once.
        int nOpenResultFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_EquipmentOpenResult);
        if (m_nOpenFlag != nOpenResultFlag)
        {
            Invoke("RefreshUpgradeUI", 0.5f);
            m_nOpenFlag = nOpenResultFlag;
        }

        int nUpgradeResultFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_EquipmentUpgradeResult);
        if (m_nUpgradeFlag != nUpgradeResultFlag)
        {
            Invoke("RefreshEquipmentAsset", 0.5f);
            m_nUpgradeFlag = nUpgradeResultFlag;
        }
    }

    //服务器返回操作成功
    void RefreshUpgradeUI()
    {
        // Refreshes the parent upgrade view before the result animation starts. The coroutine is
        // started by name, so the string must match ShowOpenEx.
        m_kUpgrade.RefreshUI();
        StartCoroutine("ShowOpenEx");
    }

    //服务器返回升级成功
    void RefreshEquipmentAsset()
    {
        // Finds the owned asset whose type id matches the equipment on show and reruns SetData
        // with the same level item. If no asset matches, the panel keeps its content and only the
        // parent view refreshes.
        EquipmentAsset kEquipmentAssets = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAsset();
        if (kEquipmentAssets == null || kEquipmentAssets.AssetData == null)
        {
            return;
        }
        for (int i = 0; i < kEquipmentAssets.AssetData.Count; i++)
        {
            if (kEquipmentAssets.AssetData[i].EquipmentTypeID == m_nEquipmentID)
            {
                SetData(kEquipmentAssets.AssetData[i], m_kItem);
                break;
            }
        }
        m_kUpgrade.RefreshUI();
    }

    /// <summary>
    /// Guide hook: only index 1 acts, and only while this panel is active, by sending the make
    /// request directly.
    /// </summary>
    public void GoGuide(int nIndex)
    {
        if (gameObject.activeSelf)
        {
            if (nIndex == 1)
            {
                GuideMakeEquipment();
            }
        }
    }


    /// <summary>
    /// Hides the main UI and plays the result effect. A null m_kEquipmentData means the equipment
    /// was just made, so it shows the notice2 texture and marks the new equipment; otherwise the
    /// advance-star variant with notice1 runs. The make branch waits 0.2 + 0.4 s and the advance
    /// branch 0.5 + 0.5 s, so the whole effect lasts 2.6 s or 3.0 s.
    /// </summary>
    IEnumerator ShowOpenEx()
    {
        m_kMainUI.SetActive(false);
        if (m_kEquipmentData == null)
        {
            RenderUtility.LoadUITexture(m_kTexFxNotice, "UI/WarEquipment/icon_eqnotice2_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            RenderUtility.LoadUITexture(m_kTexFxIcon, strTargetIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexFxNotice.gameObject.SetActive(true);
            m_kFXStar.SetActive(true);
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "UIAudio/UIEquipment01");
            yield return new WaitForSeconds(0.2f);
            m_kFxAppear.SetActive(true);
            yield return new WaitForSeconds(0.4f);
            m_kTexFxIcon.gameObject.SetActive(true);
            Singleton<SYSBuduiSystem>.Instance().SetNewEquipment(m_nTargetID, true);
        }
        else
        {
            RenderUtility.LoadUITexture(m_kTexFxNotice, "UI/WarEquipment/icon_eqnotice1_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            RenderUtility.LoadUITexture(m_kTexFxIcon, strTargetIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kFXStar.SetActive(true);
            m_kTexFxNotice.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            m_kTexFxIcon.gameObject.SetActive(true);
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "UIAudio/UIEquipment02");
            yield return new WaitForSeconds(0.5f);
            m_kFxAdvStar.SetActive(true);
        }
        // After the final wait the panel closes itself, brings back the main UI and hides the
        // effect objects, so the next run starts from the same hidden state.
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
        m_kMainUI.SetActive(true);
        m_kFxAppear.SetActive(false);
        m_kFXStar.SetActive(false);
        m_kFxAdvStar.SetActive(false);
        m_kTexFxIcon.gameObject.SetActive(false);
        m_kTexFxNotice.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the shared tip window with the equipment help text and stops quietly if the window or
    /// its UITip component is absent.
    /// </summary>
    private void OnShowInfo(GameObject kGo)
    {
        GameObject go = Singleton<UIManager>.Instance().ShowTip();
        if (go == null)
        {
            return;
        }
        UITip kTip = go.GetComponent<UITip>();
        if (kTip == null)
        {
            return;
        }
        kTip.SetCommonText(SYSInfoSystem.Instance().GetEquipmentTextData());
    }

    private void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Entry point. Clears the previous target and requirement, hides all three stage panels and
    /// the stars, then picks the stage. Example: AttributeLevel [3,2,...] gives the upgrade stage,
    /// and [3,3,...] gives advance-star. Any equipment whose CSV row has nAttrType1 of 0 also gives
    /// advance-star. With fewer than two levels, or a missing CSV row, it returns with everything
    /// hidden and the panel not activated.
    /// </summary>
    public void SetData(EquipmentAssetData data, CSVEquipmentLevelInfo.Item kItem)
    {
        m_nTargetID = 0;
        m_strResCondition = string.Empty;
        m_kEquipmentData = data;
        m_kItem = kItem;
        m_kObjUpgrade.SetActive(false);
        m_kObjAdvStar.SetActive(false);
        m_kObjMake.SetActive(false);

        SetStar(0, 0);  

        //升级-升星-合成三个阶段
        if (m_kEquipmentData == null)                                   //合成阶段               
        {
            InitMakeUI();
        }
        else
        {
            // Stored before the early returns so RefreshEquipmentAsset can find this asset again
            // later.
            m_nEquipmentID = data.EquipmentTypeID;
            if (data.AttributeLevel == null || data.AttributeLevel.Count < 2)
            {
                return;
            }
            // Only the first two attribute levels decide. Both must be at least 3 to leave the
            // upgrade stage.
            bool bLastUpgradeFlag = true;
            for (int i = 0; i < 2; i++)
            {
                if (data.AttributeLevel[i] < 3 )
                {
                    bLastUpgradeFlag = false;
                    break;
                }
            }
            //如果装备是基础装备
            CSVEquipment.Item kItem1 = CSVEquipment.Instance().GetItem(m_nEquipmentID);
            if (kItem1 == null)
            {
                return;
            }
            if (kItem1.nAttrType1 == 0)
            {
                bLastUpgradeFlag = true;
            }
            if (bLastUpgradeFlag)                                   //升星阶段
            {
                InitAdvStarUI();
            }
            else                                                    //升级阶段
            {
                InitUpgradeUI();    
            }
        }


        gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化公共信息部分
    /// </summary>
    private void InitPublicInfo(global::CSVEquipment.Item kEquItem, EquipmentAssetData data)
    {
        m_kName.text = "[adf9d4]"+kEquItem.strName;
        strTargetIcon = kEquItem.strIcon;
        RenderUtility.LoadUITexture(m_kIconBig, kEquItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        SetStar(kEquItem.nStar, kEquItem.nMaxStar);
        List<int> kAttList = new List<int>();
        if (data == null)
        {
            for (int i = 0; i < 4; i++)
            {
                kAttList.Add(0);
            }
        }
        else
        {
            kAttList = data.AttributeLevel;
        }
        string strAtt = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAttDesc(kEquItem.id, kAttList);
        m_kEquipmentDesc.text = string.Format(ConstString.UI_EquipmentNotice04,kEquItem.nLimitCount, strAtt);
    }

    /// <summary>
    /// 初始化升级面板信息
    /// </summary>
    private void InitUpgradeUI()
    {
        if (m_kEquipmentData == null)
        {
            return;
        }
        if (m_kItem == null)
        {
            return;
        }
        m_nBaseId = m_kItem.id;
        CSVEquipment.Item kEquItem = null;
        foreach (KeyValuePair<int, CSVEquipment.Item> kPair in CSVEquipment.Instance().m_kItems)
        {
            CSVEquipment.Item item = kPair.Value;
            if (item.id == m_nEquipmentID)
            {
                kEquItem = item;
                break;
            }
        }
        if (kEquItem == null)
        {
            return;
        }
        InitPublicInfo(kEquItem, m_kEquipmentData);
        SetStar(kEquItem.nStar, kEquItem.nMaxStar);  
        for (int i = 0; i < m_kAttrItemList.Count; i++)
        {
            m_kAttrItemList[i].SetData(m_kEquipmentData, i);
        }
        m_kObjUpgrade.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化升星面板
    /// </summary>
    private void InitAdvStarUI()
    {
        if (m_kEquipmentData == null)
        {
            return;
        }
        if (m_kItem == null)
        {
            return;
        }
        m_nBaseId = m_kItem.id;
        CSVEquipment.Item kEquItem = global::CSVEquipment.Instance().GetItem(m_nEquipmentID);
        if (kEquItem == null)
        {
            return;
        }
        InitPublicInfo(kEquItem, m_kEquipmentData);  
        
        InitTexture(m_kADvTexIconList);
        InitUILabel(m_kAdvLabNumList);
        // Icons start hidden; RefreshRes shows only the slots it fills.
        for (int i = 0; i < m_kADvTexIconList.Count; i++)
        {
            m_kADvTexIconList[i].gameObject.SetActive(false);
        }
        CSVEquipment.Item kNextEquItem = null;
        
        foreach( KeyValuePair<int, CSVEquipment.Item> kPair in CSVEquipment.Instance().m_kItems)
        {
            CSVEquipment.Item item = kPair.Value;
            if (item.nBaseTypeID == m_nBaseId && item.nStar == (kEquItem.nStar + 1) )
            {
                m_nTargetID = item.id;
                kNextEquItem = item;
                break;
            }
        }
        RenderUtility.LoadUITexture(m_kAdvIcon, m_kItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        if (kNextEquItem == null)
        {
            m_kLabAdvDesc.text = ConstString.UI_EquipmentNotice12;
            m_kObjAdvStar.SetActive(true);
            m_kBtnAdvConfirm.SetActive(false);
            m_kLabStatic01.SetActive(false);
            m_kLabStatic02.SetActive(false);
            return;
        }
        RenderUtility.LoadUITexture(m_kAdvIcon, m_kItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kLabAdvDesc.text = kNextEquItem.strAdvStarDesc;
        m_strResCondition = kNextEquItem.strOpenCondition;
        RefreshRes(m_strResCondition, m_kADvTexIconList, m_kAdvLabNumList);
        m_kBtnAdvConfirm.SetActive(true);
        m_kLabStatic01.SetActive(true);
        m_kLabStatic02.SetActive(true);
        // Assigned with = rather than +=, so repeated SetData calls do not stack click handlers.
        UIEventListener.Get(m_kBtnAdvConfirm).onClick = OnAdvStar;
        m_kObjAdvStar.SetActive(true);
    }

    /// <summary>
    /// Parses res into triples: the first value is a resource type and the second the amount
    /// needed. It does nothing unless the entry count matches both slot lists. Each entry with a
    /// non-zero type shows its icon and an owned/needed count, with the owned part red when short.
    /// Example: needing 50 with 30 owned gives [f64848]30[-]/50, and with 60 owned gives
    /// [ffffff]60[-]/50.
    /// </summary>
    private  void RefreshRes(string res, List<UITexture> iconList, List<UILabel> labelList)
    {
        string strRed = "[f64848]";
        CInt3ParamList kParam = new CInt3ParamList();
        kParam.SetData(res);
        List<SParamData3> kList = kParam.GetList();
        if (kList.Count != iconList.Count || kList.Count != labelList.Count)
        {
            return;
        }
        for (int i = 0; i < kList.Count; i++)
        {
            SParamData3 data = kList[i];
            int nType = data.m_iParam1;
            int nNum = kList[i].m_iParam2;
            int nOwnNum = SYSInfoSystem.Instance().GetResourceNum((ERewardType)nType, 0);
            string strColor = string.Empty;
            if (nOwnNum >= nNum)
            {
                strColor = "[ffffff]";
            }
            else
            {
                strColor = strRed;
            }
            if (nType != 0)
            {
                iconList[i].gameObject.SetActive(true);
                string strTextureName = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)nType,0);
                RenderUtility.LoadUITexture(iconList[i], strTextureName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                labelList[i].gameObject.SetActive(true);
                labelList[i].text = strColor + nOwnNum + "[-]/" + nNum.ToString();
            }
        }
    }

    /// <summary>
    /// Checks resources first, then opens a confirm box. Confirm sends the open request for
    /// m_nTargetID, and cancel closes the box.
    /// </summary>
    private void OnAdvStar(GameObject kGo)
    {
        if (!CheckRes())
        {
            return;
        }
        GameObject kAskGo = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_EquipmentNotice03, m_kName.text));
        kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnAdvStarEquipmentConfirm;
        kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    private void OnAdvStarEquipmentConfirm()
    {
        Singleton<SYSBuduiSystem>.Instance().OnReqOpenEquipment(m_nTargetID);
    }

    /// <summary>
    /// 初始化合成
    /// </summary>
    private void InitMakeUI()
    {
        if (m_kItem == null)
        {
            return;
        }
        m_nBaseId = m_kItem.id;
        CSVEquipment.Item kEquItem = null;
        foreach (KeyValuePair<int, CSVEquipment.Item> kPair in CSVEquipment.Instance().m_kItems)
        {
            CSVEquipment.Item kEquip = kPair.Value;
            if (kEquip.nBaseTypeID == m_nBaseId && kEquip.nStar == 0)
            {
                kEquItem = kEquip;
                 break;
            }
        }
        if (kEquItem == null)
        {
            return;
        }
        CSVEquipmentLevelInfo.Item kOpenItem = CSVEquipmentLevelInfo.Instance().GetItem(m_nBaseId);
        if (kOpenItem == null)
        {
            return;
        }
        RenderUtility.LoadUITexture(m_kTexMakeIcon, kOpenItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        List<int> kAttList = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            kAttList.Add(0);
        }
        InitPublicInfo(kEquItem, m_kEquipmentData);


        InitTexture(m_kTexIconList);
        InitUILabel(m_kLabNumList);
        for (int i = 0; i < m_kTexIconList.Count; i++)
        {
            m_kTexIconList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < m_kLabNumList.Count; i++)
        {
            m_kLabNumList[i].gameObject.SetActive(false);
        }
        string strGreen = "[73ff72]";
        string strRed = "[f64848]";
        m_kLabUnLocked.text = string.Format(ConstString.UI_EquipmentNotice05, m_kItem.nLimitZhanli);
        m_bLimitZhanliFlag = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Zhanli_Max) >= m_kItem.nLimitZhanli;
        if (m_bLimitZhanliFlag)
        {
            m_kLabUnLocked.text = UT_UIHelper.AddColor(m_kLabUnLocked.text + ConstString.UI_EquipmentNotice06 + "\n", strGreen);
        }
        else
        {
            m_kLabUnLocked.text = UT_UIHelper.AddColor(m_kLabUnLocked.text + ConstString.UI_EquipmentNotice07 + "\n", strRed);
        }
        //限制升星
        int limitID = int.Parse(m_kItem.nLimitID);
        if (limitID <= 0)
        {
            m_bLimitIdFlag = true;
        }
        else
        {
            m_bLimitIdFlag = false;
            EquipmentAsset kEquipmentAssets = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAsset();
            if (kEquipmentAssets == null || kEquipmentAssets.AssetData == null)
            {
                m_bLimitIdFlag = false;
            }
            else
            {
                int baseType = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(limitID);
                
                for (int i = 0; i < kEquipmentAssets.AssetData.Count; i++)
                {
                    int id = kEquipmentAssets.AssetData[i].EquipmentTypeID;
                    int temp = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(id);
                    if (baseType == temp && id >= limitID)
                    {
                        m_bLimitIdFlag = true;
                    }
                }
            }
        }
        
        // The prerequisite line is appended only when limitID names an existing CSV row, showing
        // that row's name and star count.
        string strName = string.Empty;
        CSVEquipment.Item item = CSVEquipment.Instance().GetItem(limitID);
        if (item != null)
        {
            strName = item.strName;
            if (m_bLimitIdFlag)
            {
                m_kLabUnLocked.text += strGreen + string.Format(ConstString.UI_EquipmentNotice08, strName, item.nStar) + ConstString.UI_EquipmentNotice06 + "[-]";
            }
            else
            {
                m_kLabUnLocked.text += strRed + string.Format(ConstString.UI_EquipmentNotice08, strName, item.nStar) + ConstString.UI_EquipmentNotice07 + "[-]";
            }
        }
        m_strResCondition = kEquItem.strOpenCondition;
        RefreshRes(m_strResCondition, m_kTexIconList, m_kLabNumList);
        // Assigned rather than added, so the button keeps a single handler across refreshes.
        UIEventListener.Get(m_kConfirm).onClick = OnMake;

        m_kObjMake.SetActive(true);
    }

    /// <summary>
    /// Walks the same requirement string as RefreshRes. It stops at the first resource that
    /// CheckResource reports short and posts that message. An empty requirement list passes.
    /// </summary>
    private bool CheckRes()
    {
        //资源数量
        CInt3ParamList kParam = new CInt3ParamList();
        kParam.SetData(m_strResCondition);
        List<SParamData3> kList = kParam.GetList();
        for (int i = 0; i < kList.Count; i++)
        {
            SParamData3 data = kList[i];
            int nType = data.m_iParam1;
            int nNum = kList[i].m_iParam2;
            string str = SYSInfoSystem.Instance().CheckResource(nNum, (ERewardType)nType, 0);
            if (str != string.Empty)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(str);
                return false;
            }
        }
        return true;
    }



    /// <summary>
    /// 合成装备
    /// </summary>
    /// <param name="kGo"></param>
    private void OnMake(GameObject kGo)
    {
        if (!m_bLimitZhanliFlag)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_EquipmentNotice09);
            return;
        }
        if (!m_bLimitIdFlag)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_EquipmentNotice10);
            return;
        }
        //资源数量
        if (!CheckRes())
        {
            return;
        }
        //确认框
        m_nTargetID = 0;
        foreach (KeyValuePair<int, CSVEquipment.Item> kPair in CSVEquipment.Instance().m_kItems)
        {
            CSVEquipment.Item item = kPair.Value;
            if (item.nBaseTypeID == m_nBaseId && item.nStar == 0)
            {
                m_nTargetID = item.id;
            }
        }
        GameObject kAskGo = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_EquipmentNotice11, m_kName.text));
        kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnOpenEquipmentConfirm;
        kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    private void OnOpenEquipmentConfirm()
    {
        Singleton<SYSBuduiSystem>.Instance().OnReqOpenEquipment(m_nTargetID);
    }

    /// <summary>
    /// When no target is set, falls back to the nStar 0 row of the current base. Sends the request
    /// without OnMake's checks or confirm box.
    /// </summary>
    private void GuideMakeEquipment()
    {
        if (m_nTargetID == 0)
        {
            foreach (KeyValuePair<int, CSVEquipment.Item> kPair in CSVEquipment.Instance().m_kItems)
            {
                CSVEquipment.Item item = kPair.Value;
                if (item.nBaseTypeID == m_nBaseId && item.nStar == 0)
                {
                    m_nTargetID = item.id;
                    break;
                }
            }
        }
        Singleton<SYSBuduiSystem>.Instance().OnReqOpenEquipment(m_nTargetID);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Shows nMaxStar star sprites with the first nCount filled, and shifts the row left by 17.5
    /// per extra star. Example: nMaxStar 5 gives x = -215 - 17.5*4 = -285, and nMaxStar 1 gives
    /// -215. SetStar(0,0) hides every star and gives -197.5.
    /// </summary>
    private void SetStar(int nCount, int nMaxStar)
    {
        for (int i = 0; i < m_kSprStarBig.Count; i++)
        {
            if (i < nMaxStar)
            {
                m_kSprStarBig[i].gameObject.SetActive(true);
                if (i < nCount)
                {
                    m_kSprStarBig[i].spriteName = "star";
                }
                else
                {
                    m_kSprStarBig[i].spriteName = "star0";
                }
            }
            else
            {
                m_kSprStarBig[i].gameObject.SetActive(false);
            }
        }
        float f = -215 - 17.5f * (nMaxStar - 1);
        m_kStarObj.transform.localPosition = new Vector3(f, m_kStarObj.transform.localPosition.y,m_kStarObj.transform.localPosition.z);
    }

    /// <summary>
    /// Hides every texture slot in the list.
    /// </summary>
    private void InitTexture(List<UITexture> kList)
    {
        for (int i = 0; i < kList.Count; i++)
        {
            kList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Blanks every label text in the list without changing its visibility.
    /// </summary>
    private void InitUILabel(List<UILabel> kList)
    {
        for (int i = 0; i < kList.Count; i++)
        {
            kList[i].text = string.Empty;
        }
    }
}
