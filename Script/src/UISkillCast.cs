/*
 * Drives the battle skill-cast banner. Show fills the skill name, description and side-coloured
 * background from the skill table, then chooses one of two card presentations by the caster card's
 * quality, loads the frame textures, assigns left- or right-side animation clips and starts
 * WaitToPlay, which later replays the animations backwards. Any effect that
 * ResourceMgr.LoadResources cannot find is requested from AssetLoader into a placeholder parent
 * object, and Update polls those parents each frame until a child appears, then places and
 * activates it. The quality-5, sub-quality-3 path also switches off the UI camera and schedules
 * _DestroySkillCastFx to restore the cameras and remove the cast effects after the given duration.
 * ShowSkillDesc is a separate entry point that hides the banner and starts the skill's weather.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UISkillCast : MonoBehaviour
{
    /// <summary>
    /// Number of animated objects; both clip arrays are indexed in step with m_kAnimatedObjs up to
    /// this count, so all three arrays need at least this many entries.
    /// </summary>
    public const int ms_nMaxAnimations = 8;
    public UITexture m_kCard;
    public GameObject m_kOBJCardPos;
    private GameObject m_kCardSpecial = null;
    /// <summary>
    /// Clips used when the caster is on the red side; _playAnim assigns element i to
    /// m_kAnimatedObjs[i].
    /// </summary>
    public AnimationClip[] m_kLeftsideClips = new AnimationClip[UISkillCast.ms_nMaxAnimations];
    /// <summary>
    /// Clips used for any caster that is not on the red side.
    /// </summary>
    public AnimationClip[] m_kRightsideClips = new AnimationClip[UISkillCast.ms_nMaxAnimations];
    public GameObject[] m_kAnimatedObjs = new GameObject[UISkillCast.ms_nMaxAnimations];
    public GameObject m_kNameSmall1;
    public GameObject m_kNameSmall2;
    public UILabel m_kWarriorName;
    /// <summary>
    /// Filled by _setFrameTextures with J_01 to J_04 plus a _red or _blue suffix.
    /// </summary>
    public UITexture[] m_kFrameTexures = new UITexture[4];
    public UISprite m_kSkillBG;
    public UILabel m_kSkillName;
    public UILabel m_kSkillDesc;
    public GameObject m_kWenziRoot;
    public GameObject m_kShensuanFx;
    public GameObject m_kYijiFx;
    public GameObject m_kQiceFx;
    public GameObject m_kJianghunRoot;
    public GameObject m_kSkillRoot;
    public GameObject m_kDescRoot;
    public GameObject m_kJianghunDescRoot;
    public GameObject m_kJianghunCardRoot;
    public GameObject m_kJianghunWenziRoot;
    public GameObject m_kJianghunWenzi1;
    public GameObject m_kJianghunWenzi2;
    public GameObject m_kJianghunFx;
    /// <summary>
    /// Set by _playAnim and read by WaitToPlay, which activates at most one of the three effects,
    /// checking Yiji first, then Qice, then Shensuan.
    /// </summary>
    private bool m_bShowShensuan = false;
    private bool m_bShowYiji = false;
    private bool m_bShowQice = false;
    /// <summary>
    /// Skill currently shown; _playAnim compares it with the first Yiji passive parameter.
    /// </summary>
    private int m_nSkillID = 0;
    /// <summary>
    /// Weather ID last started by ShowSkillDesc, reset to 0 when the skill has no weather row.
    /// </summary>
    private int m_nLastWeatherID = 0;
    /// <summary>
    /// Path of the loaded card effect; Show skips reloading when the card-special path equals it,
    /// and OnDisable clears it when the effect object no longer exists.
    /// </summary>
    private string m_strFXMain = string.Empty;
    private GameObject m_kFXMain = null;
    private UIRemoteCard m_kJianghunCard = null;
    private UICard m_kDisanxiCard = null;
    public GameObject m_kDisanxiCardRoot;
    /// <summary>
    /// Big card for the quality-5, sub-quality-3 path, created once and reused by later Show calls.
    /// </summary>
    private UIRemoteCard m_kBigCard = null;
    private string[] m_kJianghunType = new string[5]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
    private Camera m_kCamera = null;
    private Camera m_kCameraUp = null;
    /// <summary>
    /// Loaded by LoadSkillCastFx and destroyed by _DestroySkillCastFx.
    /// </summary>
    private GameObject m_kSkillCastFx = null;
    public UITexture m_kTexSkillType;
    private GameObject m_kFxDisanxiRebelFateEdge = null;
    /// <summary>
    /// Placeholder parents that AssetLoader fills on external loads; updateExternalPb treats a
    /// child appearing under one as completion of that load.
    /// </summary>
    public GameObject m_kExSkillFxPb;
    public GameObject m_kExEdgeFxPb;
    public GameObject m_kExBigCardFxPb;
    /// <summary>
    /// Pending flags for the three external loads; each is set when its request is issued and
    /// cleared once updateExternalPb has placed the loaded child.
    /// </summary>
    private bool m_bStartLoadExternalPrefab = false;
    private bool m_bStartLoadExSkillFxPb = false;
    private bool m_bStartLoadExEdgeFxPb = false;
    private void Start()
    {
    }
    private void OnEnable()
    {
        // Each enable adds one to the UICameraManager count and the matching OnDisable removes it
        // again.
        Singleton<UICameraManager>.Instance().AddCount();
    }
    private void Update()
    {
        this.updateExternalPb();
    }
    /// <summary>
    /// Externally loaded card effects are removed on hide, while m_kFXMain is kept; its path is
    /// forgotten only when that object is gone, so the next Show reloads it.
    /// </summary>
    private void OnDisable()
    {
        Singleton<UICameraManager>.Instance().SubCount();
        this.ClearExternalBigCardFxPrefab();
        if (m_kFXMain == null)
        {
            m_strFXMain = string.Empty;
        }
    }
    /// <summary>
    /// iCSVID selects the card table rows, nSkillID the skill and nCasterGID the side and passives;
    /// fDurationTime is used only on the quality-5, sub-quality-3 path as the delay before the cast
    /// effects are removed.
    /// </summary>
    public void Show(int iCSVID, string strCardTexture, int nSkillID, int nCasterGID, string strCasterName, float fDurationTime)
    {
        m_kDescRoot.SetActive(false);
        m_kJianghunDescRoot.SetActive(false);
        // With no skill row the labels keep their previous text, and the method returns further
        // down before any card or animation setup.
        CSVSkill.Item skillItem = CSVSkill.Instance().GetItem(nSkillID);
        if( null != skillItem )
        {
            m_kSkillName.text = skillItem.strName + " - " + strCasterName;
        }
        if( null != skillItem )
        {
            m_kSkillDesc.text = skillItem.strBrife;
        }
        // Red casters get the normal background sprite; every other side gets the opposite
        // variant.
        if( ESide.SIDE_Red == LogicDllInterface.GetSide( nCasterGID ) )
        {
            m_kSkillBG.spriteName = "skillcast";
        }
        else
        {
            m_kSkillBG.spriteName = "skillcast_opp";
        }
        m_kSkillBG.transform.localScale = new Vector3( 1400.0f, 162.0f, 1.0f );

        // Loaded once here and reused for both small name objects and, on the big-card path, for
        // m_kTexSkillType.
        string strSkillType = getSkillDisplayTexture(nSkillID, 0, nCasterGID);

        Texture2D nameTexture = ResourceMgr.LoadTexture(strSkillType);

        m_kSkillRoot.SetActive(true);
        m_kJianghunRoot.SetActive(false);
        m_kWarriorName.text = strCasterName;
        m_bShowShensuan = false;
        m_bShowYiji = false;
        m_bShowQice = false;

        // Returning here leaves the skill root visible with the updated labels but with no card,
        // frames or animation.
        CSVSkill.Item skillItem2 = CSVSkill.Instance().GetItem(nSkillID);
        if( null == skillItem2 )
        {
            return;
        }
        m_nSkillID = nSkillID;

        // Becomes true only when the card has no special effect path, so the plain card texture is
        // shown instead of an effect.
        bool bHaveCardFx = false;

        CSVCard.Item cardItem = CSVCard.Instance().GetItem(iCSVID);
        CSVCardSpecial.Item cardSpecial = CSVCardSpecial.Instance().GetItem(iCSVID);
        // Passed into the preview Card so the big card renders this card and skill's rebel fate
        // state.
        bool bRFFinish = Singleton<SYSCardSystem>.Instance().IsFinishRebelFateDisanxi(iCSVID, nSkillID);
        // Quality 5 with sub-quality 3 replaces the skill root with a big card under
        // m_kDisanxiCardRoot and may play cast effects; every other card uses the special effect
        // or the plain texture below.
        if (null != cardItem && cardItem.nQuality == 5 && cardItem.nSubQuality == 3)
        {
            CSVSkill.Item skillItem3 = CSVSkill.Instance().GetItem(nSkillID);
            m_kSkillRoot.SetActive( false );
            m_kDisanxiCardRoot.SetActive( true );
            if( null == m_kBigCard )
            {
                m_kBigCard = UICardFactory.GetUIRemoteCard();
                m_kBigCard.transform.parent = m_kDisanxiCardRoot.transform;
                m_kBigCard.gameObject.transform.localPosition = new Vector3(-150.0f, 0.0f, 0.0f);
                m_kBigCard.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                m_kBigCard.gameObject.SetActive( false );
            }
            // Layer 17 is set on every call because the card may come from an earlier Show; the
            // edge effect in LoadSkillCastFx uses the same layer.
            NGUITools.SetLayer(m_kBigCard.gameObject, 17);
            Card card = new Card( iCSVID, 1, 0 ); // 显示的可能是预览的数据
            card.SetIsFinishRebelFate( bRFFinish );
            m_kBigCard.SetReomoteCard(card, null, null, EBigCardDisplayType.DT_Big);
            m_kBigCard.gameObject.SetActive(true);
            RenderUtility.LoadUITexture( m_kTexSkillType, strSkillType, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent" );
            UICard tempCard = m_kBigCard.gameObject.GetComponent<UICard>();
            tempCard.SkillCastHide();
            CSVSkill.Item skillItem2222 = CSVSkill.Instance().GetItem(nSkillID);
            // strCastFx must split into exactly two parts on '|', border effect first and cast
            // effect second; for example "a|b" loads border a and cast effect b, while any other
            // count loads nothing and leaves the cameras untouched.
            if( null != skillItem2222.strCastFx )
            {
                string[] strSplit = skillItem2222.strCastFx.Split('|');
                if( 2 == strSplit.Length )
                {
                    LoadSkillCastFx( fDurationTime, strSplit[0], strSplit[1] );
                }
            }
        }
        else
        {
            m_kDisanxiCardRoot.SetActive(false);

            // No special row or an empty effect path selects the plain texture; a path different
            // from m_strFXMain replaces the current effect; the same path keeps the existing
            // effect without reloading.
            if (cardSpecial == null || cardSpecial.strFX == string.Empty)
            {
                bHaveCardFx = true;
            }
            else if(m_strFXMain != cardSpecial.strFX)
            {
                GameObject tempObj = ResourceMgr.LoadResources(cardSpecial.strFX);

                // The old effect is destroyed before the new one is attached so only one card
                // effect sits under m_kOBJCardPos.
                if (m_kFXMain != null)
                {
                    GameObject.Destroy(m_kFXMain);
                    m_kFXMain = null;
                }

                if (null != tempObj)
                {
                    tempObj.gameObject.transform.parent = m_kOBJCardPos.gameObject.transform;
                    // Scale 2.4 and x offset -33 match the values updateExternalPb gives the
                    // externally loaded version.
                    tempObj.gameObject.transform.localScale = new Vector3(2.4f, 2.4f, 1.0f);
                    tempObj.gameObject.transform.localPosition = new Vector3(-33f, 0, 1.0f);
                    NGUITools.SetLayer(tempObj.gameObject, gameObject.layer);
                    m_kFXMain = tempObj;
                }
                else
                {   // 外部读取
                    // The prefab arrives later under m_kExBigCardFxPb, and updateExternalPb
                    // finishes its setup once it sees the flag with a child present.
                    Singleton<AssetLoader>.Instance().LoadExternalPrefab(cardSpecial.strFX, m_kExBigCardFxPb);
                    m_bStartLoadExternalPrefab = true;
                }
                m_kCard.gameObject.SetActive(false);

                // Recorded even when the load went external, so a repeat Show with the same path
                // skips both branches.
                m_strFXMain = cardSpecial.strFX;
            }

            if (bHaveCardFx)
            {
                if (m_kFXMain != null)
                {
                    GameObject.Destroy(m_kFXMain);
                    m_kFXMain = null;
                }

                // Clearing the path makes the next card with a special effect load it again.
                m_strFXMain = string.Empty;

                RenderUtility.LoadUITexture( m_kCard, strCardTexture, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "who" );
                if (cardItem != null && cardItem.nQuality == 5 && cardItem.nSubQuality == 3)
                {
                    m_kCard.pivot = UIWidget.Pivot.Right;
                    m_kCard.gameObject.transform.localScale = new Vector3(421f, 640f, 1f);
                }
                else
                {
                    m_kCard.pivot = UIWidget.Pivot.Center;
                    m_kCard.gameObject.transform.localScale = new Vector3(384f, 640f, 1f);
                }

                m_kCard.gameObject.SetActive(true);
            }
        }

        // Both small name objects share the skill-type texture; WaitToPlay hides them again 2.25
        // seconds after it starts.
        if( null != nameTexture )
        {
            m_kNameSmall1.renderer.material.mainTexture = nameTexture;
            m_kNameSmall2.renderer.material.mainTexture = nameTexture;
            m_kNameSmall1.SetActive( true );
            m_kNameSmall2.SetActive( true );
        }
        else
        {
            UnityEngine.Debug.LogError( "cant find skillDisplayType texture : " + strSkillType );
        }

        // All three passive effects start hidden; WaitToPlay shows at most one of them based on
        // the flags _playAnim sets.
        m_kShensuanFx.SetActive( false );
        m_kYijiFx.SetActive( false );
        m_kQiceFx.SetActive( false );

        // Runs on both card paths; _playAnim has to finish before WaitToPlay starts because it
        // sets the passive flags the coroutine reads.
        _setFrameTextures(nCasterGID);
        _playAnim(nCasterGID);

        ResourceMgr.StartParticleEmitters( gameObject );
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "battlefield/skill/UISkillCardAppear");

        StartCoroutine(WaitToPlay());
    }

    private void _setFrameTextures(int nCasterGID)
    {
        // For example, index 2 on a non-red side loads UI/SkillCast/J_03_blue.
        string strPostFix = (LogicDllInterface.GetSide(nCasterGID) != ESide.SIDE_Red ? "_blue" : "_red");
        for (int i = 0; i < 4; ++i)
        {
            RenderUtility.LoadUITexture(m_kFrameTexures[i],
                "UI/SkillCast/J_0" + (i + 1) + strPostFix,
                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT,
                "Common/Bg/Transparent");
        }
    }

    /// <summary>
    /// Decides which passive effect flags apply, mirrors the layout for the caster's side and
    /// replays every animation forwards.
    /// </summary>
    private void _playAnim(int nCasterGID)
    {
        ESide side = LogicDllInterface.GetSide(nCasterGID);
        // The caster's side and CSV ID drive both passive lookups below.
        Warrior caster = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(nCasterGID);

        // 神算
        CSVPassiveSkill.Item temPassiveItem = Singleton<SYSBattleSystem>.Instance().GetCardPassiveItemByCSVID(caster.GetSide(), caster.GetCSVID(), EPassiveSkill.ES_ShenSuan);
        // Any Shensuan passive on the caster card is enough; no parameter check is made.
        if (temPassiveItem != null)
        {
            m_bShowShensuan = true;
        }

        // 遗计,企策
        temPassiveItem = Singleton<SYSBattleSystem>.Instance().GetCardPassiveItemByCSVID(caster.GetSide(), caster.GetCSVID(), EPassiveSkill.ES_Yiji);
        if (temPassiveItem != null)
        {
            // The first parameter divided by 1000 with integer division must equal the shown
            // skill; for example 12003 / 1000 gives 12, matching skill 12. A non-numeric first
            // part makes Convert.ToInt32 throw.
            string[] kParams = temPassiveItem.strParams.Split('|');
            if (Convert.ToInt32(kParams[0]) / 1000 == m_nSkillID)
            {
                CSVSkillCondition.Item cItem = CSVSkillCondition.Instance().GetItem(temPassiveItem.nCondition);
                if (cItem != null)
                {
                    // Any found condition of another type selects Qice instead, and a missing
                    // condition row sets neither flag.
                    if (cItem.nType == 9)   // 遗计条件
                    {
                        m_bShowYiji = true;
                    }
                    else
                    {
                        m_bShowQice = true;
                    }
                }
            }
        }

        AnimationClip[] kUsedClips;
        // Red uses the left-side clips; every other side uses the right-side clips.
        if (side == ESide.SIDE_Red)
        {
            kUsedClips = m_kLeftsideClips;
        }
        else
        {
            kUsedClips = m_kRightsideClips;
        }

        // Clips are replaced before the replay at the end of this method, so the forward replay
        // uses the side chosen here.
        for (int i = 0; i < UISkillCast.ms_nMaxAnimations; ++i)
        {
            m_kAnimatedObjs[i].animation.clip = kUsedClips[i];
        }

        // Text sits at +217.6 for red and -217.6 otherwise, while the three passive effects below
        // go to -250 or +250, putting text and effects on opposite halves.
        Vector3 v = m_kWenziRoot.transform.localPosition;
        if (side == ESide.SIDE_Red)
        {
            v.x = 217.6f;
        }
        else
        {
            v.x = -217.6f;
        }
        m_kWenziRoot.transform.localPosition = v;

        v = m_kShensuanFx.transform.localPosition;
        if (side == ESide.SIDE_Red)
        {
            v.x = -250f;
        }
        else
        {
            v.x = 250f;
        }
        m_kShensuanFx.transform.localPosition = v;

        v = m_kYijiFx.transform.localPosition;
        if (side == ESide.SIDE_Red)
        {
            v.x = -250f;
        }
        else
        {
            v.x = 250f;
        }
        m_kYijiFx.transform.localPosition = v;

        v = m_kQiceFx.transform.localPosition;
        if (side == ESide.SIDE_Red)
        {
            v.x = -250f;
        }
        else
        {
            v.x = 250f;
        }
        m_kQiceFx.transform.localPosition = v;

        // 播放动画
        ResourceMgr.ReplayAnimatioinForwards(gameObject, 1.0f);
    }

    /// <summary>
    /// Maps the skill's display type to a texture under UI/SkillText/; for example SDT_HUOJI gives
    /// UI/SkillText/HuoJi_Tex. A display type missing from the switch returns only the folder
    /// prefix, and a missing skill returns an empty string after logging.
    /// </summary>
    private string getSkillDisplayTexture(int nSkillID, int nSkillIndex, int nCasterGID)
    {
        string strSkill = string.Empty;
        SYSBattleSystem.SkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillID, nSkillIndex);
        if (null == skillItem)
        {
            UnityEngine.Debug.LogError("SkillCast cant find:" + nSkillID + " " + nSkillIndex);
            return string.Empty;
        }

        string tempstr = "UI/SkillText/";

        switch ( skillItem.nDisplayType )
        {
            case (int)SKILL_DISPLAY_TYPE.SDT_QIANGHUA:
                strSkill = "QiangHua_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_RUOHUA:
                strSkill = "RuoHua_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_ZHILIAO:
                strSkill = "ZhiLiao_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_HUOJI:
                strSkill = "HuoJi_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_LUOLEI:
                strSkill = "LuoLei_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_HAOLING:
                strSkill = "HaoLing_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_WUSHUANG:
                strSkill = "WuShuang_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_DUZHEN:
                strSkill = "DuZhen_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_JUYAN:
                strSkill = "JuYan_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_FENGZHEN:
                strSkill = "FengZhen_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_XUANBING:
                strSkill = "XuanBing_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_BINGJIANG:
                strSkill = "BingJiang_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_YUANJUNJI:
                strSkill = "YuanJunJi_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_TIANBIAN:
                strSkill = "TianBian_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_QIBING:
                strSkill = "QiBing_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_JIANGHUN:
                strSkill = "JiangHun_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_HUDUN:
                strSkill = "HuDun_Tex";
                break;

            case (int)SKILL_DISPLAY_TYPE.SDT_YISHANG:
                strSkill = "YiShang_Tex";
                break;
        }
        return tempstr + strSkill;
    }
    /// <summary>
    /// Hides both banners and shows the description root according to bShow without setting its
    /// text; weather starts whenever the skill has a weather row, whatever bShow is.
    /// </summary>
    public void ShowSkillDesc(bool bShow, int skill_id)
    {
        m_kSkillRoot.SetActive(false);
        m_kJianghunRoot.SetActive(false);
        m_kDescRoot.SetActive(bShow);

        CSVSkill.Item itemSkill = CSVSkill.Instance().GetItem(skill_id);
        if (null == itemSkill)
        {
            return;
        }

        // The main weather ID wins; the sub weather ID is used only when the main one is 0.
        int skillWeatherID = 0;
        if (itemSkill.nWeatherID != 0)
        {
            skillWeatherID = itemSkill.nWeatherID;
        }
        else
        {
            skillWeatherID = itemSkill.nSubWeatherID;
        }
        CSVBattleWeather.Item weatherItem = CSVBattleWeather.Instance().GetItem(skillWeatherID);
        if (null == weatherItem)
        {
            if (0 != m_nLastWeatherID)
            {
                m_nLastWeatherID = 0;
            }
        }
        else
        {
            string strWeatherAudio = string.Empty;
            // Takes the audio of the first weather-audio row with matching type and level; with no
            // match an empty audio name is passed to Play.
            foreach (KeyValuePair<int, CSVWeatherAudio.Item> pair in CSVWeatherAudio.Instance().m_kItems)
            {
                CSVWeatherAudio.Item tmpItem = pair.Value;
                if (null != tmpItem)
                {
                    if (tmpItem.nType == weatherItem.nType
                        && tmpItem.nLevel == weatherItem.nLevel)
                    {
                        strWeatherAudio = tmpItem.strAudio;
                        break;
                    }
                }
            }

            // The table's numeric type is cast directly to WeatherManager.WeatherType.
            Game.Instance().GetBattlefield().WeatherMgr.Play((WeatherManager.WeatherType)weatherItem.nType, strWeatherAudio);

            m_nLastWeatherID = skillWeatherID;
        }
    }
    /// <summary>
    /// Timeline: one passive effect appears at once, the type sound plays after 1 second, the small
    /// names hide at 2.25 seconds and then all animations replay backwards with argument 1.5.
    /// </summary>
    IEnumerator WaitToPlay()
    {
        if (m_bShowYiji)
        {
            m_kYijiFx.SetActive(true);
        }
        else if (m_bShowQice)
        {
            m_kQiceFx.SetActive(true);
        }
        else if (m_bShowShensuan)
        {
            m_kShensuanFx.SetActive(true);
        }

        yield return new WaitForSeconds(1.0f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "battlefield/skill/UISkillTypeAppear");

        yield return new WaitForSeconds(1.25f);

        m_kNameSmall1.SetActive(false);
        m_kNameSmall2.SetActive(false);

        ResourceMgr.ReplayAnimatioinBackwards(gameObject, 1.5f, false);
    }

    /// <summary>
    /// Same timeline pattern for the Jianghun card root: effect on at 0.25 seconds, sound, names
    /// hidden 1.25 seconds later, then a backwards replay of m_kJianghunCardRoot.
    /// </summary>
    IEnumerator WaitToJianghun()
    {
        yield return new WaitForSeconds(0.25f);

        m_kJianghunFx.SetActive(true);

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "battlefield/skill/UISkillTypeAppear");

        yield return new WaitForSeconds(1.25f);

        m_kNameSmall1.SetActive(false);
        m_kNameSmall2.SetActive(false);

        ResourceMgr.ReplayAnimatioinBackwards(m_kJianghunCardRoot, 1.5f, false);
    }

    // 加载释放技特效
    void LoadSkillCastFx( float fDurationTime,
                          string strSkillCastBorderFxPath,
                          string strSkillCastFxPath)
    {
        // Both cameras are cached so _DestroySkillCastFx can re-enable them; only the main UI
        // camera is switched off here.
        m_kCamera = Game.Instance().UiCamera.GetComponent<Camera>();
        m_kCameraUp = GameObject.Find("UI_CAMERA_UP_Prefab").GetComponent<Camera>();

        m_kCamera.enabled = false;

        // Each effect tries the local resource first and otherwise requests an external load into
        // its placeholder, which updateExternalPb finishes.
        m_kSkillCastFx = ResourceMgr.LoadResources( strSkillCastFxPath );
        if( null == m_kSkillCastFx )
        {   // 外部读取
            Singleton<AssetLoader>.Instance().LoadExternalPrefab(strSkillCastFxPath, m_kExSkillFxPb);
            m_bStartLoadExSkillFxPb = true;
        }

        m_kFxDisanxiRebelFateEdge = ResourceMgr.LoadResources( strSkillCastBorderFxPath );
        if( null != m_kFxDisanxiRebelFateEdge )
        {
            m_kFxDisanxiRebelFateEdge.transform.parent = m_kDisanxiCardRoot.transform;
            NGUITools.SetLayer(m_kFxDisanxiRebelFateEdge, 17);
            // Same position and scale that updateExternalPb gives the externally loaded edge
            // effect.
            m_kFxDisanxiRebelFateEdge.transform.localPosition = new Vector3( -151.8f, 0, 0 );
            m_kFxDisanxiRebelFateEdge.transform.localScale = new Vector3( 352.9f, 494.9f, 1.0f );
        }
        else
        {   // 外部读取
            Singleton<AssetLoader>.Instance().LoadExternalPrefab(strSkillCastBorderFxPath, m_kExEdgeFxPb);
            m_bStartLoadExEdgeFxPb = true;
        }

        // Started on the Game object rather than this component, so the cleanup still runs if this
        // banner is disabled before the duration ends.
        Game.Instance().StartCoroutine( _DestroySkillCastFx( fDurationTime ) );
    }

    /// <summary>
    /// After waitTime, re-enables both cameras, destroys the local and external cast and edge
    /// effects and hides the big card root, then keeps the upper camera on for 1.5 more seconds
    /// through _DestroySkillCastFx2.
    /// </summary>
    IEnumerator _DestroySkillCastFx( float waitTime )
    {
        yield return new WaitForSeconds( waitTime );
        m_kCamera.enabled = true;
        m_kCameraUp.enabled = true;

        if( null != m_kSkillCastFx )
        {
            m_kSkillCastFx.SetActive( false );
            GameObject.Destroy( m_kSkillCastFx );
        }

        if( null != m_kFxDisanxiRebelFateEdge )
        {
            m_kFxDisanxiRebelFateEdge.SetActive( false );
            GameObject.Destroy( m_kFxDisanxiRebelFateEdge );
        }

        this.ClearExternalFxPrefab();

        m_kDisanxiCardRoot.SetActive( false );

        Game.Instance().StartCoroutine( _DestroySkillCastFx2());
    }

    /// <summary>
    /// Turns the upper camera off again, ending the 1.5-second window opened by
    /// _DestroySkillCastFx.
    /// </summary>
    IEnumerator _DestroySkillCastFx2()
    {
        yield return new WaitForSeconds( 1.5f );
        m_kCameraUp.enabled = false;
    }
    /// <summary>
    /// A load counts as finished once its placeholder has a child; each flag is cleared after
    /// setup, so placement runs once per request.
    /// </summary>
    private void updateExternalPb()
    {
        if (m_bStartLoadExternalPrefab && m_kExBigCardFxPb.transform.childCount > 0)
        {   // 加载过来的
            SYSInfoSystem.Instance().ShowDebugInfo("FX load finish");
            m_kExBigCardFxPb.SetActive(true);
            NGUITools.SetLayer(m_kExBigCardFxPb, gameObject.layer);
            m_kExBigCardFxPb.gameObject.transform.localScale = new Vector3(2.4f, 2.4f, 1.0f);
            m_kExBigCardFxPb.gameObject.transform.localPosition = new Vector3(-33f, 0, 1.0f);
            m_bStartLoadExternalPrefab = false;
        }

        if (m_bStartLoadExSkillFxPb && m_kExSkillFxPb.transform.childCount > 0)
        {   // 加载过来的
            SYSInfoSystem.Instance().ShowDebugInfo("FX SkillCastFx load finish");
            m_kExSkillFxPb.SetActive(true);
            NGUITools.SetLayer(m_kExSkillFxPb, 24); // 24为OBJ_FX层
            // Placed 1600 units forward at scale 320 on all axes.
            m_kExSkillFxPb.transform.localPosition = new Vector3(0, 0, 1600f);
            m_kExSkillFxPb.transform.localScale = new Vector3(320f, 320f, 320f);
            m_bStartLoadExSkillFxPb = false;
        }

        if (m_bStartLoadExEdgeFxPb && m_kExEdgeFxPb.transform.childCount > 0)
        {   // 加载过来的
            SYSInfoSystem.Instance().ShowDebugInfo("FX RFEdge load finish");
            m_kExEdgeFxPb.SetActive(true);
            NGUITools.SetLayer(m_kExEdgeFxPb, 17);
            m_kExEdgeFxPb.transform.localPosition = new Vector3(-151.8f, 0f, 0f);
            m_kExEdgeFxPb.transform.localScale = new Vector3(352.9f, 494.9f, 1.0f);
            m_bStartLoadExEdgeFxPb = false;
        }
    }

    /// <summary>
    /// Collects the children of both cast placeholders first and destroys them afterwards; the
    /// placeholders themselves remain for later external loads.
    /// </summary>
    private void ClearExternalFxPrefab()
    {
        List<GameObject> tmpList = new List<GameObject>();
        for (int i = 0; i < m_kExSkillFxPb.transform.childCount; i++)
        {
            tmpList.Add(m_kExSkillFxPb.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < m_kExEdgeFxPb.transform.childCount; i++)
        {
            tmpList.Add(m_kExEdgeFxPb.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < tmpList.Count; i++)
        {
            Destroy(tmpList[i]);
        }
    }

    /// <summary>
    /// Same removal for the big-card effect placeholder, called from OnDisable.
    /// </summary>
    private void ClearExternalBigCardFxPrefab()
    {
        List<GameObject> tmpList = new List<GameObject>();
        for (int i = 0; i < m_kExBigCardFxPb.transform.childCount; i++)
        {
            tmpList.Add(m_kExBigCardFxPb.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < tmpList.Count; i++)
        {
            Destroy(tmpList[i]);
        }
    }
};
