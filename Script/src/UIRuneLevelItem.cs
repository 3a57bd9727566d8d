/*
 * Renders one tower floor in UIRuneLevel's draggable list. RefreshData reads the bound RuneItem
 * and looks up its CSVRuneLevel row by index. It then picks a city type (first, last, reward or
 * normal) that decides the texture, head, wall and collider layout, and colours the number from
 * the main panel's current and best floors. Drop icons are built only for the current floor.
 * Update follows the current floor every frame for the highlight, and a click opens a reward tip.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 登龙塔条目
/// </summary>
public class UIRuneLevelItem : UIDragBaseItem
{
    /// <summary>
    /// 设计缩放
    /// </summary>
    private const float Default_Scale = 1.2f;

    //设置最大缩放距离
    public float m_fMaxScaleDistance = 5f;

    //中心位置
    public float m_fMaxPosDistance = 0.5f;

    /// <summary>
    /// Main 面板
    /// </summary>
    public UIRuneLevel m_kPanelMain;

    /// <summary>
    /// 第几关
    /// </summary>
    public GameObject m_kObjMain;

    /// <summary>
    /// 背景
    /// </summary>
    public GameObject m_kObjSelect;

    /// <summary>
    /// 普通掉落
    /// </summary>
    public GameObject m_kObjNormalReward;

    /// <summary>
    /// 掉落icon
    /// </summary>

    public UIGrid m_kGrid;


    /// <summary>
    /// 首杀奖励
    /// </summary>
    public GameObject m_kObjFirstReward;

    /// <summary>
    /// 关卡数字
    /// </summary>
    public UILabel m_kLabNum;

    /// <summary>
    /// 城市贴图
    /// </summary>
    public UITexture m_kTexCity;

    /// <summary>
    /// 英雄头像
    /// </summary>
    public GameObject m_kObjCardHead;

    /// <summary>
    /// 英雄头像贴图
    /// </summary>
    public UITexture m_kTexCardHead;

    /// <summary>
    /// 第一层时的城墙
    /// </summary>
    public GameObject m_kObjWall01;

    /// <summary>
    /// 最后一层时的城墙
    /// </summary>
    public GameObject m_kObjWall02;

    /// <summary>
    /// 关卡状态图
    /// </summary>
    public UITexture m_kTexLevelState;

    /// <summary>
    /// 碰撞
    /// </summary>
    public BoxCollider m_kBoxCollider;

    /// <summary>
    /// 地面墙
    /// </summary>
    public GameObject m_kObjNextWall;

    /// <summary>
    /// 城墙类型
    /// </summary>
    private ECityType m_eCityType;

    /// <summary>
    /// 首杀icon
    /// </summary>
    private UIResIcon m_kFirstRewardIcon;

    /// <summary>
    /// 掉落集合
    /// </summary>
    private List<UIResIcon> m_kListReward = new List<UIResIcon>();

    /// <summary>
    /// item数据
    /// </summary>
    private RuneItem m_kData;

    /// <summary>
    /// 静态数据
    /// </summary>
    private CSVRuneLevel.Item m_kItem;

    /// <summary>
    /// 选中标识
    /// </summary>
    private bool m_bSelected;

    //test
    public float m_kDistance;

    public float m_fCenterPosX;

    /// <summary>
    /// 普通掉落
    /// </summary>
    private List<ResData> m_kListNormalReward = new List<ResData>();

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // Distance from m_fCenterPosX is measured once at Start and is not updated afterwards.
        m_kDistance = Mathf.Abs(gameObject.transform.position.x - m_fCenterPosX);
    }

    /// <summary>
    /// 每针刷新
    /// </summary>
    void Update()
    {
        if (m_kData == null)
        {
            return;
        }
        //刷新选中状态
        m_bSelected = m_kData.m_nIndex == m_kPanelMain.GetCurIndex();
        m_kObjSelect.gameObject.SetActive(m_bSelected);
        m_kObjNormalReward.SetActive(m_bSelected);
    }

    bool m_bFirst = false;

    /// <summary>
    /// 刷新显示
    /// </summary>
    protected override void RefreshData()
    {
        m_kData = Data as RuneItem;
        // Floor rows are keyed by the same zero-based index as the entry's list position.
        m_kItem = CSVRuneLevel.Instance().GetItem(m_kData.m_nIndex);

        if (m_kItem == null)
        {
            return;
        }

        //首杀
        m_bFirst = m_kPanelMain.GetMaxLevel() >= 0 && m_kData.m_nIndex >= m_kPanelMain.GetMaxLevel() && m_kItem.sReward != "null";

        //城墙类型
        if (m_kData.m_nIndex == Singleton<SYSRuneLevel>.Instance().m_nMaxRuneLevelCount - 1)
        {
            // The last index is checked before index 0, so a tower with a single floor uses the
            // last layout.
            m_eCityType = ECityType.ECT_Last;
        }
        else if (m_kData.m_nIndex == 0)
        {
            m_eCityType = ECityType.ECT_First;
        }
        else
        {
            // Every fifth floor (indices 4, 9, 14 and so on) uses the reward city, and so does any
            // first-clear floor.
            if (m_bFirst || (m_kData.m_nIndex + 1) % 5 == 0)
            {
                m_eCityType = ECityType.ECT_Reward;
            }
            else
            {
                m_eCityType = ECityType.ECT_Noraml;
            }
        }
        RefreshCityTex();

        //first reward
        if (m_kFirstRewardIcon == null)
        {
            // The first-clear icon is created once per item at 0.7 scale and reused on later
            // refreshes.
            m_kFirstRewardIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kFirstRewardIcon.transform.parent = m_kObjFirstReward.transform;
            m_kFirstRewardIcon.transform.localPosition = new Vector3(0, 0, -5);
            m_kFirstRewardIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        }
        m_kObjFirstReward.SetActive(m_bSelected && m_bFirst);

        //第几关
        m_kLabNum.text = string.Format(ConstString.UI_Rune_Level05, m_kData.m_nIndex + 1);
        ELevelState eState = GetLevelState();
        switch (eState)
        {
            case ELevelState.ELS_Cur:
                // Colours are RGB bytes divided by 255. The current floor gets a light plate with
                // a red number, passed floors a red plate, and floors ahead a grey plate.
                m_kTexLevelState.color = new Color(255f / 255, 238f / 255, 222f / 255);
                m_kLabNum.color = new Color(195f / 255, 37f / 255, 0f / 255);
                break;
            case ELevelState.ELS_NotPass:
                m_kTexLevelState.color = new Color(77f / 255, 77f / 255, 77f / 255);
                m_kLabNum.color = new Color(255f / 255, 238f / 255, 222f / 255);
                break;
            case ELevelState.ELS_Passed:
                m_kTexLevelState.color = new Color(195f / 255, 37f / 255, 0f / 255);
                m_kLabNum.color = new Color(255f / 255, 238f / 255, 222f / 255);
                break;
        }

        //启用控件
        m_kGrid.gameObject.SetActive(true);
        // This later call sets visibility from m_bFirst alone, so it decides what shows once
        // RefreshData ends.
        m_kObjFirstReward.SetActive(m_bFirst);

        //首杀奖励
        if (m_bFirst)
        {
            ResData resData = SYSInfoSystem.Instance().FillResData(m_kItem.sReward);
            m_kFirstRewardIcon.SetResData(resData);
        }

        //普通掉落
        int nDropBagId = m_kItem.nRuneDropId;
        m_kListNormalReward = SYSInfoSystem.Instance().GetDropBagReward(nDropBagId);
        // Drop icons are filled only for the current floor; other floors leave their icons
        // untouched.
        if (m_kData.m_nIndex == m_kPanelMain.GetCurIndex())
        {
            //AdJustRewardCount
            int nOffset = m_kListNormalReward.Count - m_kListReward.Count;
            if (nOffset > 0)
            {
                for (int i = 0; i < nOffset; i++)
                {
                    UIResIcon iconTemp = SYSInfoSystem.Instance().GetResIcon();
                    iconTemp.transform.parent = m_kGrid.transform;
                    iconTemp.transform.localPosition = new Vector3(0, 0, -5);
                    iconTemp.transform.localScale = new Vector3(0.55f, 0.55f, 1f);
                    m_kListReward.Add(iconTemp);
                }
            }
            for (int i = 0; i < m_kListReward.Count; i++)
            {
                if (i < m_kListNormalReward.Count)
                {
                    m_kListReward[i].SetResData(m_kListNormalReward[i]);
                }
                else
                {
                    m_kListReward[i].gameObject.SetActive(false);
                }
            }

            //居中
            m_kGrid.repositionNow = true;
            int nNum = m_kListNormalReward.Count;
            // Shifts the grid left to centre its cells, using integer nNum / 2. Three drops give 1
            // - 0.5 + 0.5 = 1 cell, and four give 2 - 0.5 = 1.5 cells.
            float fOffset = m_kGrid.cellWidth * (nNum / 2 - 0.5f + (nNum % 2) * 0.5f);
            m_kGrid.transform.localPosition = new Vector3(-fOffset, -150f, 0f);
        }


        //buzhen
        CSVCard.Item kItem = CSVCard.Instance().GetItem(m_kData.m_nCardCSVID);
        string strSprite = string.Empty;
        if (kItem != null)
        {
            strSprite = kItem.strSprite;
        }
        // When the card row is missing, the texture name passed here stays empty.
        RenderUtility.LoadUITexture(m_kTexCardHead, strSprite, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kObjCardHead.transform.localPosition = GetCardHeadPos();


        //collider
        if (m_kData.m_nIndex == Singleton<SYSRuneLevel>.Instance().m_nMaxRuneLevelCount - 1)
        {
            // The last floor gets a wider box centred 120 to the right, matching the 120 shift of
            // m_kObjMain in that layout.
            m_kBoxCollider.center = new Vector3(120f, 0f, -2f);
            m_kBoxCollider.size = new Vector3(540f, 300f, 1f);
        }
        else
        {
            m_kBoxCollider.center = new Vector3(0f, 0f, -2f);
            m_kBoxCollider.size = new Vector3(240f, 300f, 1f);
        }
    }

    /// <summary>
    /// 点击
    /// </summary>
    void OnClick()
    {
        // The tip title is the floor label text, and its drops are the list stored by the last
        // RefreshData; the tip is then parented to this item.
        TipRewardsData rewardData = SYSInfoSystem.Instance().GetNormalRewardsData(m_kLabNum.text, ConstString.UI_Rune_Level08, m_kListNormalReward);
        GameObject kTipGo = Singleton<UIManager>.Instance().ShowTip();
        kTipGo.transform.parent = gameObject.transform;

        UITip kTipScript = kTipGo.GetComponent<UITip>();
        kTipScript.SetRewardsTip(rewardData);
    }

    /// <summary>
    /// 刷新城墙
    /// </summary>
    private void RefreshCityTex()
    {
        RenderUtility.LoadUITexture(m_kTexCity, GetCityTexName(), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        // A bottom pivot plus MakePixelPerfect sizes the city to its texture while keeping its
        // base at y -125.
        m_kTexCity.pivot = UIWidget.Pivot.Bottom;
        m_kTexCity.transform.localPosition = new Vector3(0, -125f, -3);
        m_kTexCity.MakePixelPerfect();

        // The last floor has no next wall, and GetWallPos returns zero for that type.
        m_kObjNextWall.SetActive(!(m_eCityType == ECityType.ECT_Last));
        m_kObjNextWall.transform.localPosition = GetWallPos();

        m_kObjMain.transform.localPosition = (m_eCityType == ECityType.ECT_Last) ? new Vector3(120f, 0f, 0f) : Vector3.zero;
        m_kObjFirstReward.transform.localPosition = (m_eCityType == ECityType.ECT_Last) ? new Vector3(0, 15f, 0) : new Vector3(0, -35f, 0);

        m_kObjWall01.SetActive(m_kData.m_nIndex == 0);
        m_kObjWall02.SetActive(m_kData.m_nIndex == Singleton<SYSRuneLevel>.Instance().m_nMaxRuneLevelCount - 1);
    }

    /// <summary>
    /// 成成类型
    /// </summary>
    /// <returns></returns>
    private string GetCityTexName()
    {
        string strTex = string.Empty;
        switch (m_eCityType)
        {
            case ECityType.ECT_First:
            case ECityType.ECT_Noraml:
                strTex = "UI/RuneLevel/bg_RuneLevelCity01_Tex";
                break;
            case ECityType.ECT_Reward:
                strTex = "UI/RuneLevel/bg_RuneLevelCity02_Tex";
                break;
            case ECityType.ECT_Last:
                strTex = "UI/RuneLevel/bg_RuneLevelCity03_Tex";
                break;
        }
        return strTex;
    }

    /// <summary>
    /// 英雄头像位置
    /// </summary>
    /// <returns></returns>
    private Vector3 GetCardHeadPos()
    {
        Vector3 vecPos = Vector3.zero;
        switch (m_eCityType)
        {
            case ECityType.ECT_First:
            case ECityType.ECT_Noraml:
                vecPos = new Vector3(0, 40f, -5f);
                break;
            case ECityType.ECT_Reward:
                vecPos = new Vector3(0, 105f, -5f);
                break;
            case ECityType.ECT_Last:
                vecPos = new Vector3(0, 145f, -5f);
                break;
        }
        return vecPos;
    }

    /// <summary>
    /// 地面墙的位置
    /// </summary>
    /// <returns></returns>
    private Vector3 GetWallPos()
    {
        Vector3 vecPos = Vector3.zero;
        switch (m_eCityType)
        {
            case ECityType.ECT_First:
            case ECityType.ECT_Noraml:
                vecPos = new Vector3(60, -74, -2);
                break;
            case ECityType.ECT_Reward:
                vecPos = new Vector3(135, -74, -2);
                break;
        }
        return vecPos;
    }

    /// <summary>
    /// 获取状态
    /// </summary>
    /// <returns></returns>
    private ELevelState GetLevelState()
    {
        ELevelState eState = ELevelState.ELS_None;
        // The current floor is tested first, so it shows as current even when its index is at or
        // below the best floor.
        if (m_kData.m_nIndex == m_kPanelMain.GetCurIndex())
        {
            eState = ELevelState.ELS_Cur;
        }
        else if (m_kData.m_nIndex <= m_kPanelMain.GetMaxIndex())
        {
            eState = ELevelState.ELS_Passed;
        }
        else
        {
            eState = ELevelState.ELS_NotPass;
        }
        return eState;
    }
}
