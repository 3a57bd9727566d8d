/*
 * Draws a player avatar as a head texture plus a frame texture, either standalone or as an entry
 * in a drag list. Icon data arrives in one of three ways: SetData parses a SelfAvatar through the
 * avatar system, SetDataFromIcon copies ids, and RefreshData takes the list's Data. Each path
 * leads to RefreshUI, which resolves texture paths and starts loading them. SetFakeAvatatIcon
 * instead loads explicit paths. Awake hides both textures, and Update retries loading each hidden
 * texture from its stored path until it reports loaded, then shows it. Update also grays
 * uncollected list entries.
 */
using UnityEngine;
using sanguoprotocol;

public class UIPlayerAvatarIcon : UIDragBaseItem
{
    public GameObject m_kIcon;
	public UITexture m_kTexHead;
	public UITexture m_kTexFrame;
    public UITexture m_kTexSp; 

	public Collider m_kCollider;

    /// <summary>
    /// Paths of the last requested head and frame textures. ReLoadAvatarIcon reloads from these
    /// each frame until the texture is shown.
    /// </summary>
    private string m_IconPath = "";
    private string m_FramePath = "";

    /// <summary>
    /// Results of the last LoadUITexture calls. A texture is shown only when this flag and the
    /// texture's m_bLoaded are both true.
    /// </summary>
    private bool m_bLoadHead = false;
    private bool m_bLoadFrame = false;

    /// <summary>
    /// One icon entry. When bSingle is true the icon is standalone, with its collider and choose
    /// marker off. When it is false the entry is a selectable list item that also uses bCurSelect,
    /// bNew and bCollected.
    /// </summary>
    public class PlayerAvatarIconData
    {
        public int nIconCsvId;
        public int nIconType;
        public int nFrameCsvId;
        public int nSort;
        public bool bCurSelect;
        public bool bCollected;
        public bool bNew;
        public bool bSingle = true;
    }

    public GameObject m_kItemChoose;
    public GameObject m_kObjHightLight;
    public GameObject m_kObjSelect;

    public UITexture m_kItemBG;

    private PlayerAvatarIconData m_kIconData = null;

    public void SetData(SelfAvatar avatarInfo )
    {
        if (avatarInfo == null )
            return;
        m_kIconData = Singleton<SYSPlayerAvatarIconSystem>.Instance().ParseAvatarIconData( avatarInfo );
        RefreshUI();
    }

    public void SetDataFromIcon( PlayerAvatarIconData iconData )
    {
        if( iconData == null )
            return;
        // Copies only the icon id, icon type and frame id into a new object. The flags keep their
        // defaults, so bSingle stays true and RefreshUI takes the standalone branch.
        m_kIconData = new PlayerAvatarIconData();
        m_kIconData.nIconCsvId = iconData.nIconCsvId;
        m_kIconData.nIconType = iconData.nIconType;
        m_kIconData.nFrameCsvId = iconData.nFrameCsvId;
        
        RefreshUI();
    }
		
	/// <summary>
	/// Shows the given texture paths with interaction off and the special-card overlay hidden.
	/// m_kIconData is not changed here.
	/// </summary>
	public void SetFakeAvatatIcon(string strHead, string strFrame = "")
    {
        m_kCollider.enabled = false;
        m_kItemChoose.SetActive(false);
        if(m_kTexSp!=null)
        {
            m_kTexSp.gameObject.SetActive( false );
        }

        if( m_IconPath!=strHead)
        {
            m_IconPath = strHead;
            m_kIcon.SetActive(false);
        }
        
        m_kIcon.SetActive(true);

		m_bLoadHead = RenderUtility.LoadUITexture(m_kTexHead, m_IconPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP, "Common/Bg/Transparent");

        // An empty frame argument selects the default frame. Its csv id comes from
        // GetAvatarCsvIdByIndex with DEFULT_FRAME_INDEX and is then mapped to a texture path.
        if (strFrame == "")
            strFrame = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetAvatarTex(Singleton<SYSPlayerAvatarIconSystem>.Instance().GetAvatarCsvIdByIndex(2, SYSPlayerAvatarIconSystem.DEFULT_FRAME_INDEX));
        m_FramePath = strFrame;
		m_bLoadFrame = RenderUtility.LoadUITexture(m_kTexFrame, m_FramePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
	}

	public void EnableCollider(bool bEnable)
	{
		m_kCollider.enabled = bEnable;
	}


    void RefreshUI()
    {
        if (m_kIconData == null )
            return;

        // List mode enables the collider and choose marker, shows the selection mark from
        // bCurSelect and binds the new-item prompt. Standalone mode turns both the collider and
        // the marker off.
        if (!m_kIconData.bSingle)
        {
            m_kCollider.enabled = true;
            m_kItemChoose.SetActive(true);
            m_kObjSelect.SetActive(m_kIconData.bCurSelect);
            UIPromptManager.BindPromptForButton(this.gameObject, m_kIconData.bNew);
        }
        else
        {
            m_kCollider.enabled = false;
            m_kItemChoose.SetActive(false);
        }

        string iconPath = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetAvatarIconTex(m_kIconData.nIconType, m_kIconData.nIconCsvId);
        
        if (m_IconPath != iconPath)
        {
            m_IconPath = iconPath;
            m_kIcon.SetActive(false);
        }
        m_kIcon.SetActive(true);

		m_bLoadHead = RenderUtility.LoadUITexture(m_kTexHead, m_IconPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP, "Common/Bg/Transparent");
        if(m_kTexSp!=null)
        {
            // The overlay shows only when the icon type is 2 and IsSpecialCard returns 1. Its
            // texture is loaded in either case.
            m_kTexSp.gameObject.SetActive( m_kIconData.nIconType == 2 && Singleton<SYSCardSystem>.Instance().IsSpecialCard(m_kIconData.nIconCsvId) == 1 );
            RenderUtility.LoadUITexture(m_kTexSp, "UI/BigCard/Icon_CardSpeical_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }

		string frameTex = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetAvatarTex(m_kIconData.nFrameCsvId);
		m_FramePath = frameTex;
		m_bLoadFrame = RenderUtility.LoadUITexture(m_kTexFrame, m_FramePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    /// <summary>
    /// Head and frame start hidden. ReLoadAvatarIcon reveals each one after its texture has loaded.
    /// </summary>
    void Awake()
    {
        m_kTexHead.gameObject.SetActive(false);
        m_kTexFrame.gameObject.SetActive(false);
    }

    void Update()
    {
		ReLoadAvatarIcon();
        RefreshState();
    }

    /// <summary>
    /// Runs every frame. While a texture object is inactive, it calls LoadUITexture again with the
    /// current path and activates the object once loading succeeds. An active texture is not
    /// reloaded here; RefreshUI and SetFakeAvatatIcon load new paths directly.
    /// </summary>
    void ReLoadAvatarIcon()
    {
        if (!m_kTexHead.gameObject.activeSelf)
		{
			m_bLoadHead = RenderUtility.LoadUITexture(m_kTexHead, m_IconPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP, "Common/Bg/Transparent");
            if (m_kTexHead.m_bLoaded && m_bLoadHead)
                m_kTexHead.gameObject.SetActive(true);
        }

		if (!m_kTexFrame.gameObject.activeSelf)
		{
			m_bLoadFrame = RenderUtility.LoadUITexture(m_kTexFrame, m_FramePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			if (m_kTexFrame.m_bLoaded && m_bLoadFrame)
				m_kTexFrame.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Grays the icon when the entry is not collected, and only for list entries, i.e. when bSingle
    /// is false.
    /// </summary>
    void RefreshState()
    {
        if (m_kIconData != null && this.gameObject.activeSelf && !m_kIconData.bSingle)
        {
            Singleton<UIManager>.Instance().SetGray(m_kIcon, !m_kIconData.bCollected);
        }
    }

    /// <summary>
    /// The highlight follows the drag selection. The first time a new entry is selected, bNew is
    /// cleared and its prompt is unbound, so this happens only once per entry.
    /// </summary>
    protected override void OnDragSelect( bool bSelected )
    {
        if (m_kObjHightLight != null)
        {
            m_kObjHightLight.SetActive(bSelected);
        }

        if (m_kIconData.bNew)
        {
            if (bSelected)
            {
                m_kIconData.bNew = false;
                UIPromptManager.BindPromptForButton(this.gameObject, false, false);
            }
        }
    }

    /// <summary>
    /// Takes the base class's Data as the icon entry. If Data is not that type, the result is null
    /// and RefreshUI returns without changes.
    /// </summary>
    protected override void RefreshData()
    {
        PlayerAvatarIconData data = Data as PlayerAvatarIconData;
        this.m_kIconData = data;
        RefreshUI();
    }
}
