/*
 * Shows one rune as an icon in single or bordered style. Callers can set it directly through
 * SetRune or SetRuneByGuid, or a drag panel can supply a UIRuneIconData and call RefreshData.
 * Every path ends in refreshUI, which first resets each optional part. When a rune is present, it
 * then sets sprites, scale, rotation and texture from the rune's quality, position and set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRuneIcon:UIDragBaseItem
{
    /// <summary>
    /// Highest quality; only runes at this quality show the icon effect.
    /// </summary>
    private const int Max_Quality_Count = 5;
    public enum ERuneIconStyle
    {
        Single = 0, // 单独的icon 包含背景板
        Border = 1, // 带有边框
    }

    public GameObject m_kIconGo;
    public UISprite m_kSpriteIconPos;
    public UITexture m_kTexIcon;
    public GameObject m_kIconFx;

    public GameObject m_kObjIconSingle;
    public GameObject m_kSpriteIconSelect; // 用来记录选中框同位置框大小不一样
    public GameObject m_kObjIconBorder;
    public UISprite m_kSpriteQualityBG;

    public GameObject m_kOblLevel; 
    public UILabel m_kLabLevel;
    public GameObject m_kObjLock;
    public GameObject m_kObjInTroop;

    public GameObject m_kObjHightLight;
    public GameObject m_kStarItem; // 星级
    public UIGrid m_kGridStars; // 星级Grids


    RuneInfo m_kRune;
    int m_nStyle;
    int m_nSet;
    int m_nPos;
    int m_nQuality;
    /// <summary>
    /// Only RefreshData sets this; the direct setters keep whatever value it last had.
    /// </summary>
    bool m_bInTroop = false;

    Color[] QualityColor = new Color[]{
                                        new Color(71f/255, 91f/255, 52f/255, 1),     //-1,普通品质
                                        new Color(75f/255, 94f/255, 108f/255, 1),     //-2, 良品品质
                                        new Color(197f/255, 197f/255, 197f/255, 1), // -3, 上品品质
                                        new Color(244f/255, 192f/255, 125f/255, 1), // -4，极品品质
                                        new Color(146f/255, 215f/255, 1, 1), // -5, 神品品质
                                     };

    List<GameObject> m_kStars = new List<GameObject>();

    /// <summary>
    /// Activates the object even when the guid finds no rune, and refreshUI then hides the icon
    /// part.
    /// </summary>
    public void SetRuneByGuid(int iGuid, int style = (int)ERuneIconStyle.Single)
    {
        m_kRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(iGuid);
        m_nStyle = style;
        if (m_kRune != null)
        {
            m_nSet = m_kRune.Set;
            m_nPos = m_kRune.Pos;
            m_nQuality = m_kRune.Quality;
        }
        gameObject.SetActive(true);
        refreshUI();
    }

    /// <summary>
    /// Unlike SetRuneByGuid, a null rune leaves the object's active state unchanged.
    /// </summary>
    public void SetRune(RuneInfo rune, int style = (int)ERuneIconStyle.Single)
    {
        m_kRune = rune;
        m_nStyle = style;
        if (m_kRune != null)
        {
            m_nSet = m_kRune.Set;
            m_nPos = m_kRune.Pos;
            m_nQuality = m_kRune.Quality;
            
            gameObject.SetActive(true);
        }
        refreshUI();
    }

    /// <summary>
    /// nPos is 1-based, matching how refreshUI uses RuneInfo.Pos, so the default of 1 reads
    /// PosRotation[0].
    /// </summary>
    public void SetIconSelectActive(bool bSelected, int nPos = 1)
    {
        m_kSpriteIconSelect.SetActive(bSelected);
        if ( bSelected )
        {
            m_kSpriteIconSelect.transform.localRotation = Quaternion.Euler(SYSRuneSystem.PosRotation[nPos - 1]);
        }
    }

    public void SetLevelActive(bool bActive)
    {
        m_kOblLevel.SetActive(bActive);
    }

    /// <summary>
    /// Everything is reset first so that a component shown again for another rune, or for none,
    /// does not keep the previous rune's lock, level, effect or selection frame.
    /// </summary>
    void refreshUI()
    {
        bool bActive = (m_kRune != null);

        m_kIconGo.SetActive(bActive);
        m_kIconFx.SetActive(false);
        m_kOblLevel.SetActive(false);
        m_kObjLock.SetActive(false);
        m_kObjInTroop.SetActive(m_bInTroop);
        m_kObjIconSingle.SetActive(m_nStyle == (int)ERuneIconStyle.Single);
        m_kObjIconBorder.SetActive(m_nStyle == (int)ERuneIconStyle.Border);
        // Uses the default nPos of 1; the rotation does not matter while the frame is hidden.
        SetIconSelectActive(false);
        if (!bActive)
            return;

        // The level badge shows only above +0, though the label text below is set either way.
        m_kOblLevel.SetActive(m_kRune.GetRuneLevel() > 0);
        m_kIconFx.SetActive(m_nQuality == Max_Quality_Count);
        string texName;

        switch(m_nStyle)
        {
            case (int)ERuneIconStyle.Single:
                {
                    m_kOblLevel.transform.localPosition = new Vector3(27, 0, 0);
                    m_kSpriteIconPos.gameObject.transform.localScale = new Vector3(81, 81, 1);
                    m_kTexIcon.gameObject.transform.localScale = new Vector3(72, 72, 1);
                    m_kIconFx.gameObject.transform.localScale = new Vector3(1, 1, 1);
                }
                break;
            case (int)ERuneIconStyle.Border:
                {
                    m_kOblLevel.transform.localPosition = new Vector3(0, 0, 0);
                    m_kSpriteIconPos.gameObject.transform.localScale = new Vector3(65, 65, 1);
                    m_kTexIcon.gameObject.transform.localScale = new Vector3(58, 58, 1);
                    m_kIconFx.gameObject.transform.localScale = new Vector3(0.8055F, 0.8055F, 1);
                    // Sprite names embed the quality digit, so quality 3 gives
                    // icon_BingFu_Back03_Tex; the lock marker is shown only in this style.
                    m_kSpriteQualityBG.spriteName = "icon_BingFu_Back0" + m_kRune.Quality + "_Tex";
                    m_kObjLock.SetActive(m_kRune.GetLockState());
                }
                break;
        }

        m_kLabLevel.text = "+" + m_kRune.GetRuneLevel().ToString();
        m_kSpriteIconPos.spriteName = "icon_BingFu_Big0" + m_kRune.Quality + "_Tex";
        // Pos is 1-based, so position 1 uses PosRotation[0].
        m_kSpriteIconPos.gameObject.transform.localRotation = Quaternion.Euler(SYSRuneSystem.PosRotation[m_kRune.Pos - 1]);
        
        // The set id picks the icon texture name from SYSRuneSystem, and the texture is loaded
        // from the small resource icon folder.
        texName = Singleton<SYSRuneSystem>.Instance().GetRuneSetIconTex(m_kRune.Set);
        RenderUtility.LoadUITexture(m_kTexIcon, "Common/ResouceIcon/Small/" + texName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    /// <summary>
    /// The highlight object is optional; without it, drag selection changes nothing visible.
    /// </summary>
    protected override void OnDragSelect(bool bSelected)
    {
        if (m_kObjHightLight != null)
        {
            m_kObjHightLight.SetActive(bSelected);
        }
    }

    /// <summary>
    /// Expects Data to be a UIRuneIconData with a non-null rune. A troop position other than -1
    /// marks the rune as in a troop, and the flag is cleared first so an earlier rune's state does
    /// not carry over.
    /// </summary>
    protected override void RefreshData()
    {
        UIRuneIconData kRuneIconData = Data as UIRuneIconData;
        m_kRune = kRuneIconData.rune;
        m_nStyle = kRuneIconData.style;
        m_nSet = kRuneIconData.rune.Set;
        m_nPos = kRuneIconData.rune.Pos;
        m_nQuality = kRuneIconData.rune.Quality;
        m_bInTroop = false;
        if (Singleton<SYSRuneSystem>.Instance().GetRuneTroopPos(m_kRune.Guid, false) != -1)
        {
            m_bInTroop = true;
        }
        refreshUI();
    }

    public class UIRuneIconData
    {
        public RuneInfo rune;
        public int style;
    }
}
