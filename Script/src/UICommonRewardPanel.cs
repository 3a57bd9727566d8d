/*
 * Two reward panels fill a grid of reward items from a ComRewardPanelData and lay out their title,
 * banner and buttons by an ECommonRewardItemType. UICommonRewardPanel1 has two entry points.
 * SetData shows the item grid. SetRankData hands the rewards to a UIComRank widget, fetched on
 * first use, and hides the grid root. Both store the data and its first reward, then call
 * RefreshSize, which places two icon buttons, switches the layout by type and loads the banner.
 * Reward item views are pooled in lists that only grow, with surplus entries hidden rather than
 * removed. UICommonRewardPanel2 adds a header of two descriptions and two numbers, plus a notice
 * shown while the first number is below a threshold.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// SetData shows m_kObjRoot and hides the UIComRank child if one exists, while SetRankData hides
/// m_kObjRoot, so the mode called last decides whether the grid root is visible.
/// </summary>
public class UICommonRewardPanel1 : MonoBehaviour
{
    public SpringPanel m_kSpring;
    public UITexture m_kTexTitle;
    public UITexCommonLoad m_kScriptTexLoad;
    public UILabel m_kLabTitle;
    public UIGrid m_kGrid;
    public UIPanel m_kDraggable;
    public UIPanel m_kDraggableTex;
    public GameObject m_kColliderTex;
    public SpringPanel m_kSpringTex;
    public GameObject m_kObjRoot;     //用于归零

    /// <summary>
    /// Both join buttons are created on the first RefreshSize call and kept; every refresh hides
    /// them again, and only the advertising layout gives them click data.
    /// </summary>
    private UICommonButtonIcon m_kBtnJoin1;
    private UICommonButtonIcon m_kBtnJoin2;
    private ComRewardPanelData m_kData;
    /// <summary>
    /// First entry of the panel's reward list; it supplies the button positions, button strings,
    /// int parameters and click callback used by RefreshSize and the two click handlers.
    /// </summary>
    private ComRewardData m_kRewardData;
    public ECommonRewardItemType m_eItemType;
    private UIComRank m_kComRank;

    /// <summary>
    /// Pooled item views, grown to the largest reward count seen and never shrunk; entries past the
    /// current count are hidden.
    /// </summary>
    private List<UICommonRewardItem> m_kListReward = new List<UICommonRewardItem>();

    public void SetData(ComRewardPanelData kData, ECommonRewardItemType eType, bool bReposition = true)
    {
        // The fields are assigned before the null check, so a null kData still replaces the
        // previous data and type.
        m_kData = kData;
        m_eItemType = eType;
        if (m_kData == null)
            return;

        if (m_kData.kListReward != null && m_kData.kListReward.Count > 0)
            m_kRewardData = m_kData.kListReward[0];

        // RefreshSize reads the title, banner and button positions from m_kData and m_kRewardData,
        // so it must come after they are set above.
        RefreshSize();

        // Only the shortfall is fetched: with 3 pooled items and 5 rewards, two new items are
        // created under the grid and start inactive until the item SetData below configures them.
        if (m_kData.kListReward.Count > m_kListReward.Count)
        {
            int nNum = m_kData.kListReward.Count - m_kListReward.Count;
            for (int i = 0; i < nNum; i++)
            {
                UICommonRewardItem kItem = Singleton<UIManager>.Instance().GetCommonRewardItem(m_kGrid.gameObject);
                kItem.gameObject.SetActive(false);
                m_kListReward.Add(kItem);
            }
        }

        // Every pooled item past the reward count is hidden, so a list of 2 after a list of 5
        // leaves items 2 to 4 inactive.
        for (int i = 0; i < m_kListReward.Count; i++)
        {
            if (i < m_kData.kListReward.Count)
                m_kListReward[i].SetData(m_kData.kListReward[i], i, m_eItemType);
            else
                m_kListReward[i].gameObject.SetActive(false);
        }

        // Asks the UIGrid to lay out its children again, picking up the items whose visibility
        // just changed.
        m_kGrid.repositionNow = true;

        gameObject.SetActive(true);
        m_kObjRoot.SetActive(true);

        if (m_kComRank != null)
            m_kComRank.gameObject.SetActive(false);

        // Retargets both spring panels to y = 0 and enables them, moving the item list and the
        // banner back to their starting offset; passing false keeps the current scroll offsets.
        if (bReposition)
        {
            m_kSpring.target.y = 0.0f;
            m_kSpring.enabled = true;
            m_kSpringTex.target.y = 0.0f;
            m_kSpringTex.enabled = true;
        }
    }

    public void SetRankData(ERankType eType, ComRewardPanelData kData, ECommonRewardItemType eSizeType)
    {
        m_eItemType = eSizeType;
        this.m_kData = kData;

        // Unlike SetData, kData is dereferenced here without a guard, so it must be non-null.
        if (this.m_kData.kListReward != null && this.m_kData.kListReward.Count > 0)
            this.m_kRewardData = this.m_kData.kListReward[0];

        // The rank widget is fetched once with this panel's object and reused on later calls.
        if (m_kComRank == null)
            m_kComRank = Singleton<UIManager>.Instance().GetComRankUI(this.gameObject);

        //dragPanel 样板里的参数
        Vector4 baseClipRegion = new Vector4(-22, 0f, 290, 360);
        // The rank offset comes from the first int parameter when present, otherwise 0, and is
        // passed with the rewards to the rank widget.
        int baseRank = 0;
        if (this.m_kData.kListIntParams != null && this.m_kData.kListIntParams.Count > 0)
        {
            baseRank = this.m_kData.kListIntParams[0];
        }
        m_kComRank.SetData(eType, baseClipRegion, m_kData.kListReward, baseRank);
        m_kComRank.transform.localPosition = new Vector3(115, 20, -2);

        this.gameObject.SetActive(true);

        // RefreshSize runs after the rank widget is set up, and the title pivot, position and
        // scale chosen by its type switch are then overwritten below, so the right-aligned title
        // holds for every item type in rank mode.
        this.RefreshSize();

        m_kLabTitle.pivot = UIWidget.Pivot.Right;
        m_kLabTitle.transform.localPosition = new Vector3(355, -255, -9);
        m_kLabTitle.transform.localScale = new Vector3(18, 18, 1);
        // Hides the reward grid root that SetData shows.
        m_kObjRoot.SetActive(false);

    }
    

    private void RefreshSize()
    {


        // UIButton1
        Vector3 vPos;
        // A reward entry may carry its own button positions; index 0 places the first button, and
        // without it the fixed default is used.
        if (m_kRewardData != null && m_kRewardData.kListBtnPos != null && m_kRewardData.kListBtnPos.Count > 0)
        {
            vPos = m_kRewardData.kListBtnPos[0];
        }
        else
            vPos = new Vector3(310f, -210f, -5f);

        // Created at the origin on the first call, then moved to vPos; it is deactivated here
        // whatever the layout.
        if (m_kBtnJoin1 == null)
            m_kBtnJoin1 = Singleton<UIManager>.Instance().GetCommonIconButton(gameObject, Vector3.zero);
        m_kBtnJoin1.gameObject.transform.localPosition = vPos;
        m_kBtnJoin1.gameObject.SetActive(false);

        // UIButton2
        Vector3 vPos2;
        // Needs at least two stored positions; with only one, button 2 falls back to its default
        // while button 1 still uses the stored position.
        if (m_kRewardData != null && m_kRewardData.kListBtnPos != null && m_kRewardData.kListBtnPos.Count > 1)
        {
            vPos2 = m_kRewardData.kListBtnPos[1];
        }
        else
            vPos2 = new Vector3(310f, -115f, -5f);

        if (m_kBtnJoin2 == null)
            m_kBtnJoin2 = Singleton<UIManager>.Instance().GetCommonIconButton(gameObject, Vector3.zero);
        m_kBtnJoin2.gameObject.transform.localPosition = vPos2;
        m_kBtnJoin2.gameObject.SetActive(false);

        // title
        m_kLabTitle.text = m_kData.strTitle;

        // Tex
        m_kTexTitle.pivot = UIWidget.Pivot.Top;
        // The banner collider is off by default and only the advertising layout turns it back on.
        m_kColliderTex.gameObject.SetActive(false);
        // Each case writes only the widgets it names; anything it leaves out, such as the grid
        // position that ECRIT_Small_3 moves, keeps whatever an earlier call set. Types without a
        // case change no layout here.
        switch(m_eItemType)
        {
            case ECommonRewardItemType.ECRIT_Small_2:
                {
                    m_kTexTitle.transform.localPosition = new Vector3(115f, 203f, -2f);
                    m_kLabTitle.pivot = UIWidget.Pivot.Left;
                    m_kLabTitle.transform.localPosition = new Vector3(-156, 77, -9);
                    m_kLabTitle.transform.localScale = new Vector3(18, 18, 1);
                    // Widens the banner clip region to 600 while keeping its centre and height.
                    m_kDraggableTex.clipRange = new Vector4(m_kDraggableTex.clipRange.x, m_kDraggableTex.clipRange.y, 600, m_kDraggableTex.clipRange.w);
                }
                break;
            case ECommonRewardItemType.ECRIT_Small_3:
                {
                    m_kTexTitle.transform.localPosition = new Vector3(115f, 220f, -2f);
                    m_kGrid.gameObject.transform.localPosition = new Vector3(-3, 90, -2);
                    m_kObjRoot.transform.localPosition = new Vector3(120, -86, 0);
                    // Sets the item clip region to 650 by 352 around its existing centre.
                    m_kDraggable.clipRange = new Vector4(m_kDraggable.clipRange.x, m_kDraggable.clipRange.y, 650, 352);
                    m_kLabTitle.pivot = UIWidget.Pivot.Left;
                    m_kLabTitle.transform.localPosition = new Vector3(-128, 97, -9);
                    m_kLabTitle.transform.localScale = new Vector3(18, 18, 1);
                }
                break;
            case ECommonRewardItemType.ECRIT_Big:
                {
                    m_kTexTitle.transform.localPosition = new Vector3(115f, 220f, -2f);
                    m_kLabTitle.pivot = UIWidget.Pivot.Left;
                    m_kLabTitle.transform.localPosition = new Vector3(-128, 97, -9);
                    m_kLabTitle.transform.localScale = new Vector3(18, 18, 1);
                }
                break;
            case ECommonRewardItemType.ECRIT_Advertising:
                {
                    m_kTexTitle.transform.localPosition = new Vector3(115f, 224f, -2f);
                    m_kLabTitle.pivot = UIWidget.Pivot.Left;
                    m_kLabTitle.transform.localPosition = new Vector3(-125, -165, -9);
                    m_kLabTitle.transform.localScale = new Vector3(18, 18, 1);
                    // Each button gets a handler only if the reward has a click callback and a
                    // string for that button; the string at index 0 or 1 becomes its static data.
                    if (m_kRewardData.m_kEventClickButton != null && m_kRewardData.kListstrParams != null && m_kRewardData.kListstrParams.Count > 0)
                        m_kBtnJoin1.SetStaticData(ItemEventClick, m_kRewardData.kListstrParams[0]);
                    if (m_kRewardData.m_kEventClickButton != null && m_kRewardData.kListstrParams != null && m_kRewardData.kListstrParams.Count > 1)
                        m_kBtnJoin2.SetStaticData(ItemEventClick2, m_kRewardData.kListstrParams[1]);
                    m_kDraggableTex.clipRange = new Vector4(m_kDraggableTex.clipRange.x, m_kDraggableTex.clipRange.y, 500, m_kDraggableTex.clipRange.w);
                    m_kColliderTex.gameObject.SetActive(true);
                }
                break;
            case ECommonRewardItemType.ECRIT_Empty:
                {
                    m_kTexTitle.transform.localPosition = new Vector3(115f, 220f, -2f);
                }
                break;
        }

        // The banner texture loads for every type, including those without a case above.
        m_kScriptTexLoad.SetData(m_kData.strTexBanner);
    }

    /// <summary>
    /// Handler for button 1. With kListIntParams {5, 12} it calls the callback with (5, 12, [0]);
    /// with {5, 12, 7} the third value becomes the list's only element, giving (5, 12, [7]). Fewer
    /// than two values does nothing.
    /// </summary>
    void ItemEventClick()
    {
        if (m_kRewardData.kListIntParams == null || m_kRewardData.kListIntParams.Count < 2)
            return;
        int intArg3 = 0; //特殊参数，仅点击按钮1才会用
        if (m_kRewardData.kListIntParams.Count > 2)
            intArg3 = m_kRewardData.kListIntParams[2];

        List<int> list = new List<int>();
        list.Add(intArg3);

        m_kRewardData.m_kEventClickButton(m_kRewardData.kListIntParams[0], m_kRewardData.kListIntParams[1], list);
    }


    /// <summary>
    /// Handler for button 2. It reads slots 3 to 5, so the list needs at least six values; with 8,
    /// 3 and 40 in those slots it calls the callback with (8, 3, [40]). Slots 0 to 2 belong to
    /// button 1.
    /// </summary>
    void ItemEventClick2()
    {
        if (m_kRewardData.kListIntParams == null || m_kRewardData.kListIntParams.Count < 6)
            return;

        //已经存在的功能和之前接口不同，只能用这里参数了.....服务器日志需要新增功能id
        int   intArg3 = m_kRewardData.kListIntParams[5];

        List<int> list = new List<int>();
        list.Add(intArg3);

        m_kRewardData.m_kEventClickButton(m_kRewardData.kListIntParams[3], m_kRewardData.kListIntParams[4], list);
    }
}

/// <summary>
/// Two description labels and two numbers head a grid of reward items cloned from one template,
/// shown over a banner texture.
/// </summary>
public class UICommonRewardPanel2 : MonoBehaviour 
{
    public UILabel m_kLabDesc1;
    public UILabel m_kLabDesc2;
    public UILabel m_kLabNum1;
    public UILabel m_kLabNum2;
    public GameObject m_kObjScore1;
    public GameObject m_kObjScore2;
    public GameObject m_kObjNotGet;
    public UILabel m_kLabNotGet;

    public UIPanel m_kDraggablePanel;
    public UIGrid m_kGrid;
    public UITexture m_kTexBg;
    private List<UICommonRewardItem> m_kListReward = new List<UICommonRewardItem>();
    /// <summary>
    /// Template item fetched once from UIManager with this panel's object; new grid entries are
    /// copies of it made with NGUITools.AddChild.
    /// </summary>
    private UICommonRewardItem m_kItem;
    private UICommonButtonIcon m_kComBtn;

    ComRewardPanelData m_kPanelData;
    ECommonRewardItemType m_eItemType;
    public void SetData(ComRewardPanelData kData, ECommonRewardItemType eType, bool bReposition = true)
    {
        m_kPanelData = kData;
        m_eItemType = eType;

        // With no rewards the method returns before activating or refreshing the panel, leaving it
        // in whatever state it had.
        if (m_kPanelData.kListReward == null || m_kPanelData.kListReward.Count == 0)
            return;

        gameObject.SetActive(true);

        RefreshUI();
    }

    private void RefreshUI()
    {
        // String slots 2 and 3 fill the descriptions, so fewer than four strings stops the whole
        // refresh, reward grid included; the same holds for fewer than two int values below.
        if (m_kPanelData.kListStringParams == null || m_kPanelData.kListStringParams.Count < 4)
            return;

        // label
        m_kLabDesc1.text = m_kPanelData.kListStringParams[2];
        m_kLabDesc2.text = m_kPanelData.kListStringParams[3];

        if (m_kPanelData.kListIntParams == null || m_kPanelData.kListIntParams.Count < 2)
            return;

        m_kLabNum1.text = m_kPanelData.kListIntParams[0].ToString();
        m_kLabNum2.text = m_kPanelData.kListIntParams[1].ToString();

        // The two number blocks are placed at fixed spots on every refresh.
        m_kObjScore1.transform.localPosition = new Vector3(-15, 145, -2);
        m_kObjScore2.transform.localPosition = new Vector3(245, 145, -2);

        // reward
        int nRewardCount = 0;
        if (m_kPanelData.kListReward != null && m_kPanelData.kListReward.Count > 0)
        {
            nRewardCount = m_kPanelData.kListReward.Count;
        }
        if (nRewardCount > m_kListReward.Count)
        {
            if (m_kItem == null)
            {
                m_kItem = Singleton<UIManager>.Instance().GetCommonRewardItem(this.gameObject);
            }
            // Clones only the missing count; a clone without a UICommonRewardItem component stays
            // in the grid but is not pooled, so the pool can stay shorter than the reward count.
            int nAddNewCount = nRewardCount-m_kListReward.Count;
            for(int i = 0; i < nAddNewCount; i++)
            {
                GameObject kGm = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UICommonRewardItem kPenal = kGm.GetComponent<UICommonRewardItem>();
                if (kPenal != null)
                {
                    m_kListReward.Add(kPenal);
                }
            }
        }

        // Items within the reward count are reconfigured with their index and the panel's type;
        // the rest are hidden.
        for (int i = 0; i < m_kListReward.Count; i++)
        {
            if (i < m_kPanelData.kListReward.Count)
                m_kListReward[i].SetData(m_kPanelData.kListReward[i], i, m_eItemType);
            else
                m_kListReward[i].gameObject.SetActive(false);
        }

        m_kGrid.repositionNow = true;

        //积分显示
        RenderUtility.LoadUITexture(m_kTexBg, m_kPanelData.strTexBanner,
                 RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // The not-reached notice shows only with a positive threshold and a first number below it:
        // threshold 100 with value 60 shows the message built from the first description and 100,
        // while threshold 0 always hides it.
        if (m_kPanelData.nConditionParam > 0 && m_kPanelData.kListIntParams[0] < m_kPanelData.nConditionParam)
        {
            m_kLabNotGet.text = string.Format(ConstString.UI_Holiday19, m_kLabDesc1.text, m_kPanelData.nConditionParam);
            m_kObjNotGet.SetActive(true);
        }
        else
        {
            m_kObjNotGet.SetActive(false);
        }

    }
}
