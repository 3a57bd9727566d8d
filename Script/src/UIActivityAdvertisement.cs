
/*
 * Carousel of activity adverts, with left and right buttons and a row of page dots. SetData takes
 * the activity ids and closes the UI when the list is empty. RefreshUI does all the drawing: it
 * scrolls the spring panel to the current page, creates the item and dot objects the first time,
 * sorts the ids, gives each item its id and highlights the current dot. The page buttons step
 * m_nIndex with wraparound and call RefreshUI again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

/// <summary>
/// 轮播广告图片界面
/// </summary>
public class UIActivityAdvertisement : MonoBehaviour
{
    // 关闭按钮
    public GameObject           m_kBtnClose;
    
    // 左右切换按钮
    public GameObject           m_kBtnLeft;
    public GameObject           m_kBtnRight;
    
    // grid
    public UIGrid               m_kGrid;
    public UIGrid               m_kGridActivity;
    
    public UISprite             m_kItemSprite;
    public UIActivityAdvertisementItem          m_kItemActivity;
    
    public SpringPanel          m_kSpring;

    /// <summary>
    /// SetData stores the caller's list itself, so the in-place sort in RefreshUI also reorders the
    /// caller's list.
    /// </summary>
    private List<int>           m_kListId               = new List<int>();
    private List<UISprite>      m_kListPoint            = new List<UISprite>();
    private List<UIActivityAdvertisementItem> m_kListActivityItem = new List<UIActivityAdvertisementItem>();
    // 显示当前活动下标显示
    private int                 m_nIndex                = 0;
    // 当前活动
    private CSVActivity.Item    m_kActivityItem         = null;

	// 初始化
    void Start ()
    {
        UIEventListener.Get( m_kBtnClose ).onClick  = OnClose;
        UIEventListener.Get( m_kBtnLeft ).onClick   = OnChangePage;
        UIEventListener.Get( m_kBtnRight ).onClick  = OnChangePage;
	}
	
    // 设置数据
    public void SetData( List<int> kList )
    {
        if ( kList.Count < 1 )
        {
            Singleton<UIManager>.Instance().CloseUI( FULLSCREENUI.UI_Activity_Advertisement );
            return; 
        }
        m_kListId   = kList;
        m_nIndex    = 0;
        
        RefreshUI();
    }
    
    // 刷新界面
    private void RefreshUI()
    {
        int nId     = m_kListId[ m_nIndex ];
        // Each page is 900 units, scrolling left. For example, index 2 sets target x to -1800, and
        // enabling the SpringPanel animates toward it.
        float fPos  = m_nIndex * (-900.0f);
        m_kSpring.target.x = fPos;
        m_kSpring.enabled = true;
        
        m_kActivityItem = CSVActivity.Instance().GetItem( nId );
        // The spring target is set before this check, so an id missing from CSVActivity still
        // scrolls the panel but updates nothing else.
        if ( m_kActivityItem == null )
            return;
            
        m_kBtnLeft.SetActive( m_kListId.Count > 1 );
        m_kBtnRight.SetActive(m_kListId.Count > 1);
        
        m_kItemActivity.gameObject.SetActive( false );
        // Items are created only while the list is empty, so later calls reuse the first set.
        // Extra items beyond the id count are hidden, and ids beyond the item count get no item.
        if ( m_kListActivityItem.Count < 1 )
        {
            for ( int i = 0; i < m_kListId.Count; i++ )
            {
                GameObject kNewObj = NGUITools.AddChild( m_kGridActivity.gameObject, m_kItemActivity.gameObject ); 
                UIActivityAdvertisementItem kComponent = kNewObj.GetComponent<UIActivityAdvertisementItem>();
                m_kListActivityItem.Add( kComponent );
            }
        }

        // Sorts by descending nSortID: ids with nSortID 10 and 20 end up with the 20 first. An id
        // missing from CSVActivity compares equal to every other id. The page index is applied to
        // the list after this sort.
        m_kListId.Sort((nLeft, nRight) =>
        {
            CSVActivity.Item leftItem = CSVActivity.Instance().GetItem(nLeft);
            if (leftItem == null)
            {
                return 0;
            }

            CSVActivity.Item rightItem = CSVActivity.Instance().GetItem(nRight);
            if (rightItem == null)
            {
                return 0;
            }

            return rightItem.nSortID - leftItem.nSortID;
        });

        for ( int i = 0; i < m_kListActivityItem.Count; i++ )
        {
            if ( i < m_kListId.Count )
                m_kListActivityItem[ i ].SetData( m_kListId[ i ] );
            else
                m_kListActivityItem[ i ].gameObject.SetActive( false );
        }
        m_kGridActivity.repositionNow = true;
        
        m_kItemSprite.gameObject.SetActive( false );
        if ( m_kListPoint.Count < 1 )
        {
            for ( int i = 0; i < m_kListId.Count; i++ )
            {
                GameObject kNewObj = NGUITools.AddChild( m_kGrid.gameObject, m_kItemSprite.gameObject ); 
                kNewObj.transform.localScale = new Vector3( 30.0f , 30.0f , 1.0f );
                UISprite kComponent = kNewObj.GetComponent<UISprite>();
                m_kListPoint.Add( kComponent );
            }
        
        }
        
        // Shifts the dot row left by 15 units for each dot after the first. For example, 4 dots
        // put it at x -45, with y fixed at -250 and z at -5.
        m_kGrid.transform.localPosition = new Vector3( -15 * ( m_kListPoint.Count - 1 ) , -250.0f , -5.0f );
        for ( int i = 0; i < m_kListPoint.Count; i++ )
        {
            // The dot for the current page uses friend_btm_01, and every other dot uses
            // friend_btm_02.
            if ( i == m_nIndex )
                m_kListPoint[ i ].spriteName = "friend_btm_01";
            else
                m_kListPoint[ i ].spriteName = "friend_btm_02";
            m_kListPoint[ i ].gameObject.SetActive( true );
        }
        m_kGrid.repositionNow = true;
    }

    // 关闭面板
    private void OnClose( GameObject kGo )
    {
        Singleton<UIManager>.Instance().CloseUI( FULLSCREENUI.UI_Activity_Advertisement );
    }

    // 切换页面
    private void OnChangePage( GameObject kGo )
    {
        int nOffset = 0;
        // Any button other than the left one counts as a step to the right.
        if ( kGo == m_kBtnLeft )
            nOffset = -1;
        else
            nOffset = 1;
        
        int nIndex  = m_nIndex + nOffset;
        // Wraps around: going left from page 0 goes to the last page, and going right from the
        // last page goes to page 0.
        if ( nIndex < 0 )
            nIndex = m_kListId.Count-1;
        if ( nIndex >= m_kListId.Count )
            nIndex = 0;
        
        m_nIndex = nIndex;
        
        RefreshUI();
    }
}
