/*
 * Holds the widget references for one plunder-target card: level, skill, power, country, quality,
 * state, weapon and portrait. It maps integer codes to sprite names through private switch
 * helpers, and each helper returns string.Empty for a code it does not list.
 */
using UnityEngine;

public class UIResPlunderTargetItem : MonoBehaviour {
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel m_kLabLevel;

    public UILabel m_kLabSkillName;

    /// <summary>
    /// 战力
    /// </summary>
    public UILabel m_kLabZhanliNum;

    /// <summary>
    /// 国家颜色
    /// </summary>
    public UISprite m_kSprCountryColor;

    /// <summary>
    /// 国家标识
    /// </summary>
    public UISprite m_kSprCountryName;

    /// <summary>
    /// 品质颜色
    /// </summary>
    public UISprite m_kSprQualityColor;

    /// <summary>
    /// 技巧背景
    /// </summary>
    public UISprite m_kSprSkillBG;

    /// <summary>
    /// 状态：神、精、正
    /// </summary>
    public UISprite m_kSprState;

    /// <summary>
    /// 武器类型图标
    /// </summary>
    public UISprite m_kSprWeapons;

    /// <summary>
    /// 武将头像
    /// </summary>
    public UITexture m_kWarriorIconTexture;

	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// 获取得国家颜色图片名字
    /// </summary>
    /// <returns></returns>
    private string GetCountryColorImageString(int iCountryType)
    {
        // Codes 1 to 4 each map to a card-back colour sprite name.
        switch (iCountryType)
        {
            case 1:
                return "red_cardbak_s";
            case 2:
                return "green_cardbak_s";
            case 3:
                return "blue_cardbak_s";
            case 4:
                return "black_cardbak_s";
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取得国家图片名字
    /// </summary>
    /// <param name="iCountryType"></param>
    /// <returns></returns>
    private string GetCountryNameImageString(int iCountryType)
    {
        // Uses the same country codes 1 to 4 as the colour helper, so a card's colour and emblem
        // come from one value.
        switch (iCountryType)
        {
            case 1:
                return "wei_country_icon_s";
            case 2:
                return "shu_country_icon_s";
            case 3:
                return "wu_country_icon_s";
            case 4:
                return "qun_country_icon_s";
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取得名字
    /// </summary>
    /// <param name="iQualityType"></param>
    /// <returns></returns>
    private string GetQualityColorImageString(int iQualityType)
    {
        // Quality codes 1 to 4 map to outline sprite names.
        switch (iQualityType)
        {
            case 1:
                return "white_cardoutline_s";
            case 2:
                return "black_cardoutline_s";
            case 3:
                return "silvery_cardoutline_s";
            case 4:
                return "golden_cardoutline_s";
        }
        return string.Empty;
    }

    /// <summary>
    /// Only codes 1 to 3 map to text sprites; the default branch covers everything else.
    /// </summary>
    private string GetStateImageString(int iStateType)
    {
        switch (iStateType)
        {
            case 1:
                return "zhengTXT_s";
            case 2:
                return "guiTXT_s";
            case 3:
                return "shengTXT_s";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// 获取得到材质
    /// </summary>
    /// <param name="iWeaponType"></param>
    /// <returns></returns>
    private string GetWeaponImageString(int iWeaponType)
    {
        // Unlike the other helpers, weapon codes start at 0 and stop at 2.
        switch (iWeaponType)
        {
            case 0:
                return "bow_cardicon_s";
            case 1:
                return "spear_cardicon_s";
            case 2:
                return "horse_cardicon_s";
        }
        return string.Empty;
    }
}
