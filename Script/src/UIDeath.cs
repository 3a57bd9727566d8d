/*
 * Plays a battle card pop-up with the caster's name, the card art, a side-specific skill caption,
 * coloured frames and sounds. Show is the only entry point. It loads the textures, then
 * _setFrameTextures and _playAnim choose red or blue variants from LogicDllInterface.GetSide and
 * mirror positions through _trans2Side. Particles, audio and the WaitToPlay coroutine follow, and
 * the coroutine hides the two caption objects 1.25 seconds later.
 */
using UnityEngine;
using System.Collections;


public class UIDeath : MonoBehaviour {
    public UITexture m_kCard;
    public GameObject m_kNameSmall1;
    public GameObject m_kNameSmall2;
    public UILabel m_kWarriorName;
    public GameObject m_kWenziRoot;
    public GameObject m_kCardRoot;
    public UIPanel m_kPanel;

    /// <summary>
    /// Sizes both frame arrays; _setFrameTextures indexes them together, so they must keep the same
    /// length.
    /// </summary>
    private const int ms_nMaxTextures = 3;
    public UITexture[] m_kFrameTexures = new UITexture[ms_nMaxTextures];
    /// <summary>
    /// Base texture paths, each completed with a "_red" or "_blue" suffix; the second and third
    /// entries share one path.
    /// </summary>
    private string[] m_kStrTextures = new string[ms_nMaxTextures] {
        "UI/SkillCast/J_03",
        "UI/SkillCast/J_04", 
        "UI/SkillCast/J_04" 
        };
    void Start () {
	
	}
	
	void Update () {
	
	}
    public void Show(int iCSVID,string strCardTexture, int nSkillID, int nCasterGID,string strCasterName) 
    {
        m_kWarriorName.text = strCasterName;

        RenderUtility.LoadUITexture(m_kCard,strCardTexture,RenderUtility.MATERIALTYPE.MT_UNLIT_TEXTRUE,"who");

        var item = CSVCard.Instance().GetItem(iCSVID);
        // A missing CSV row leaves item null and falls to the default size. Quality 5, sub-quality
        // 3 cards are drawn wider (462.1 vs 384) and 25 units further out.
        if (item != null && item.nQuality == 5 && item.nSubQuality == 3)
        {
            m_kCard.gameObject.transform.localScale = new Vector3(462.1f, 640.0f, 1.0f);
            m_kCard.gameObject.transform.localPosition = new Vector3(-275, 0.0f, 1.0f);
        }
        else
        {
            m_kCard.gameObject.transform.localScale = new Vector3(384.0f, 640.0f, 1.0f);
            m_kCard.gameObject.transform.localPosition = new Vector3(-250, 0.0f, 1.0f);
        }

        

        //根据技能id和是哪方发起的设置技能类型
        string strSkillImgPath = getSkillDisplayTexture(nSkillID, nCasterGID);
        Texture2D texture = ResourceMgr.LoadTexture(strSkillImgPath);
        // If the caption texture fails to load, the caption objects keep their previous texture
        // and active state, and an error is logged.
        if (texture != null)
        {
             m_kNameSmall1.renderer.material.mainTexture = texture;
             m_kNameSmall2.renderer.material.mainTexture = texture;
             m_kNameSmall1.SetActive(true);
             m_kNameSmall2.SetActive(true);
        }
        else
        {
            Debug.LogError("cant find skillDisplayType texture : " + strSkillImgPath);
        }

        // Must run after the card transform is set above, because _playAnim mirrors that position.
        // For example, x = -250 stays -250 for red and becomes 250 for blue.
        _setFrameTextures(nCasterGID);

        _playAnim(item, nCasterGID);

        ResourceMgr.StartParticleEmitters(this.gameObject);

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "battlefield/skill/UISkillCardAppear", false, 1f, null);

        // Plays the death sound at once and hides the captions after the delay.
        StartCoroutine(WaitToPlay());

        Game.Instance().GetBattlefield().GetAudioLogic().PlayDeath(nCasterGID);
    }

    void _setFrameTextures(int nCasterGID) 
    {
        string suffix;

        // The side decides the suffix; anything other than red is treated as blue.
        if (LogicDllInterface.GetSide(nCasterGID)==ESide.SIDE_Red)
            suffix = "_red";
        else
            suffix = "_blue";

        for (int i = 0; i < ms_nMaxTextures; i++)
        {
            RenderUtility.LoadUITexture(m_kFrameTexures[i],m_kStrTextures[i]+suffix,RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT,"Common/Bg/Transparent");
        }
    }

    void _playAnim(CSVCard.Item item,int nCasterGID) 
    {
        ESide side = LogicDllInterface.GetSide(nCasterGID);
        Vector3 pos = m_kWenziRoot.transform.localPosition;
        if (side == ESide.SIDE_Red)
        {
            // The text root is placed at a fixed x of -46 for red and 46 for blue, not mirrored
            // from its current value.
            pos.x = -46;
        }
        else
        {
            pos.x = 46;
        }
        m_kWenziRoot.transform.localPosition = pos;

        foreach (var kTexure in m_kFrameTexures)
        {
            _trans2Side(kTexure.gameObject, side);
        }
        _trans2Side(m_kCard.gameObject, side);

        // For a blue quality 5/3 card, x goes from 275 after mirroring to 220.
        if (side == ESide.SIDE_Blue && item != null && item.nQuality == 5 && item.nSubQuality == 3)
        {
            m_kCard.gameObject.transform.localPosition = new Vector3(m_kCard.gameObject.transform.localPosition.x - 55.0f, m_kCard.gameObject.transform.localPosition.y, m_kCard.gameObject.transform.localPosition.z);
        }

        _trans2Side(m_kWarriorName.gameObject, side);
        ResourceMgr.ReplayAnimatioinForwards(gameObject,1);

    }

    /// <summary>
    /// Uses Abs so repeated calls for the same side give the same result. Each call also resets the
    /// panel clip centre to 18 for red or 500 for blue, always 903 by 1200.
    /// </summary>
    void _trans2Side(GameObject kObj, ESide side)
    {
        Vector3 pos = kObj.transform.localPosition;
        if (side == ESide.SIDE_Red)
        {
            m_kPanel.clipRange = new Vector4(18.0f, 0.0f, 903.0f, 1200.0f);
            pos.x = -Mathf.Abs(pos.x);
        }
        else
        {
            m_kPanel.clipRange = new Vector4(500.0f, 0.0f, 903.0f, 1200.0f);
            pos.x = Mathf.Abs(pos.x);
        }
        kObj.transform.localPosition = pos;
    }

    /// <summary>
    /// The path depends only on the caster's side; every red caster gets one caption and every
    /// other caster the other.
    /// </summary>
    string getSkillDisplayTexture(int nSkillID, int nCasterGID)
    {
        string strTextureName = string.Empty;
        string strBasePath = "UI/SkillText/";

        if (LogicDllInterface.GetSide(nCasterGID) == ESide.SIDE_Red)//红方
        {
            strTextureName = "CheTui_Tex";
        }
        else//蓝方
        {
            strTextureName = "JiKui_Tex";
        }

        return strBasePath + strTextureName;
    }

    IEnumerator WaitToPlay() 
    {
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "battlefield/skill/death", false, 1f, null);
        yield return new WaitForSeconds(1.25f);
        m_kNameSmall1.SetActive(false);
        m_kNameSmall2.SetActive(false);
    }
}
