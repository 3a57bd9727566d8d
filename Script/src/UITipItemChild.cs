/*
 * One source entry inside an item tip. SetData shows its name, description, icon and whether the
 * source is open, and a click jumps to the UI the source points at. Open sources get a full-color
 * background and an enabled collider; closed ones are greyed out and their collider is disabled.
 * The jump closes the tip through m_kTip.CloseUI and opens m_kData.uiType with nParam1 and
 * nParam2. Separate paths handle an nLimitSys of 22, UI_SHOP and UI_TUITU.
 */
using UnityEngine;

/*获得途径子节点*/
public class UITipItemChild : MonoBehaviour
{
    public UITip m_kTip;
    public UILabel m_kLabTitle;        ///标题
    public UILabel m_kLabDesc;        ///描述
    public UITexture m_kTexIcon;        ///ICON
    public UILabel m_kLabTip;          ///未开放

    public UITexture m_kTextBg;       ///背景图

    public BoxCollider m_kBoxCollider;    ///点击开放区域
   
    private TipData m_kData;

    void Start()
    {
        // The handler reads m_kData, so SetData must have run before the first click.
        UIEventListener.Get(gameObject).onClick = OnJumpToNextUI;
    }

    /// <summary>
    /// 当在tip界面点击武将分解时，直接跳转到界面上
    /// </summary>
    private void OnJumpToNextUI(GameObject kGo)
    {

        //Guild积分商店界面带坐标跳转需要跳两个界面和数据构建，这个特殊处理下
        if (m_kData.nLimitSys == 22)
        {
            // 关闭TIP
            m_kTip.CloseUI();
            SYSInfoSystem.Instance().AddBtnCount(EBtnClickCount.EBCC_GuildBtnCount);
            sanguoprotocol.SCGuildBaseInfo base_info = SYSGuild.Instance().OnGetGuildBaseInfo();
            // With a nonzero guild id, UI_SMarket opens directly with both parameters, and any
            // other target enters the guild scene first. A zero id opens UI_Guild_List and calls
            // SetType(true) on it.
            if (base_info.guild_info.id != 0)
            {
                if (m_kData.uiType == FULLSCREENUI.UI_SMarket)
                {
                    UIManager.Instance().ShowUI(m_kData.uiType, m_kData.nParam1, m_kData.nParam2);
                }
                else
                {
                    SYSGuild.Instance().EnterGuildScene();
                    //没有获得授权，只能去星空界面
                    if (UIManager.Instance().IsNoneFULLSCREENUI((int)m_kData.uiType) == true)
                    {
                        return;
                    }
                    // The target is stored on SYSGuild instead of being shown here.
                    SYSGuild.Instance().m_eGuildUI = m_kData.uiType;
                }
            }
            else
            {
                GameObject go = UIManager.Instance().ShowUI(FULLSCREENUI.UI_Guild_List);
                UIGuildList request = go.GetComponent<UIGuildList>();
                request.SetType(true);
            }
            return;
        }
        else
        {
            //没有获得授权，只能去星空界面
            if (UIManager.Instance().IsNoneFULLSCREENUI((int)m_kData.uiType) == true)
            {
                return;
            }
            // 关闭TIP
            m_kTip.CloseUI();
            //商店界面需要制定打开时的item
            if (m_kData.uiType == FULLSCREENUI.UI_SHOP)
            {
                // nParam1 doubles as the store type and is set on SYSShopSystem before ShowUI is
                // called.
                SYSShopSystem.Instance().SetStoreType((EStoreType)m_kData.nParam1);
            }
            GameObject kObj = UIManager.Instance().ShowUI(m_kData.uiType, m_kData.nParam1, m_kData.nParam2);

            // 特殊处理祖玛界面，第一个参数为前往的祖玛塔的类型
            if (m_kData.uiType == FULLSCREENUI.UI_TUITU)
            {
                // Only nParam1 values 0 and 1 call SetType; any other value leaves UITuitu as
                // ShowUI left it.
                if (m_kData.nParam1 == 0)           //0为绿色祖玛塔
                {
                    kObj.GetComponent<UITuitu>().SetType(0);
                }
                else if (m_kData.nParam1 == 1)      //1为红色祖玛塔
                {
                    kObj.GetComponent<UITuitu>().SetType(1);
                }
            }
        }
        
    }

    public void SetData(TipData data)
    {
        m_kData = data;

        m_kLabTitle.text = m_kData.strName;
        m_kLabDesc.text = m_kData.strDesc;

        RenderUtility.LoadUITexture(m_kTexIcon, m_kData.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // bLimitSysOpened decides both clickability and the look: the collider is disabled and the
        // background drops to half brightness (0.5) when the source is closed.
        if (m_kData.bLimitSysOpened)
        {
            m_kBoxCollider.enabled = true;
            m_kLabTip.text = ConstString.UI_Tip_GoCollect;
            m_kTextBg.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            m_kBoxCollider.enabled = false;
            m_kLabTip.text = ConstString.UI_WarEquipment_Type03;
            m_kTextBg.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        } 
        gameObject.SetActive(true);
    }
}
