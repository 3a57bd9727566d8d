/*
 * Walks the player through four clicks: the troop button on the main UI, the weapon button, the
 * change-weapon action and the first weapon in the list. Each click performs the real action on
 * UIMain, UIBudui or UIWeaponList. DoNext then hides all panels and shows the next one. After the
 * fourth click it reports guide type 9 and closes the guide.
 */
using UnityEngine;

public class UIGuideWeapon : MonoBehaviour 
{
    public GameObject m_kPanelMain;
    public GameObject m_kPanelIcon;
    public GameObject m_kPanelSelect;
    public GameObject m_kPanelSet;

    public GameObject m_kBtnMain;
    public GameObject m_kBtnIcon;
    public GameObject m_kBtnSelect;
    public GameObject m_kBtnSet;

    private UIMain m_kUIMain;
    private UIBudui m_kUIBudui;

    private int m_nCurStep = 0;

    void Awake()
    {
        m_kPanelMain.SetActive(true);
        m_kPanelSet.SetActive(false);
        m_kPanelIcon.SetActive(false);
        m_kPanelSelect.SetActive(false);

        // UIMain must already exist, because Update reads its troop button every frame while the
        // main panel is shown.
        m_kUIMain = FindObjectOfType<UIMain>();
    }

    void Start () 
    {
        UIEventListener.Get(m_kBtnMain).onClick += OnClickMain;
        UIEventListener.Get(m_kBtnIcon).onClick += OnClickIcon;
        UIEventListener.Get(m_kBtnSelect).onClick += OnClickSelect;
        UIEventListener.Get(m_kBtnSet).onClick += OnClickSet;
	}
	
	void Update () 
    {
        if( m_kUIBudui == null )
        {
            // Looked up every frame until found, because UIBudui may not exist when this guide
            // starts.
            m_kUIBudui = FindObjectOfType<UIBudui>();
        }

        if( m_kPanelMain.activeSelf )
        {
            // Keeps the guide's button on the same local position as the real troop button.
            m_kBtnMain.transform.localPosition = m_kUIMain.m_kBtnTroop.transform.localPosition;
        }
    }

    void DoNext()
    {
        m_nCurStep++;
        CloseAll();
        // Steps run main (0), icon (1), set (2), select (3); the fourth click moves the count to 4
        // and takes the default branch.
        switch( m_nCurStep )
        {
            case 1:
                m_kPanelIcon.SetActive(true);
                break;
            case 2:
                m_kPanelSet.SetActive(true);
                break;
            case 3:
                m_kPanelSelect.SetActive(true);
                break;
            default:
                sanguoprotocol.CSFinishGuide kMsg = new sanguoprotocol.CSFinishGuide();
                kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
                kMsg.eGuideType = 9;
                Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);

                Game.Instance().GetGuide().Close();
                break;
        }
    }

    void CloseAll()
    {
        m_kPanelMain.SetActive( false );
        m_kPanelSelect.SetActive( false );
        m_kPanelSet.SetActive( false );
        m_kPanelIcon.SetActive( false );
    }

    void OnClickMain( GameObject go )
    {
        m_kUIMain.GuideBudui();
        DoNext();
    }

    void OnClickIcon( GameObject go )
    {
        // Relies on Update having found UIBudui by this step.
        m_kUIBudui.OnClickWeaponBtn();
        DoNext();
    }

    void OnClickSet( GameObject go )
    {
        m_kUIBudui.OnChangeWeapon(null);
        UIWeaponList kUIWeaponList = FindObjectOfType<UIWeaponList>();
        // A missing weapon list does not block the step from advancing.
        if( kUIWeaponList != null )
        {
            kUIWeaponList.GuideSelect();
        }
        DoNext();
    }

    void OnClickSelect( GameObject go )
    {
        UIWeaponList kUIWeaponList = FindObjectOfType<UIWeaponList>();
        if (kUIWeaponList != null)
        {
            kUIWeaponList.ClickGuideFirstWeapon();
        }
        DoNext();
    }
}
