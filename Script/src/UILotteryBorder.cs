/*
 * Shows the result of a border lottery draw, as either one border icon or a grid of icons, with OK
 * and again buttons. Start reads the single-or-multi mode from m_nParam1 and creates UIResIcon
 * children under the matching root. It then fills them from the shop system's border ResData list
 * and attaches hidden rare effects, which ShowAllFx turns on after two or three seconds. The again
 * button closes the UI and runs againCallback, and m_lock blocks it from firing again until an
 * MN_BorderShopAward message arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 描述：边框抽奖
/// </summary>
public class UILotteryBorder : UIScriptBase
{
    public GameObject m_kBtnOK;                     // 我知道了按钮 
    public GameObject m_kBtnAgain;                  // 再来一次按钮
    public Transform m_kBorderIconsRoot;            // 边框分享页10个边框的根节点
    public GameObject m_kBorderIconSingle;         // 边框分享页1个边框

    /// <summary>
    /// ShowSelfAfterTime components on the buttons' parents; the Init methods set their timeToHide
    /// (0.5 s single, 2 s multi) and enable them.
    /// </summary>
    private ShowSelfAfterTime m_kBtnOKShowSelf;    //controll OK btn
    private ShowSelfAfterTime m_kBtnAgainShowSelf; //controll again btn

    private UIResIcon m_kResItemSingle;            // 边框分享页单个抽奖边框
    private bool m_kIsOnce;                        // 是否是单次抽奖
    private Vector3 showUIResIconPos = new Vector3(0, 0, -1);  // 边框特效层级有问题 所以特效要设置-1层 这里移动这让UIResIcon在特效前面
    /// <summary>
    /// Filled in child order of m_kBorderIconsRoot, so its length equals that root's child count.
    /// </summary>
    private List<UIResIcon> m_kResItems = new List<UIResIcon>();  // 10个抽奖边框
    private List<ResData> m_lResData = new List<ResData>();
    /// <summary>
    /// Set by an again click and cleared by the MN_BorderShopAward handler; while true, further
    /// again clicks are ignored.
    /// </summary>
    private bool m_lock = false;    // only latest msg can run

    //特效
    List<GameObject> m_kListFx = new List<GameObject>();

    //再一次
    private Action againCallback;

    //关闭
    private Action closeCallback;

    /// <summary>
    /// Write-only; assign before the buttons can be clicked. Left null, the click only closes the
    /// UI.
    /// </summary>
    public Action SetAgainCallBack
    {
        set { againCallback = value; }
    }

    public Action SetCloseCallBack
    {
        set { closeCallback = value; }
    }

    void Start()
    {
        // A nonzero m_nParam1 means a single draw; this must be set before GetBorderItems and
        // InitResData, which both branch on it.
        m_kIsOnce = Convert.ToBoolean(m_nParam1);
        UIEventListener.Get(m_kBtnOK).onClick += new UIEventListener.VoidDelegate(this.OnShowOKClick);
        UIEventListener.Get(m_kBtnAgain).onClick += new UIEventListener.VoidDelegate(this.OnShowAgainClick);
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);

        // Both Init methods use these components without a null check, so each button's parent
        // needs one.
        m_kBtnOKShowSelf = m_kBtnOK.transform.parent.GetComponent<ShowSelfAfterTime>();
        m_kBtnAgainShowSelf = m_kBtnAgain.transform.parent.GetComponent<ShowSelfAfterTime>();

        // Creates the icons that InitResData then fills, so it has to run first.
        GetBorderItems();
        InitResData();
        MessageHelper.AddListener(MessageName.MN_BorderShopAward, OnBorderShopHandle);
    }

    /// <summary>
    /// 初始化抽奖的ResData
    /// </summary>
    private void InitResData()
    {
        // On a null or empty list it logs and returns: no icon is filled, no effect is scheduled
        // and the button timers are not enabled here.
        m_lResData = Singleton<SYSShopSystem>.Instance().GetBorderResData();
        if (m_lResData == null || m_lResData.Count < 1)
        {
            Debug.LogError("border resdata is null or count < 1");
            return;
        }

        if (m_kIsOnce)
        {
            InitOnceItem();
            // Single draw reveals effects after 2 seconds, the multi draw after 3.
            Invoke("ShowAllFx", 2);
        }
        else
        {
            InitTenItem();
            Invoke("ShowAllFx", 3);
        }
    }

    // if once will scale particle
    private void ShowAllFx()
    {
        for (int i = 0; i < m_kListFx.Count; i++)
        {
            m_kListFx[i].SetActive(true);
            // Only in single mode is each effect's ParticleScaler set to 1.3; effects without one
            // are shown at their own scale.
            if (m_kIsOnce)
            {
                ParticleScaler particleScaler = m_kListFx[i].GetComponent<ParticleScaler>();
                if (particleScaler != null)
                {
                    particleScaler.particleScale = 1.3f;
                }
            }
        }
    }

    /// <summary>
    /// 初始化边框items
    /// </summary>
    private void GetBorderItems()
    {
        if (m_kIsOnce)
        {
            GameObject item = SYSInfoSystem.Instance().GetResIcon().gameObject; ;
            UIManager.AddChild(m_kBorderIconSingle, item);
            m_kResItemSingle = item.GetComponent<UIResIcon>();
        }
        else
        {
            // One icon per child slot of the root.
            for (int i = 0; i < m_kBorderIconsRoot.childCount; i++)
            {
                GameObject item = SYSInfoSystem.Instance().GetResIcon().gameObject;
                UIManager.AddChild(m_kBorderIconsRoot.GetChild(i).gameObject, item);
                m_kResItems.Add(item.GetComponent<UIResIcon>());
            }
        }
    }

    /// <summary>
    /// 初始化单抽
    /// </summary>
    private void InitOnceItem()
    {
        m_kBtnOKShowSelf.timeToHide = 0.5f;
        m_kBtnAgainShowSelf.timeToHide = 0.5f;
        m_kBtnOKShowSelf.enabled = true;
        m_kBtnAgainShowSelf.enabled = true;
        // Only the first entry is shown; any others are ignored in single mode.
        ResData resData = m_lResData[0];
        m_kBorderIconSingle.gameObject.SetActive(true);
        m_kBorderIconsRoot.gameObject.SetActive(false);
        m_kResItemSingle.SetResData(resData);
        m_kResItemSingle.SetTip(1, ETipPosititon.ETC_Zero);
        m_kResItemSingle.SetMask(true);
        // Sub type is the first kParam value, or 0 when kParam is null or empty; e.g. kParam [5,
        // 2] gives 5.
        int resSub = resData.kParam == null || resData.kParam.Count <= 0 ? 0 : resData.kParam[0];
        // The effect goes on the icon's parent slot, beside the icon rather than inside it.
        LoadRareFx((int)resData.eType, resSub, m_kResItemSingle.transform.parent.gameObject);
        m_kResItemSingle.transform.localPosition = showUIResIconPos;
    }

    /// <summary>
    /// 初始化十抽
    /// </summary>
    private void InitTenItem()
    {
        m_kBtnOKShowSelf.timeToHide = 2f;
        m_kBtnAgainShowSelf.timeToHide = 2f;
        m_kBtnOKShowSelf.enabled = true;
        m_kBtnAgainShowSelf.enabled = true;
        m_kBorderIconSingle.gameObject.SetActive(false);
        m_kBorderIconsRoot.gameObject.SetActive(true);
        for (int i = 0; i < m_kResItems.Count; i++)
        {
            // Skips slots past the data count and null entries; e.g. 10 slots and 8 entries leave
            // the last two icons unfilled and without effects.
            if (m_lResData.Count < i + 1 || m_lResData[i] == null)
            {
                continue;
            }
            m_kResItems[i].SetResData(m_lResData[i]);
            m_kResItems[i].SetTip(1, ETipPosititon.ETC_Zero);
            m_kResItems[i].SetMask(true);
            int resSub = m_lResData[i].kParam == null || m_lResData[i].kParam.Count <= 0 ? 0 : m_lResData[i].kParam[0];
            LoadRareFx((int)m_lResData[i].eType, resSub, m_kResItems[i].transform.parent.gameObject);
            m_kResItems[i].transform.localPosition = showUIResIconPos;
        }
    }

    /// <summary>
    /// 加载稀有fx
    /// </summary>
    /// <param name="nClass"></param>
    /// <param name="nSub"></param>
    /// <param name="kGo"></param>
    private void LoadRareFx(int nClass,int nSub,GameObject kGo)
    {
        // An fxId of 0 means this type and sub type have no rare effect, so nothing is added.
        int fxId = SYSInfoSystem.Instance().GetResRareFx(nClass, nSub);
        if (fxId != 0)
        {
            GameObject fx = SYSInfoSystem.Instance().GetResRareFxObj(fxId);
            if (fx != null)
            {
                // Placed at the slot's origin with unit scale and kept inactive until ShowAllFx
                // runs.
                fx.transform.parent = kGo.transform;
                fx.transform.localPosition = Vector3.zero;
                fx.transform.localScale = Vector3.one;
                fx.SetActive(false);
                m_kListFx.Add(fx);
            }
        }
    }

    /// <summary>
    /// 我知道了点击回调 
    /// </summary>
    /// <param name="go"></param>
    private void OnShowOKClick(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_LotteryBorder);
        if (closeCallback != null)
        {
            closeCallback();
        }
    }

    /// <summary>
    /// 再来一次点击回调
    /// </summary>
    /// <param name="go"></param>
    private void OnShowAgainClick(GameObject go)
    {
        // Lock taken before closing, so a second click before the award message does nothing.
        if (m_lock) return;
        m_lock = true;
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_LotteryBorder);
        if (againCallback != null)
        {
            againCallback();
        }
    }

    /// <summary>
    /// 设置音效
    /// </summary>
    private void SetAudio()
    {

    }

    /// <summary>
    /// 服务器抽奖回调
    /// </summary>
    private void OnBorderShopHandle()
    {
        m_lock = false;
    }

    void OnDestroy()
    {
        // Undoes the music stop done in Start and removes the listener added there.
        AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
        MessageHelper.RemoveListener(MessageName.MN_BorderShopAward, OnBorderShopHandle);
    }
}
