/*
 * Drives one reward or resource icon from a ResData. SetResData either resolves name, description
 * and texture names through SYSInfoSystem (SetTrueRes) or shows the strings already stored on the
 * data's ResIconData (SetFakeRes) when the type is RT_None. Both paths end in ShowRes, which lays
 * out border, icon and count label per reward type and then lets ResetResCount blank a count of
 * one for cards and weapons. The stored ResData is used by every later call, so SetResData has to
 * run before OnClick, SetNoBroderType, SetColorIsResCountEnough and the other helpers that read
 * m_kData. A click goes either to a callback registered with SetClickFunc or to a tip whose kind
 * and placement come from SetTip.
 */
using UnityEngine;
 

/// <summary>
/// Component on an icon prefab; some of the public widget references are null-checked before use
/// (collider, count label, name label, special texture) while the others are used directly.
/// </summary>
public class UIResIcon : MonoBehaviour
{
    public UITexture  m_kResBorder;
    /// <summary>
    /// Extra border layer; SetTrueRes hides it on every call and shows and rotates it only for rune
    /// rewards with a positive first parameter.
    /// </summary>
    public UITexture  m_kResBroderEx;
    public UITexture  m_kResIcon;
    /// <summary>
    /// Overlay badge; both setup paths hide it, then ShowSpecialRoot may show it again for cards
    /// and fate pieces.
    /// </summary>
    public UITexture  m_kTexSp;
    /// <summary>
    /// Turned on only for RT_WeaponItem by ShowSpecialRoot.
    /// </summary>
    public GameObject m_kSpecialRoot;
    public UITexture  m_kTexSp2;
    public UILabel    m_kLabResCount;
    public UILabel    m_kLabPSkillName;
    public UILabel    m_kResName;
    
    /// <summary>
    /// Enabled or disabled by SetTip, SetTipForLua and SetClickFunc; tip type 0 switches it off, so
    /// the icon ignores taps until one of those enables it again.
    /// </summary>
    public Collider   m_kCollider;

    public GameObject m_kObjSelect;
    public GameObject m_kObjDecompose;

    public GameObject m_kBGMask;
    
    /// <summary>
    /// 0 disables the collider, 2 makes OnClick open an item tip for non-card rewards, and any
    /// other nonzero value opens the common tip.
    /// </summary>
    private int       m_nTipType;
    /// <summary>
    /// The ResData given to SetResData is kept and written to: the setup paths fill or replace its
    /// resIconData, and SetFakeRes may overwrite nCount.
    /// </summary>
    private ResData   m_kData;
    /// <summary>
    /// Captured before any setup; SetFakeRes later assigns a fresh ResIconData to m_kData, so this
    /// field keeps the instance the caller passed in.
    /// </summary>
    private ResIconData m_kIconData;
    
    
    /// <summary>
    /// ETC_Zero makes OnClick place the tip at the origin; every other value places it just above
    /// the icon.
    /// </summary>
    private ETipPosititon m_eShowType;

    public delegate void OnConfirm(int nIndex);

    /// <summary>
    /// When set, OnClick only calls this with nFunParam1 and skips all tip logic.
    /// </summary>
    private OnConfirm m_kOnConfirm;
    /// <summary>
    /// Index handed back to the callback; handlers added through m_eventOnConfirm receive -1 unless
    /// SetClickFunc has set an index.
    /// </summary>
    private int       nFunParam1 = -1;

    /// <summary>
    /// Adds to and removes from the same delegate SetClickFunc assigns; SetClickFunc replaces it
    /// outright, dropping handlers added here, and adding here does not enable the collider.
    /// </summary>
    public event OnConfirm m_eventOnConfirm
    {
        add
        {
            m_kOnConfirm += value;
        }

        remove
        {
            m_kOnConfirm -= value;
        }
    }

    #region 方法
    /// <summary>
    /// Any type other than RT_None takes the lookup path; RT_None shows the strings and count from
    /// data.resIconData, so that object must be non-null on that path.
    /// </summary>
    public void SetResData(ResData data)
    {
        m_kData = data;
        m_kIconData = data.resIconData;
        if (data.eType != ERewardType.RT_None)
        {
            SetTrueRes();
        }
        else
        {
            SetFakeRes(m_kIconData.strBorder, m_kIconData.strIcon, m_kIconData.strName, m_kIconData.strDesc, m_kData.nCount);
        }
    }

    /// <summary>
    /// Replaces the stored resIconData with one carrying only a name and description; no widget
    /// changes. m_kData must already be set, and border and icon fields are left at their defaults.
    /// </summary>
    public void ResSetFakeRes(string strName = "", string strDesc = "")
    {
        m_kData.resIconData = new ResIconData();
        m_kData.resIconData.strName = strName;
        m_kData.resIconData.strDesc = strDesc;
    }
 
    private void SetTrueRes()
    {
        if(m_kData.eType == ERewardType.RT_None)
        {
            gameObject.SetActive(false);
            return;
        }
        if (m_kData.resIconData == null)
        {
            m_kData.resIconData = new ResIconData();
        }

        // Cards with at least three parameters resolve their name from three of them, e.g. kParam
        // {id, a, b} gives GetResourceName(RT_Card, id, a, b); cards with fewer fall to the
        // single-parameter lookup below.
        if(m_kData.eType == ERewardType.RT_Card && m_kData.kParam.Count > 2)
        {
            // 卡牌需要取具体的名字
            m_kData.resIconData.strName = SYSInfoSystem.Instance().GetResourceName(m_kData.eType, m_kData.kParam[0], m_kData.kParam[1], m_kData.kParam[2]);
        }
        else
        {
            // Defaults to 0 when the parameter list is missing or empty.
            int nParam = 0;
            if(m_kData.kParam != null && m_kData.kParam.Count > 0)
            {
                nParam = m_kData.kParam[0];
            }
            m_kData.resIconData.strName = SYSInfoSystem.Instance().GetResourceName(m_kData.eType, nParam);
        }
        // The name is recomputed on every call, but a description that is already non-empty, such
        // as one set by ResSetFakeRes, is kept.
        if (m_kData.kParam != null && m_kData.kParam.Count > 0)
        {
            if (m_kData.resIconData == null || (m_kData.resIconData.strDesc == string.Empty))
            {
                m_kData.resIconData.strDesc = SYSInfoSystem.Instance().GetResourceDesc((int)m_kData.eType, m_kData.kParam[0]);
            }
            
        }

        // kParam is null-checked here as in the name and description lookups above; missing
        // params default to 0.
        int nParam1 = m_kData.kParam != null && m_kData.kParam.Count > 0 ? m_kData.kParam[0] :0;
        int nParam2 = m_kData.kParam != null && m_kData.kParam.Count > 1 ? m_kData.kParam[1] : 0;
        // Border and icon names come from the same lookup, differing only in the second argument
        // (10 for the border, 0 for the icon).
        m_kData.resIconData.strBorder = SYSInfoSystem.Instance().GetResourceTextureName(m_kData.eType, 10, nParam1, nParam2);
        m_kData.resIconData.strIcon = SYSInfoSystem.Instance().GetResourceTextureName(m_kData.eType, 0, nParam1, nParam2);
        
        // Hidden first so an icon reused after showing a rune does not keep the extra layer.
        m_kResBroderEx.gameObject.SetActive(false);

        // 奇门遁甲
        if(m_kData.eType == ERewardType.RT_Rune && nParam1 > 0)
        {
            m_kData.resIconData.strBorder = SYSInfoSystem.Instance().GetResourceTextureName(m_kData.eType, 10, nParam1, 0);
            m_kData.resIconData.strIconEx = SYSInfoSystem.Instance().GetResourceTextureName(m_kData.eType, 10, nParam1, 1);
            RenderUtility.LoadUITexture(m_kResBroderEx, m_kData.resIconData.strIconEx);
            int nItemId = nParam1;
            CSVRune.Item itemRune = CSVRune.Instance().GetItem(nItemId);;
            // Without a rune row the method stops here, so the name, textures, count, tip and
            // activation below are not applied on this call.
            if (itemRune == null)
            {
                return;
            }
            // nPos is read as 1-based: nPos 1 selects PosRotation[0].
            m_kResBroderEx.gameObject.transform.localRotation = Quaternion.Euler(SYSRuneSystem.PosRotation[itemRune.nPos-1]);
            m_kResBroderEx.gameObject.SetActive(true);
        }
      
        // Filled but kept hidden; SetNoBroderType or SetBorderResIconName make it visible.
        if (m_kResName != null)
        {
            m_kResName.text = m_kData.resIconData.strName;
            m_kResName.gameObject.SetActive(false);
        }

        // Textures load only for non-empty names; otherwise the widget keeps whatever texture it
        // last had.
        if (m_kData.resIconData.strBorder != string.Empty)
        {
            RenderUtility.LoadUITexture(m_kResBorder, m_kData.resIconData.strBorder);
        }
        if (m_kData.resIconData.strIcon != string.Empty)
        {
            RenderUtility.LoadUITexture(m_kResIcon, m_kData.resIconData.strIcon);
        }

        if (m_kTexSp != null)
        {
            m_kTexSp.gameObject.SetActive(false);
        }

        if (m_kLabResCount != null)
        {
            // Positive counts show "x" plus the shorthand number; zero or negative counts clear
            // the label. ResetResCount may still blank a count of 1 for cards and weapons.
            if(m_kData.nCount > 0)
            {
                m_kLabResCount.text = "x" + StringHelper.NumberShorthand(m_kData.nCount);
            }
            else
            {
                m_kLabResCount.text = string.Empty;
            }
        }

        // Resets tip type to 0 and placement to normal, disabling the collider; SetTip or
        // SetClickFunc must be called after SetResData to make the icon clickable.
        SetTip(0);

        ShowRes();
        ShowPSkillName();

        // Runs after ShowRes, so the count text cleared here for decomposed items stays empty.
        m_kObjDecompose.SetActive(m_kData.m_bDecompose);
        if (m_kData.m_bDecompose)
        {
            m_kLabResCount.text = "";
        }

        // 千万别去掉，否则武器的播放，点击就会失效，因为要showtip才能show
        gameObject.SetActive(true);               
    }

    /// <summary>
    /// Each argument is applied only when non-empty or nonzero, so a skipped border or icon leaves
    /// the previous texture on screen. Unlike SetTrueRes it leaves tip, collider, extra border,
    /// decompose marker and skill label as they were.
    /// </summary>
    private void SetFakeRes(string strBorder = "", string strIcon = "", string strName = "", string strDesc = "", int nCount = 0)
    {
        m_kData.resIconData = new ResIconData();
        if (strBorder != string.Empty)
        {
            m_kData.resIconData.strBorder = strBorder;
            RenderUtility.LoadUITexture(m_kResBorder, m_kData.resIconData.strBorder);
        }
        if (strIcon != string.Empty)
        {
            m_kData.resIconData.strIcon = strIcon;
            RenderUtility.LoadUITexture(m_kResIcon, m_kData.resIconData.strIcon);
        }
        if (strName != string.Empty)
        {
            m_kData.resIconData.strName = strName;
        }
        if (strDesc != string.Empty)
        {
            m_kData.resIconData.strDesc = strDesc;
        }
        // Zero clears the label and leaves m_kData.nCount unchanged; a negative value such as -3
        // is stored but the label is cleared.
        if (nCount != 0)
        {
            m_kData.nCount = nCount;
            if (m_kLabResCount != null)
            {
                if (nCount > 0)
                {
                    m_kLabResCount.text = "x" + StringHelper.NumberShorthand(m_kData.nCount); ;
                }
                else
                {
                    m_kLabResCount.text = string.Empty;
                }
            }
        }
        else
        {
            if (m_kLabResCount != null)
            {
                m_kLabResCount.text = string.Empty;
            }
        }
        if (m_kTexSp != null)
        {
            m_kTexSp.gameObject.SetActive(false);
        }

        // RT_None reaches the RT_None layout in ShowRes: icon 80, border 108.
        ShowRes();

        gameObject.SetActive(true);
    }

    /// <summary>
    /// 根据资源显示Icon上特定的内容.
    /// </summary>
    private void ShowRes()
    {
        // Badge first, then the count label goes back to its default spot, then the per-type
        // layout, then the count-of-one rule.
        ShowSpecialRoot(m_kData.eType);

        // 设置数量坐标
        if (m_kLabResCount != null)
        {
            // Default count position; card types move it left to x 20.
            m_kLabResCount.transform.localPosition = new Vector3(40, -34, -9);
        }

        switch (m_kData.eType)
        {
            case ERewardType.RT_None:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, 0, -1);
                m_kResIcon.transform.localPosition = new Vector3(0, 0,  -2);
                m_kResIcon.transform.localScale = new Vector3(80, 80, 1);
                m_kResBorder.transform.localScale = new Vector3(108, 108, 1);
                break;
            }
            case ERewardType.RT_Card:
            // Cards and fate pieces swap the z order of border and icon relative to the other
            // cases.
            case ERewardType.RG_REBEL_FATE_PIECE:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, 0, -2);
                m_kResIcon.transform.localPosition = new Vector3(0, 0,  -1);
                m_kResIcon.transform.localScale = new Vector3(82, 82, 1);
                m_kResBorder.transform.localScale = new Vector3(108, 108, 1);

                if (m_kLabResCount != null)
                {
                    m_kLabResCount.transform.localPosition = new Vector3(20, -34, -9);
                }

                break;
            }
            case ERewardType.RT_Weapon:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, -1.5f, -2);
                m_kResIcon.transform.localPosition = new Vector3(0, -1.5f, -1);
                m_kResIcon.transform.localScale = new Vector3(86, 86, 1);
                m_kResBorder.transform.localScale = new Vector3(95, 95, 1);
                break;
            }
            case ERewardType.RT_WeaponItem:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, 0, -1);
                m_kResIcon.transform.localPosition = new Vector3(1, -2, -2);
                m_kResIcon.transform.localScale = new Vector3(78, 78, 1);
                m_kResBorder.transform.localScale = new Vector3(100, 100, 1);
                break;
            }
            case ERewardType.RT_Rune:
            {
                // A rune with a missing or zero id gets no layout here, matching SetTrueRes, which
                // shows the extra layer only for a positive id.
                if (m_kData.kParam == null || m_kData.kParam.Count == 0 || m_kData.kParam[0] == 0)
                {
                    break;
                }

                m_kResBorder.transform.localPosition = new Vector3(0, -1.5f, -1);
                m_kResIcon.transform.localPosition = new Vector3(0, 0, -2);
                m_kResBroderEx.transform.localPosition = new Vector3(0, 0, -1.5f);
                m_kResIcon.transform.localScale = new Vector3(53, 53, 1);
                m_kResBorder.transform.localScale = new Vector3(90, 90, 1);
                m_kResBroderEx.transform.localScale = new Vector3(58, 58, 1);
                break;
            }
            case ERewardType.RT_Avatar:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, 0, -1);
                m_kResIcon.transform.localPosition = new Vector3(0, -2, -2);
                m_kResIcon.transform.localScale = new Vector3(78, 78, 1);
                m_kResBorder.transform.localScale = new Vector3(108, 108, 1);
                break;
            }
            case ERewardType.RG_REBEL_FATE_RESOUCE:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, 0, -1);
                m_kResIcon.transform.localPosition = new Vector3(0, 0, -2);
                m_kResIcon.transform.localScale = new Vector3(78, 78, 1);
                m_kResBorder.transform.localScale = new Vector3(108, 108, 1);
                break;
            }
            // Every other type: icon 98 inside a 108 border.
            default:
            {
                m_kResBorder.transform.localPosition = new Vector3(0, 0, -1);
                m_kResIcon.transform.localPosition = new Vector3(0, 0,  -2);
                m_kResIcon.transform.localScale = new Vector3(98, 98, 1);
                m_kResBorder.transform.localScale = new Vector3(108, 108, 1);
                break;
            }
        }

        // Passed along, but ResetResCount's decision depends only on type and count.
        int nParam = m_kData.kParam != null && m_kData.kParam.Count > 0 ? m_kData.kParam[0] : 0;

        ResetResCount(m_kData.eType, nParam);
}

    /// <summary>
    /// 显示根节点信息.
    /// </summary>
    /// <param name="eType">E type.</param>
    private void ShowSpecialRoot(ERewardType eType)
    {
        // Cleared first so a reused icon only shows the root for weapon items.
        m_kSpecialRoot.SetActive(false);
     
        if (eType == ERewardType.RT_WeaponItem)
        {
            m_kSpecialRoot.SetActive(true);
        }
        // The three card checks run in order and each reloads the same badge, so a card matching
        // more than one shows the last matching texture. A missing card row leaves the badge
        // hidden, as both setup paths hide it beforehand.
        if (eType == ERewardType.RT_Card)
        {
            // An empty parameter list looks up card id 0.
            int nCardCSVId = m_kData.kParam.Count > 0 ? m_kData.kParam[0] : 0;
            CSVCard.Item itemCard = CSVCard.Instance().GetItem(nCardCSVId);
            if (itemCard == null)
            {
                return;
            }

            if (itemCard.nUncommon == 2)// 卡牌觉醒
            {
                m_kTexSp.gameObject.SetActive(true);
                RenderUtility.LoadUITexture(m_kTexSp, "Common/ResouceIcon/Small/icon_small_juexing_Tex");
            }
            if(itemCard.nUncommon == 3) // 随缘
            {
                m_kTexSp.gameObject.SetActive(true);
                RenderUtility.LoadUITexture(m_kTexSp, "Common/ResouceIcon/Small/icon_small_duotian_Tex");
            }
            if(Singleton<SYSCardSystem>.Instance().IsSpecialCard(nCardCSVId) == 1)// 普通特殊卡
            {
                m_kTexSp.gameObject.SetActive(true);
                RenderUtility.LoadUITexture(m_kTexSp, "UI/BigCard/Icon_CardSpeical_Tex");
            }

        }
        else if( eType == ERewardType.RG_REBEL_FATE_PIECE)
        {
            m_kTexSp.gameObject.SetActive(true);
            // 碎片需要特殊显示
            RenderUtility.LoadUITexture(m_kTexSp, "Common/ResouceIcon/Small/icon_small_niming_Tex");
        }
    }
    /// <summary>
    /// 设置资源数量的显示，保证显示需求.
    /// </summary>
    /// <param name="eType">E type.</param>
    public void ResetResCount(ERewardType eType, int iCardCSVId = 0)
    {
        // Only blanks the label, and only when the count is exactly 1 for RT_Card or RT_Weapon; it
        // never writes a count back, so other cases keep the earlier text.
        switch (eType)
        {
            case ERewardType.RT_Card:
                {
                    if (m_kData.nCount == 1)
                    {
                        m_kLabResCount.text = string.Empty;
                    }
                }
                break;
            case ERewardType.RT_Weapon:
                {
                    if (m_kData.nCount == 1)
                    {
                        m_kLabResCount.text = string.Empty;
                    }
                    break;
                }
        }
    }
    
	/// <summary>
	/// Sets the is show count text.
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	public void SetIsShowCountText(bool isShow)
    {
        // Can only clear: true keeps the current text, false empties it; showing the count again
        // takes another SetResData.
        m_kLabResCount.text = isShow ? m_kLabResCount.text : string.Empty;
    }
    /// <summary>
    /// Any nonzero type enables the collider; the placement argument defaults to normal, so calling
    /// this again resets an earlier ETC_Zero.
    /// </summary>
    public  void SetTip(int nType, ETipPosititon eShowType = ETipPosititon.ETC_Nomarl)
    {
        m_nTipType = nType;
        m_eShowType = eShowType;
        if (m_nTipType == 0)
        {
            if (m_kCollider != null)
            {
                m_kCollider.enabled = false;
            }
        }
        else
        {
            if (m_kCollider != null)
            {

                m_kCollider.enabled = true;
            }
        }

    }

    /// <summary>
    /// Same as SetTip, but the placement comes in as an int cast directly to ETipPosititon.
    /// </summary>
    public void SetTipForLua(int nType, int nShowType = 0)
    {
        m_nTipType = nType;
        m_eShowType = (ETipPosititon)nShowType;
        if (m_nTipType == 0)
        {
            if (m_kCollider != null)
            {
                m_kCollider.enabled = false;
            }
        }
        else
        {
            if (m_kCollider != null)
            {

                m_kCollider.enabled = true;
            }
        }

    }

    /// <summary>
    /// 设置是否显示遮罩，遮罩大小与Icon一致.
    /// </summary>
    /// <param name="_isShow">If set to <c>true</c> show the mask.</param>
    public void SetMask(bool _isShow)
    {
        // Copies the icon's scale at call time, so call it after ShowRes or SetIconScale; later
        // rescaling of the icon is not followed.
        m_kBGMask.SetActive(_isShow);
        m_kBGMask.transform.localScale = m_kResIcon.transform.localScale;
    }
    /// <summary>
    /// 设置icon是否可用，可用时Icon正常显示，不可用时Icon压暗.
    /// </summary>
    /// <param name="bActive">If set to <c>true</c> b active.</param>
    public void SetEnable(bool bActive)
    {

        // Half-gray darkening covers border, icon, count label and badge; the extra border and
        // name labels are untouched.
        if (bActive)
        {           
            m_kResBorder.color = Color.white;
            m_kResIcon.color = Color.white;
            m_kLabResCount.color = Color.white;
            if (m_kTexSp != null)
            {
                m_kTexSp.color = Color.white;
            }
        }
        else
        {      
            m_kResBorder.color = new Color(0.5f, 0.5f, 0.5f);
            m_kResIcon.color = new Color(0.5f, 0.5f, 0.5f);            
            m_kLabResCount.color = new Color(0.5f, 0.5f, 0.5f);
            if (m_kTexSp != null)
            {
                m_kTexSp.color = new Color(0.5f, 0.5f, 0.5f); ;
            }
        }
    }

    /// <summary>
    /// Touches only the icon, leaving border and count at their current color.
    /// </summary>
    public void SetEnableNoBroder(bool bActive)
    {

        if (bActive)
        {  
            m_kResIcon.color = Color.white; 
        }
        else
        {      
            m_kResIcon.color = new Color(0.5f, 0.5f, 0.5f);                     
        }
    }

	/// <summary>
    /// 点击icon，弹出对应资源的Tip.
	/// </summary>
    public void OnClick()
    {
        // A registered callback takes precedence over every tip path, including the rune tip.
        if(m_kOnConfirm != null)
        {
            m_kOnConfirm(nFunParam1);
            return;
        }

        // 点击弹出
        if (m_kData.eType == ERewardType.RT_Rune && m_kData.kParam.Count >= 2)
        {
            if (m_kData.m_bDecompose)
            {
                return;
            }
            RuneInfo oneRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(m_kData.kParam[1]);
            if(oneRune != null)
            {
                UIRuneTip oTip = SYSRuneSystem.GetUIRuneTip(true);
                if (oTip == null)
                {
                    return;
                }
                // Placed at the origin, independent of m_eShowType.
                oTip.gameObject.transform.localPosition = new Vector3(0, 0, -5);
                oTip.SetData(oneRune, true, true);
                return;
            }
        }

        GameObject go1 = Singleton<UIManager>.Instance().ShowTip();
        UITip tipScript = go1.GetComponent<UITip>();

        Vector2 pos = Vector2.zero;
        switch (m_eShowType)
        {
            case ETipPosititon.ETC_Zero:
            {
                pos = Vector2.zero;
                break;
            }
            default:
            {
                // Offset upward in world units, e.g. an icon at (1.2, -0.3) gives (1.2, 0.25).
                pos = new Vector2(transform.position.x, transform.position.y + 0.55f);
                break;
            }
        }

        // Tip type 2 opens the item tip for non-card rewards and returns before SetCommonTipPos,
        // so pos is not applied; cards with type 2 still get the common tip.
        if (m_nTipType == 2 && m_kData.eType != ERewardType.RT_Card)
        {
            int nParam = m_kData.kParam.Count > 0 ? m_kData.kParam[0] : 0;
            tipScript.SetItem((int)m_kData.eType, nParam);
            return;
        }
        else
        {
            tipScript.SetCommonTip(m_kData);                               
        }
        tipScript.SetCommonTipPos(pos);        
    }

    public void SetGameObjectScale(float scale)
    {
        // Uniform scale on the whole icon object; the per-type layouts only set child transforms,
        // so this survives SetResData.
        this.gameObject.transform.localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// 设置icon的大小.
    /// </summary>
    public void SetIconScale(float x, float y, float z)
    {
        // Overrides the per-type scale until ShowRes runs again on the next SetResData.
        m_kResIcon.transform.localScale = new Vector3(x, y, z);
    }

    /// <summary>
    /// 设置Broder的大小.
    /// </summary>
    public void SetBorderScale(float x, float y, float z)
    {
        // Like SetIconScale, this lasts only until ShowRes reapplies the per-type border scale.
        m_kResBorder.transform.localScale = new Vector3(x, y, z);
    }

    /// <summary>
    /// 设置是否选中.
    /// </summary>
    /// <param name="bActive">If set to <c>true</c> b active.</param>
    public void SetSelect(bool bActive, bool bAnimation = true)
    {
        // The animation switch is set before activation, so bAnimation false shows a static
        // selection.
        Animation ani = m_kObjSelect.GetComponent<Animation>();
        if(ani != null)
        {
            ani.enabled = bAnimation;
        }

        m_kObjSelect.SetActive(bActive);
    }

    /// <summary>
    /// 无需走ShowTip协议，减少request cache压力.
    /// </summary>
    public void SetClickFunc(OnConfirm fun, int nIndex)
    {
        // Replaces any existing callback, stores the index and enables the collider, so OnClick
        // will skip all tip logic.
        m_kOnConfirm = fun;
        nFunParam1 = nIndex;

        if (m_kCollider != null)
        {
            m_kCollider.enabled = true;
        }
    }
    #endregion

	private void ShowPSkillName()
	{
		// Optional label; prefabs without it skip this step.
		if (m_kLabPSkillName == null)
		{
			return;
		}

		int nParam = m_kData.kParam != null && m_kData.kParam.Count > 0 ? m_kData.kParam[0] : 0;
		// Shown only for RG_PSKILL_EXP with a first parameter below 1000; a missing skill row
		// leaves the label visible with empty text.
		if (m_kData.eType == ERewardType.RG_PSKILL_EXP && nParam < 1000)
		{
			CSVMagicWeaponPassiveSkillClient.Item item = CSVMagicWeaponPassiveSkillClient.Instance().GetItem(nParam);
			m_kLabPSkillName.gameObject.SetActive(true);
			m_kLabPSkillName.text = (item == null ? string.Empty : item.strName);
		}
		else
		{
			m_kLabPSkillName.gameObject.SetActive(false);
		}
	}

    public void SetNoBroderType()
    {
        // Hides the border for every type except card, weapon and weapon item; nothing in this
        // class shows it again, so a reused icon keeps it hidden.
        if(m_kData!=null && m_kData.eType!=ERewardType.RT_Card && m_kData.eType != ERewardType.RT_Weapon
            && m_kData.eType != ERewardType.RT_WeaponItem)
        {
            m_kResBorder.gameObject.SetActive(false);
        }

        //设置数量的坐标、缩放
        m_kLabResCount.transform.localPosition = new Vector3(65, 22, -9);
        m_kLabResCount.transform.localScale = new Vector3(20, 20, 1);

        //设置名字的坐标、缩放
        m_kResName.transform.localPosition = new Vector3(0,-50,-9);
        m_kResName.transform.localScale = new Vector3(22, 22, 1);
        m_kResName.gameObject.SetActive(true);
    }

    // 在万能卡碎片兑换时需要显示名字
    public void SetBorderResIconName()
    {
        // Shows the name at the same scale SetNoBroderType uses but leaves its position where it
        // was.
        m_kResName.transform.localScale = new Vector3(22, 22, 1);
        m_kResName.gameObject.SetActive(true);
    }

    // 变灰
    public void SetGray(bool bFlag)
    {
        if(bFlag == true)
        {
            // Includes inactive children. Textures get an opaque half-gray and sprites a lighter
            // gray at 0.8 alpha; labels are in neither list.
            UITexture[] vecUITexture = this.gameObject.GetComponentsInChildren<UITexture>(true);
            for (int i = 0; i < vecUITexture.Length; ++i)
            {
                vecUITexture[i].color = new Color(0.5f, 0.5f, 0.5f,1f);
            }

            UISprite[] vecUISprite = this.gameObject.GetComponentsInChildren<UISprite>(true);
            for (int i = 0; i < vecUISprite.Length; ++i)
            {
                vecUISprite[i].color = new Color(0.7f, 0.7f, 0.7f, 0.8f);
            }
        }
        else
        {
            // Resets every texture and sprite to pure white, which also overrides any darkening
            // from SetEnable.
            UITexture[] vecUITexture = this.gameObject.GetComponentsInChildren<UITexture>(true);
            for (int i = 0; i < vecUITexture.Length; ++i)
            {
                vecUITexture[i].color = new Color(1f, 1f, 1f, 1f);
            }

            UISprite[] vecUISprite = this.gameObject.GetComponentsInChildren<UISprite>(true);
            for (int i = 0; i < vecUISprite.Length; ++i)
            {
                vecUISprite[i].color = new Color(1f, 1f, 1f, 1f);
            }
        }
        
    }

    public void SetColorIsResCountEnough()
    {
        // Green when the held amount covers the required count, e.g. nCount 5 against 7 held;
        // needs at least one parameter to read the id.
        if (m_kData.nCount <= SYSInfoSystem.Instance().GetResourceNum(m_kData.eType, m_kData.kParam[0]))
        {
            m_kLabResCount.color = Color.green;
        }
        else
        {
            m_kLabResCount.color = Color.red;
        }
    }
}
