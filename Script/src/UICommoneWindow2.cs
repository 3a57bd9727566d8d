/*
 * Frames a common window with a title, an optional close button and an optional help button.
 * SetType stores the callbacks, shows each button only when its callback is non-null and shows or
 * hides the title object. It then calls RefreshBg, which turns on the background for the chosen
 * size and moves both buttons to that size's positions. Start routes button clicks to the stored
 * callbacks through OnClose and OnHelp.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICommoneWindow2 : MonoBehaviour
{    
    public UILabel              m_kLabTitle;
    public GameObject           m_kBtnClose;
    public GameObject           m_kBtnHelp;
    public GameObject           m_kObjTitle;

    /// <summary>
    /// Indexed by the integer value of ECommonWindowSize, so the list order must match the enum
    /// order.
    /// </summary>
    public List<GameObject>     m_kListBg = new List<GameObject>();

    private ECommonWindowSize   m_eType;

    public delegate void OnCloseFunc();
    private OnCloseFunc m_kFuncClose;
    /// <summary>
    /// Add and remove act on the same delegate that SetType assigns directly, so a later SetType
    /// with a non-null callback replaces every handler added through this event.
    /// </summary>
    public event OnCloseFunc m_eventOnClose 
    {
        add { m_kFuncClose += value;}
        remove { m_kFuncClose -= value;}
    }

    public delegate void OnHelpFunc();
    private OnHelpFunc m_kFuncHelp;
    public event OnHelpFunc m_eventOnHelp 
    {
        add { m_kFuncHelp += value;}
        remove { m_kFuncHelp -= value;}
    }

    void Start()
    {
        UIEventListener.Get( m_kBtnClose ).onClick  = new UIEventListener.VoidDelegate(OnClose);
        UIEventListener.Get( m_kBtnHelp ).onClick   = new UIEventListener.VoidDelegate(OnHelp);

        
    }

    public void SetType( string strTitle, OnCloseFunc kFuncClose, OnHelpFunc kFuncHelp, ECommonWindowSize eType, bool bShowTitle = false )
    {
        m_kLabTitle.text = strTitle;
        m_eType = eType;

        // Both buttons start hidden. A null callback leaves its button hidden but keeps any
        // delegate stored by an earlier call.
        m_kBtnClose.SetActive( false );
        m_kBtnHelp.SetActive( false );

        if ( kFuncClose != null )
        {
            m_kFuncClose = kFuncClose;
            m_kBtnClose.SetActive( true );
        }
        if ( kFuncHelp != null )
        {
            m_kFuncHelp = kFuncHelp;
            m_kBtnHelp.SetActive( true );
        }

        m_kObjTitle.SetActive( bShowTitle );

        RefreshBg();
    }

    private void RefreshBg()
    {
        Vector3 v3Close = Vector3.zero;
        Vector3 v3Help  = Vector3.zero;
        // Sizes not listed here leave both buttons at the origin.
        switch ( m_eType )
        {
            case ECommonWindowSize.EWS_Big_One:
                {
                    v3Close = new Vector3( 427, 260, 0 );
                    v3Help  = new Vector3( -421, 257, 0 );
                }
                break;
            case ECommonWindowSize.EWS_Big_Two:
                {
                    v3Close = new Vector3( 294, 260, 0 );
                    v3Help  = new Vector3( -285, 258, 0 );
                }
                break;
            case ECommonWindowSize.EWS_Big_Three:
                {
                    v3Close = new Vector3( 241, 260, 0 );
                    v3Help  = new Vector3( -239, 258, 0 );
                }
                break;
        }

        // Only the background whose index equals the size value is active; if that value is
        // outside the list, none is.
        for ( int i = 0; i < m_kListBg.Count; ++i )
        {
            m_kListBg[i].gameObject.SetActive( i == (int)m_eType ? true : false );
        }

        m_kBtnClose.transform.localPosition = v3Close;
        m_kBtnHelp.transform.localPosition = v3Help;
    }

    private void OnClose( GameObject kGo )
    {
        m_kFuncClose();
    }

    private void OnHelp( GameObject kGo )
    {
        m_kFuncHelp();
    }
}
