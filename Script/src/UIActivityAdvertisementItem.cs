
/*
 * Shows one advert page. SetData stores an activity id, activates the object and refreshes it from
 * that activity's CSVActivity row: the join button, its label and the background texture. Clicking
 * join either shows a card tip or opens the activity's UI.
 */
using System.IO;

using UnityEngine;

/// <summary>
/// 轮播广告图片Item
/// </summary>
public class UIActivityAdvertisementItem : MonoBehaviour
{
    // 背景图
    public UITexture            m_kTexBg;
    // 参加按钮
    public GameObject           m_kBtnJoin;
    public UILabel              m_kLabelBtn;
    
    // 当前活动
    private CSVActivity.Item    m_kActivityItem         = null;
    //  活动ID
    private int                 m_nActivityId           = 0;
    
	// 初始化
    void Start ()
    {
        UIEventListener.Get( m_kBtnJoin ).onClick = OnJoin;
	}
	
    // 设置数据
    public void SetData( int nId )
    {
        m_nActivityId = nId;
        gameObject.SetActive( true );
        RefreshUI();
    }
    
    // 刷新界面
    private void RefreshUI()
    {
        m_kActivityItem = CSVActivity.Instance().GetItem( m_nActivityId );
        if ( m_kActivityItem == null )
            return;

        // The join button is hidden when SYSActivitySystem reports show type 0 for this activity.
        m_kBtnJoin.SetActive( Singleton<SYSActivitySystem>.Instance().GetActivityShowUIType( m_nActivityId ) != 0 ); 
        
        string str = m_kActivityItem.strBtnText;
        // Empty button text, or the literal "NULL", in the table falls back to the default join
        // text.
        if ( str == string.Empty || str == "NULL" )
        {
            str = ConstString.UI_HUODONG_Join;
        }
        m_kLabelBtn.text = str;
        // The background picture path is built under UI/Activity from strGBBasePic.
        RenderUtility.LoadUITexture( m_kTexBg, Path.Combine("UI/Activity", m_kActivityItem.strGBBasePic), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent" );
    }
    
    // 参加活动
    private void OnJoin( GameObject kGo )
    {
        int nType   = Singleton<SYSActivitySystem>.Instance().GetActivityShowUIType( m_kActivityItem.id );
        int nParam  = m_kActivityItem.nParam2;
        // Show type 100 with a nonzero nParam2 passes nParam2 to ShowCardTip. Every other case,
        // including type 100 with nParam2 equal to 0, opens the UI for the activity id.
        if ( nType == 100 && nParam != 0 )
        {
            Singleton<SYSCardSystem>.Instance().ShowCardTip( nParam, false, true );
        }
        else
        {
            Singleton<UIManager>.Instance().ShowUIByActivity( m_kActivityItem.id );
        }
    }
}
