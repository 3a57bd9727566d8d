/*
 * Drives one floating health bar that follows a battlefield warrior. SetGlobalIndex binds the
 * warrior. Start builds the damage-number helper and the static parts: background, name layout,
 * troop or avatar icon, and the HP split. Each Update refreshes name, HP, force text and screen
 * position, then lets the helper show new numbers. m_bInit makes the public show, hide,
 * target-flag and effect calls do nothing until Start has run. Effects from PlaySpecialFx live
 * outside the bar's hierarchy, so this component moves them every frame and destroys them itself.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using sanguoprotocol;

public partial class UIHPBarItem : MonoBehaviour
{
	/// <summary>
	/// Indexed by the effect type's integer value and handed to DamageNumLogic in _init.
	/// </summary>
	public AnimationClip[] m_kAnimClips = new AnimationClip[ (int)ESkillUIEffectType.SUI_Count ];
    public AnimationClip m_kAnimClipCure;
    public AnimationClip m_kAnimClipStrengthen;
    public AnimationClip m_kAnimClipWeaken;

    public UILabel m_kName;
    public UILabel m_kLabelWuli;

    public UISprite m_kBackGround;
	public UISprite m_kSkillTargetFlag;
	
	public UIHPCellsMgr m_kHPCellsMgr;
    public GameObject m_kLabelDmgNumParent;

    public UITexture m_kTexMiliType;
	public GameObject m_kTextureSheShen;
    UIPlayerAvatarIcon m_kHeadIcon;

    public Vector3 m_kFxPos;
    public Vector3 m_kFxScale;
    Vector3 m_kFxLocalPos;

    private const int ms_nBloodSpriteUnits = 10;

	/// <summary>
	/// Update sets this true every frame while a warrior is bound. LogicHide and LogicShow do
	/// nothing while it is false.
	/// </summary>
	private bool m_bInUse = true;
    /// <summary>
    /// False after LogicHide. While false, _updatePosition leaves the bar where it is until
    /// LogicShow.
    /// </summary>
    private bool m_bLogicShow = true;
    private Renderer[] m_kRenderers;
    string m_strName = string.Empty;

    DamageNumLogic m_kDamageLogic;
    Warrior m_kWarrior;
    /// <summary>
    /// Initial HP with the XiongShi percentage removed. HP above this value is drawn as XiongShi
    /// points.
    /// </summary>
    float m_fOriginalHP;

    /// <summary>
    /// Effect objects keyed by resource path. Each one is created once and then reused.
    /// </summary>
    Dictionary<string, GameObject> m_kFxs = new Dictionary<string, GameObject>();
    GameObject m_kTrapFx;

    bool m_bInit = false;

	// Use this for initialization
	void Start()
	{
		// m_kWarrior must already be set through SetGlobalIndex, because _init reads its side and
		// data.
		m_kTextureSheShen.SetActive(false);
		m_kSkillTargetFlag.gameObject.SetActive( false );
		m_kRenderers = gameObject.GetComponentsInChildren<Renderer>();
        _init();
        _updatePosition( m_kWarrior );
	}

	// Update is called once per frame
	void Update()
	{
        // With no bound warrior the bar deactivates itself, which also stops these per-frame
        // calls.
        if( m_kWarrior == null )
        {
            gameObject.SetActive( false );
            return;
        }

		m_bInUse = true;
		
		_updateName( m_kWarrior );
		_updateHP( m_kWarrior );
		_updateForce( m_kWarrior );
        
        _updatePosition( m_kWarrior );

        m_kDamageLogic.Update();
        // Every active effect is placed with the same offset: the one recorded when the most
        // recently created effect was spawned.
        foreach( var f in m_kFxs )
        {
            if( f.Value.activeSelf )
            {
                f.Value.transform.position = transform.position + m_kFxLocalPos;
            }
        }
	}

    void OnDestroy()
    {
        // The effects were detached in PlaySpecialFx, so destroying the bar does not remove them
        // as children.
        foreach (var v in m_kFxs.Values)
        {
            Destroy(v);
        }
        m_kFxs.Clear();
    }

	void _init()
	{
		// The helper clones its template label when constructed. The inspector clips are copied in
		// afterwards, before the helper's first Update needs them.
		m_kDamageLogic = new DamageNumLogic( m_kLabelDmgNumParent, m_kWarrior );
		m_kDamageLogic.m_kAnimClips = m_kAnimClips;
        m_kDamageLogic.m_kAnimClipCure = m_kAnimClipCure;
        m_kDamageLogic.m_kAnimClipStrengthen = m_kAnimClipStrengthen;
        m_kDamageLogic.m_kAnimClipWeaken = m_kAnimClipWeaken;
        m_bInit = true;

        _initName();

        // In team battles, a non-creature warrior on the E_Member side shows its controller's
        // avatar instead of the troop icon.
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType() && m_kWarrior.GetSide() == GeneralTeam.E_Member && !m_kWarrior.IsCreature())
        {
            m_kTexMiliType.gameObject.SetActive(false);
            _setPlayerAvatar();
        }
        else
        {
            _setMiliType();
        }
        
        _handelXiongShiPoint();
    }

    void _initName()
    {
        if (m_kWarrior.GetSide() == GeneralTeam.E_Member)
        {
            m_kBackGround.spriteName = "bg_red";
        }
        else
        {
            m_kBackGround.spriteName = "bg_blue";
        }

        // Thailand, English and Vietnam move the name and set lineWidth 0. Every other language
        // uses another offset and lineWidth 20.
        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            case RegionLanguage.Thailand:
            case RegionLanguage.English:
            case RegionLanguage.Vietnam:
                m_kName.gameObject.transform.localPosition =new Vector3(-5f, 88f, -9f);
                m_kName.lineWidth = 0;
                break;
            default:
                m_kName.gameObject.transform.localPosition = new Vector3(-24f, 78f, -9f);
                m_kName.lineWidth = 20;
                break;
        }
    }

    void _setMiliType()
    {
        Warrior w = m_kWarrior;
        if (w != null)
        {
            // Each of the three listed model types has its own icon texture, and every other type
            // falls back to icon_jiguan_Tex.
            switch (CSVUtility.GetModelType(w.GetData().m_eMiliType))
            {
                case EMiliType.MT_GongBing:
                    RenderUtility.LoadUITexture(m_kTexMiliType, "Battlefield/icon_gong_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    break;
                case EMiliType.MT_QiangBing:
                    RenderUtility.LoadUITexture(m_kTexMiliType, "Battlefield/icon_qiang_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    break;
                case EMiliType.MT_QiBing:
                    RenderUtility.LoadUITexture(m_kTexMiliType, "Battlefield/icon_qi_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    break;
                default:
                    RenderUtility.LoadUITexture(m_kTexMiliType, "Battlefield/icon_jiguan_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    break;
            }
        }
    }

    void _setPlayerAvatar()
    {
        Warrior w = m_kWarrior;
        OneTeam team = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeam();
        SelfAvatar avatar = null;
        if (w != null && team != null && team.kMembers != null)
        {
            // If several members match the controller position, the last match wins.
            for (int i = 0; i < team.kMembers.Count; i++)
            {
                if (team.kMembers[i].iPos == w.GetData().m_nController && team.kMembers[i].kPlayerBase != null)
                {

                    avatar = team.kMembers[i].kPlayerBase.avatarInfo;
                }
            }
        }

        if (avatar != null)
        {
            // The icon is requested once and afterwards only receives new avatar data.
            if (m_kHeadIcon == null)
            {
                m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(gameObject);
                m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-24.5f, 102, 0);
                m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.34f, 0.34f, 1);
                m_kHeadIcon.gameObject.SetActive(true);
            }

            m_kHeadIcon.SetData(avatar);
        }
    }

    void _handelXiongShiPoint()
    {
        Warrior w = m_kWarrior;
        float fXiongShiPercent = 0;

        // 士兵类型的卡牌才有兵种效果的显示
        if ((int)CSVUtility.GetModelType(w.GetData().m_eMiliType) <= (int)EMiliType.MT_QiBing)
        {
            CSVPassiveSkill.Item xiongshi = Singleton<SYSBattleSystem>.Instance().GetCardPassiveItemByCSVID(w.GetSide(), w.GetCSVID(), EPassiveSkill.ES_XiongShi);
            if (xiongshi != null)
            {
                fXiongShiPercent = xiongshi.fTroopBuffs;
            }
        }

        // Removes the bonus from the initial HP. With GetHPInit 1200 and fTroopBuffs 0.2, the
        // original HP is 1200 / 1.2 = 1000 and the XiongShi bonus is 200.
        m_fOriginalHP = m_kWarrior.GetHPInit() / (1.0f + fXiongShiPercent);
        float fXiongShiBonus = m_kWarrior.GetHPInit() - m_fOriginalHP;
        
        m_kHPCellsMgr.SetTotalHP(m_fOriginalHP);
        m_kHPCellsMgr.SetHP(m_fOriginalHP);
        m_kHPCellsMgr.SetXiongShiPoint(fXiongShiBonus);

    }

	/// <summary>
	/// HP above the original value is drawn as XiongShi points on top of a full bar. With an
	/// original 1000, HP 1100 gives 100 points and a full 1000, while HP 900 gives 0 points and
	/// 900.
	/// </summary>
	void _updateHP( Warrior kW )
	{
		float hp = kW.GetHP();

        if (hp > m_fOriginalHP)
        {
            m_kHPCellsMgr.SetXiongShiPoint(hp - m_fOriginalHP);
            m_kHPCellsMgr.SetHP(m_fOriginalHP);
        }
        else
        {
            m_kHPCellsMgr.SetXiongShiPoint(0);
            m_kHPCellsMgr.SetHP(hp);
        }
        
        m_kHPCellsMgr.SetShieldPoint(kW.GetShieldPoint());

		m_kHPCellsMgr.RefreshCells();
	}

	void _updateName( Warrior kW )
	{
        // The name is fetched once and cached, but an empty name is fetched again every frame.
        if (string.IsNullOrEmpty(m_strName))
		    m_strName = kW.GetName();

        m_kName.text = m_strName;
	}

	void _updateForce( Warrior kW )
	{
        int value = 0;
        string strPrefix = string.Empty;

        // Any other attribute type leaves value at 0. That, like a force or intel that rounds to
        // 0, clears the label.
        switch (Singleton<SYSBattleSystem>.Instance().GetBattleAttrType())
        {
            case EBattleAttrType.EBAT_Wu:
                value = Mathf.RoundToInt(kW.GetForce());
                strPrefix = ConstString.UI_BattleAttr01;
                break;
            case EBattleAttrType.EBAT_Zhi:
                value = Mathf.RoundToInt(kW.GetIntel());
                strPrefix = ConstString.UI_BattleAttr02;
                break;
        }

        if (value == 0)
        {
            m_kLabelWuli.text = string.Empty;
        }
        else
        {
            m_kLabelWuli.text = string.Format(ConstString.UI_BattleAttr03, strPrefix, value);
        }
	}

	public void SetInUse( bool bInUse )
	{
		m_bInUse = bInUse;
		gameObject.SetActive( bInUse );
	}

    /// <summary>
    /// If this leaves m_kWarrior null, the next Update deactivates the bar.
    /// </summary>
    public void SetGlobalIndex( int nGlobalIndex )
	{
		m_kWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID( nGlobalIndex );
	}
	
	public void LogicHide()
	{
	    if( !m_bInit ) return;

        if (m_bInUse)
		{
		    gameObject.SetActive(false);
            m_bLogicShow = false;
		}
	}
	
	public void LogicShow()
	{
        if (!m_bInit) return;

		if (m_bInUse)
		{
            gameObject.SetActive(true);
            // Restarts every pooled label animation when the bar reappears.
            m_kDamageLogic.Resume();
            m_bLogicShow = true;
		}
	}

    private void _updatePosition( Warrior kW )
    {
        Vector3 vInitPose = kW.GetPos();

        if (null == Camera.main)
        {
            return;
        }

        if (!m_bInUse)
        {
            return;
        }

        if (!m_bLogicShow)
        {
            return;
        }

		// Anchors the bar 4.5 world units above the warrior's position before projecting.
		vInitPose.y += 4.5f;
        Vector3 EnemyToScreenPose = Camera.main.WorldToScreenPoint(vInitPose);
        
        // Moves the screen point's origin from the bottom-left corner to the screen centre.
        // Integer division drops the half pixel on odd sizes.
        EnemyToScreenPose.y -= Screen.height / 2;
        EnemyToScreenPose.x -= Screen.width / 2;

        // z is the distance in front of the camera, so only warriors between 0 and 150 units away
        // are drawn.
        if (EnemyToScreenPose.z > 0 && EnemyToScreenPose.z < 150.0f)
        {
            _show(true);

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            // x and y come from the centred screen point, z is kept from the current world
            // position, and the result is written as the local position.
            Vector3 v = gameObject.transform.position;
            v.x = EnemyToScreenPose.x;
            v.y = EnemyToScreenPose.y;
            gameObject.transform.localPosition = v;
            bHide = false;
        }
        else
        {
            _show(false);

            // bHide makes the off-screen move happen once per hide instead of every frame.
            if (!bHide)
            {
                bHide = true;
                gameObject.transform.localPosition = new Vector3(0,-Screen.height,0);
            }
        }
    }

	public enum COLOR
	{
		RED,
		GREEN,
		BLUE,
	}

	public void ShowSkillTargetFlag( bool bShow, COLOR eClr )
	{
        if (!m_bInit) return;

		m_kSkillTargetFlag.gameObject.SetActive( bShow );
		if( bShow )
		{
			// Any color other than RED, BLUE included, uses the green sprite.
			if( eClr == COLOR.RED )	m_kSkillTargetFlag.spriteName = "red";
			else m_kSkillTargetFlag.spriteName = "green";
		}
	}

    bool bHide = false;
	/// <summary>
	/// Only toggles the cached renderers; the GameObject itself stays active.
	/// </summary>
	private void _show( bool bShow)
	{ 
		for( int i = 0; i < m_kRenderers.Length; ++i )
		{ 
			m_kRenderers[ i ].enabled = bShow; 
		}
	}

    public void PlaySpecialFx(string fx)
    {
        if (!m_bInit) return;

        GameObject fxGo = null;
        // The first request for a path loads the effect and places it as a child at m_kFxPos. It
        // then records the effect's world offset from the bar and detaches it. From then on Update
        // keeps it at that offset.
        if (!m_kFxs.TryGetValue(fx, out fxGo))
        {
            GameObject kFx = null;
            kFx = ResourceMgr.LoadResources(fx);
            UIManager.AddChild(gameObject, kFx);
            kFx.transform.localPosition = m_kFxPos;
            m_kFxLocalPos = kFx.transform.position - transform.position;
            kFx.transform.localScale = m_kFxScale;
            kFx.transform.parent = null;
            fxGo = kFx;
            m_kFxs.Add(fx, kFx);
        }

        fxGo.SetActive(true);
        // 更新renderer，使得渲染排序正确
        m_kRenderers = gameObject.GetComponentsInChildren<Renderer>();
    }
}
