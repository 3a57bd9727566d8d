/*
 * Fills one banner entry in a list owned by a UICommoneWindow1 panel and reports clicks back to
 * it. SetData copies the title and content text and rearranges the labels and textures according
 * to eType and to whether an icon or background texture name is present. It then picks the
 * background sprite by whether this entry's id is the panel's selected id and binds the prompt
 * marker. OnClick passes the stored id to the panel's SetChoiceBanner.
 */
using UnityEngine;

public class UICommoneWindow1Item : MonoBehaviour
{    
    public UICommoneWindow1 m_kPanelMain;
    public UILabel          m_kLabTitle;
    public UILabel          m_kLabContent1;
    public UITexture        m_kTexIcon;
    public UITexture        m_kTexBg;
    public UISprite         m_kSpriteBg;

    /// <summary>
    /// Chooses the layout branch in SetData and is also passed on to pick the background sprite
    /// name; SetData reads it but never sets it.
    /// </summary>
    public ECommonSpriteBgType eType;

    private CommonWindowData   m_kData;

    public void SetData(CommonWindowData data)
    {
        m_kData = data;
        // Null data returns before the object is activated or any label changes, so the entry
        // keeps its previous state and OnClick ignores clicks.
        if ( m_kData == null )
        {
            return;
        }

        m_kLabTitle.text    = m_kData.strName;
        m_kLabContent1.text = m_kData.strContent;
        
        // Each branch sets only the properties it names, and everything else keeps values from
        // earlier calls or the prefab, so a reused entry can carry layout over from previous data.
        // Other eType values skip layout entirely.
        switch ( eType )
        {
            case ECommonSpriteBgType.ECSBT_HorizontalBanner:
                {
                    // No icon: both labels are centered, with the title at y 10 and the content
                    // below it at y -21.
                    if ( string.IsNullOrEmpty( m_kData.strIcon ) )
                    {
                        m_kTexIcon.gameObject.SetActive( false );
                        m_kLabTitle.pivot = UIWidget.Pivot.Center;
                        m_kLabTitle.transform.localPosition = new Vector3( 0, 10, -9 );
                        m_kLabTitle.transform.localScale = new Vector3( 24, 24, 1);
                        m_kLabContent1.pivot = UIWidget.Pivot.Center;
                        m_kLabContent1.transform.localPosition = new Vector3( 0, -21, -9 );

                        m_kLabContent1.transform.localScale = new Vector3( 18, 18, 1);
                        // The content label already holds strContent at this point, so empty
                        // content moves the title to y 0.
                        if ( string.IsNullOrEmpty(m_kLabContent1.text) )
                        {
                            m_kLabTitle.transform.localPosition = new Vector3( 0, 0, -9 );
                        }
                        m_kLabTitle.lineWidth = 220;
                    }
                    else
                    {
                        RenderUtility.LoadUITexture( m_kTexIcon, m_kData.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent" );
                        m_kTexIcon.gameObject.SetActive( true );
                    }

                    // This runs after the icon branch, so a background texture overrides the
                    // centered layout. The labels become left-pivoted at x -90, the content sits
                    // 25 units below the title, and the title width is 192 instead of 220.
                    if ( !string.IsNullOrEmpty( m_kData.strTexBg ) )
                    {
                        RenderUtility.LoadUITexture( m_kTexBg, m_kData.strTexBg, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent" );
                        m_kTexBg.MakePixelPerfect();
                        m_kTexBg.gameObject.SetActive( true );

                        m_kLabTitle.pivot = UIWidget.Pivot.Left;
                        m_kLabTitle.transform.localPosition = new Vector3( -90, 0, -9 );
                        m_kLabContent1.pivot = UIWidget.Pivot.Left;
                        m_kLabContent1.transform.localPosition = new Vector3( -90, -25, -9 );
                        m_kLabContent1.lineWidth = 0;
                        m_kLabTitle.lineWidth = 192;
                    }
                    else
                    {
                        m_kTexBg.gameObject.SetActive( false );
                    }

                }
                break;
            case ECommonSpriteBgType.ECSBT_VerticalBanner:
                {
                    // Both vertical cases hide the content label and left-pivot the title; with an
                    // icon the title sits 10 units lower (y -15 instead of -5).
                    if ( string.IsNullOrEmpty( m_kData.strIcon ) )
                    {
                        m_kLabTitle.pivot = UIWidget.Pivot.Left;
                        m_kLabTitle.transform.localPosition = new Vector3( -14, -5, -9 );
                        m_kLabTitle.transform.localScale = new Vector3( 24, 24, 1 );
                        m_kLabTitle.lineWidth = 24;

                        m_kLabContent1.gameObject.SetActive( false );
                    }
                    else
                    {
                        m_kLabTitle.pivot = UIWidget.Pivot.Left;
                        m_kLabTitle.transform.localPosition = new Vector3( -14, -15, -9 );
                        m_kLabTitle.transform.localScale = new Vector3( 24, 24, 1 );
                        m_kLabTitle.lineWidth = 24;

                        m_kLabContent1.gameObject.SetActive( false );

                        RenderUtility.LoadUITexture( m_kTexIcon, m_kData.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent" );
                        m_kTexIcon.gameObject.SetActive( true );
                    }
                }
                break;
        }

        // Activated before the sprite and prompt are set. The background sprite name depends on
        // eType and on whether nId equals the panel's current selection.
        gameObject.SetActive(true);
        m_kSpriteBg.spriteName = SYSInfoSystem.Instance().GetCommonSpriteBgName(eType, m_kData.nId == m_kPanelMain.GetSelectId() );

        UIPromptManager.BindPromptForButton(gameObject, m_kData.bShowPrompt, false);
    }

    /// <summary>
    /// NGUI click message; it does nothing until SetData has stored non-null data.
    /// </summary>
    void OnClick()
    {
        if ( m_kData == null ) {
            return;
        }

        m_kPanelMain.SetChoiceBanner(m_kData.nId);
    }
}
