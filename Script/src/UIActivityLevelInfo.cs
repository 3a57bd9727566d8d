/*
 * Screen for one activity's levels. Start adds a title bar showing money, Junling and CardSoul,
 * and Update writes the current Junling count into m_kLabOrder every frame. SetData passes the
 * levels to UILevelInfo as rich card battles, records the activity id with UIManager and loads the
 * activity's big picture. OnTitleReturn closes this screen and opens the daily play screen on its
 * Normal tab if that screen is not already open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 活动界面
/// </summary>
public class UIActivityLevelInfo : MonoBehaviour
{
    // 纹理图
    public UITexture            m_kTexBig;
    // 根节点
    public GameObject           m_kPanelRoot;
    // 活动关卡
    public UILevelInfo          m_kPanelLevelInfo;
    // 活动次数
    public UILabel              m_kLabOrder;
    // 活动ID
    private int                 m_nActivityID               = 0;
    
    // 初始化
    void Start()
    {
        Singleton<UIManager>.Instance().AddTitleToPanel(m_kPanelRoot, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
    }

    void Update()
    {
        m_kLabOrder.text = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Junling).ToString();
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    void OnClose( GameObject kGo )
    {

    }
    
    public void SetData( List<LevelInfo> klist, int nActivityId )
    {
        m_nActivityID = nActivityId;
        m_kPanelLevelInfo.SetData( klist, EBattleType.EBT_RichCard,m_nActivityID );
        
        // The id is recorded before the zero check, so an id of 0 is still stored, but no picture
        // is loaded.
        Singleton<UIManager>.Instance().SetLastUIParams( m_nActivityID );
        if ( m_nActivityID == 0 )
            return;
        
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem( m_nActivityID );
        if ( kItem == null )
            return;
        
        // Loads strGBBasePic exactly as stored, without the UI/Activity prefix that the advert
        // item adds.
        RenderUtility.LoadUITexture(m_kTexBig, kItem.strGBBasePic);
    }

    /// <summary>
    /// 标题栏-返回按钮
    /// </summary>
    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Activity_RichCardInfo);

        // Opening the daily screen only when it is closed avoids calling ShowUI on a screen that
        // is already open.
        if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Daily))
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Play_Daily, (int)TabList.Normal);
        }
    }
}
