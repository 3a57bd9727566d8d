/// <summary>
/// 功能:战场上对战斗场景的控制
/// </summary>

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Builds its scene in stages from a coroutine, then ticks the soldier and equipment managers each
/// frame. Clear(true) followed by a rerun of the same coroutine rebuilds the managers, the soldier
/// root and the path arrow, but keeps the arrow pools, the UI link and the clouds.
/// </summary>
public class BattleBuzhen : MonoBehaviour {
	#region Member
	// 初始化完成标志
	private bool _isInitialized = false;

	// 箭池和特效池
	private GameObject m_kArrowPool = null;
	private GameObject m_kAniArrowPool = null;

	// 管理士兵的脚本
	private BuzhenWarriors m_kWarriors = null;

	// 管理装备的脚本
	private BuzhenEquipments m_kEquips = null;

	// 场景上面的按钮脚本，通过它来点击某些按钮
	private UIBuzhenNew m_kUIBuzhen = null;

	private PathArrow m_kPathArrowScript;

	/// <summary>
	/// 士兵父节点
	/// </summary>
	public GameObject m_kSoldrieRoot
	{
		get;
		set;
	}

	/// <summary>
	/// Set from the MN_BuzhenFinished message and read through IsBuzhenFinished.
	/// </summary>
	private bool m_bFinished = false;

	//3v3云彩特效
	private List<GameObject> kClouds = new List<GameObject>();
	#endregion

	#region Mono
	void Awake()
	{
		// Registered in Awake so the flag is tracked before the init coroutine starts. It is
		// paired with the removal in OnDestroy.
		MessageHelper.AddListener<bool>(MessageName.MN_BuzhenFinished, ChangeBuzhenState);
	}

	void Start()
	{
		//@ 加载资源
		_isInitialized = false;
		StartCoroutine(_Initialize());
	}

	/// <summary>
	/// Yields between steps so loading is spread over frames, and broadcasts progress 0.65, 0.7,
	/// 0.75, 0.9 and finally 1.0.
	/// </summary>
	IEnumerator _Initialize()
	{
		Game.Instance().SetBattleBuzhen(this);

        m_kSoldrieRoot = new GameObject("0-soldriesRoot");

		GameObject kPathArrow = ResourceMgr.LoadResources("UI/PathArrow_Prefab");
		m_kPathArrowScript = kPathArrow.GetComponent<PathArrow>();
		MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.65f);

        yield return null;

        // Static settings on the pool type, set before the pool prefab is loaded.
        BattlefieldArrowPool.ARROW_COUNT = 365;
        BattlefieldArrowPool.ARROW_RES = "JIAN";

        // Because of these null checks, a refresh rerun keeps the existing pools; Clear never
        // destroys them.
        if (m_kArrowPool == null)
        {
            m_kArrowPool = ResourceMgr.LoadResources("ArrowPoolPrefab");
        }

        if (m_kAniArrowPool == null)
        {
            m_kAniArrowPool = ResourceMgr.LoadResources("AniArrowPoolPrefab");
        }

		MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.7f);
		yield return null;

		// 部队
        m_kWarriors = new BuzhenWarriors();
		// Polls once per frame until the manager reports it is ready. There is no timeout, so a
		// manager that never finishes leaves _isInitialized false.
		while (!m_kWarriors.IsInitialized)		// IN　BUZHEN APPLY
			yield return null;

		// 装备
		MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.75f);
		m_kEquips = new BuzhenEquipments();
		while (!m_kEquips.IsInitialized)
			yield return null;
		MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.9f);

		yield return null;

		// 处理阴影的一些合批
		Game.Instance().GetShadowPool().m_eMtlType = ShadowPool.ShadowMaterial.SM_ATLAS;

		yield return null;

		// ui
		if( !Singleton< UIManager >.Instance().IsUIOpen( FULLSCREENUI.UI_Buzhen_New, true ) )
		{
			// SetBuzhenType
			GameObject kGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Buzhen_New, (int)SYSBuzhen.Instance().m_eBattleType, SYSBuzhen.Instance().m_nLevelId);
			m_kUIBuzhen = kGo.GetComponent<UIBuzhenNew>();
		}

		// Set before the cloud step, so Update starts ticking the managers from the next frame.
		_isInitialized = true;
		MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 1.0f);

		// 如果是组队战斗类型
		if(SYSBuzhen.Instance().IsTeamBattleType())
			ShowCloud();
	}

	void Update()
	{
		// Skips ticking while the managers are being created or replaced.
		if(!_isInitialized)return;

		if(m_kWarriors != null)
			m_kWarriors.UpdateFSM(Time.deltaTime);

		if(m_kEquips != null)
			m_kEquips.UpdateFSM(Time.deltaTime);
    }

	#endregion

	/// <summary>
	/// Returns null until _Initialize has loaded the pool prefab.
	/// </summary>
	public BattlefieldArrowPool GetArrowPoolScript()
	{
		if (m_kArrowPool == null)
			return null;
		return m_kArrowPool.GetComponent<BattlefieldArrowPool>();
	}

	public BattlefieldAniArrowPool GetAniArrowPoolScript()
	{
		if (m_kAniArrowPool == null)
			return null;
		return m_kAniArrowPool.GetComponent<BattlefieldAniArrowPool>();
	}

	public BuzhenWarriors GetWarriors()
	{
		return m_kWarriors;
	}

	/// <summary>
	/// Requires initialization to have reached the equipment step. m_kEquips is null before that
	/// and after Clear.
	/// </summary>
	public void AddEquipment(EquipmentManager.Equip ep)
	{
		m_kEquips.AddEquipmentInBuzhen(ep);
	}
	public void RemoveEquipment(EquipmentManager.Equip ep)
	{
		m_kEquips.RemoveEquipmentInBuzhen(ep);
	}

	public PathArrow GetPathArrow()
	{
		return m_kPathArrowScript;
	}

	/// <summary>
	/// bRefresh=false is the final teardown: equipment, the UI link and the clouds go, and the Game
	/// registration is cleared. bRefresh=true drops equipment, soldiers, the soldier root and the
	/// path arrow so _Initialize can recreate them.
	/// </summary>
	public void Clear(bool bRefresh = false)
	{
        if (m_kEquips != null)
        {
            m_kEquips.ClearEquipment();
            m_kEquips = null;
        }

		if(!bRefresh)
		{
			Game.Instance().SetBattleBuzhen(null);

            // UI清理
            if (m_kUIBuzhen != null)
            {
                m_kUIBuzhen.ClearUI();
                m_kUIBuzhen = null;
            }

			if(SYSBuzhen.Instance().IsTeamBattleType())
				DestroyCloud();
		}


		if(bRefresh)
		{
			if(m_kWarriors != null)
			{
				m_kWarriors.RelaseResource();
				m_kWarriors = null;
			}

			if(m_kSoldrieRoot != null)
			{
				GameObject.Destroy(m_kSoldrieRoot.gameObject);
				m_kSoldrieRoot = null;
			}

			if(m_kPathArrowScript != null)
			{
				GameObject.Destroy(m_kPathArrowScript.gameObject);
				m_kPathArrowScript = null;
			}
		}
	}

    void OnDestroy()
    {
        MessageHelper.RemoveListener<bool>(MessageName.MN_BuzhenFinished, ChangeBuzhenState);
		// Clears the registration even if Clear(false) was never called.
		Game.Instance().SetBattleBuzhen(null);
    }

	#region Refresh：重新刷新界面
	/// <summary>
	/// Clear(true) must run first so _Initialize builds fresh managers and a new soldier root. The
	/// screen stays black until the rebuild finishes.
	/// </summary>
	public void ResetTroopPlan()
	{
		Clear(true);

		// 屏幕切换前黑屏
		MessageHelper.Broadcast(MessageName.MN_PlayScreenEffect, true);

		_isInitialized = false;
		StartCoroutine(_ResetBuzhen());
	}

	IEnumerator _ResetBuzhen()
	{
		// Runs the init on the Game object's coroutine host and waits for it to finish before
		// lifting the black screen.
		yield return Game.Instance().StartCoroutine( _Initialize() );

		// 屏幕切换后重置黑屏
		MessageHelper.Broadcast(MessageName.MN_PlayScreenEffect, false);
		if (m_kUIBuzhen != null)
		{
			// 竞技场发往服务器的时候不进行提示
			if (SYSBuzhen.Instance().GetBuzhenBattleType() != EBattleType.EBT_TopArena || Singleton<SYSTopArenaSystem>.Instance().GetBuzhenMode() != ETopArenaBuzhenMode.EM_Defence)
			{
				// 可能不是布阵成功出来的
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Budui_Success);
			}
			m_kUIBuzhen.RefreshTroopPlan();
		}
	}
	#endregion

	public bool IsBuzhenFinished()
	{
		return m_bFinished;
	}

	private void ChangeBuzhenState(bool bFlag)
	{
		m_bFinished = bFlag;
	}

	#region 3v3云彩
	/// <summary>
	/// 显示战场云彩
	/// </summary>
	private void ShowCloud()
	{
		// Uses three team slots. The local player's slot gets no cloud, so two clouds cover the
		// other two.
		int iPos = 3;
		// Clouds are loaded once and reused on refresh, where they are only repositioned.
		if (kClouds.Count == 0)
		{
			for (int i = 0; i < iPos - 1; i++)
			{
				kClouds.Add(ResourceMgr.LoadResources("Battlefield/Bf_3v3_cloud_prefab"));
			}
		}


		int selfPlayerPos = SYSBuzhen.Instance().GetGeneralTeamMyPos();
		List<float> cloudPosX = new List<float>();

		for (int i=0;i<iPos;i++)
		{
			// Slot 0 gives 110, slot 1 gives 0 and slot 2 gives -110. For example, selfPlayerPos =
			// 1 gives cloudPosX = [110, -110].
			float posX = 110 * (1 - i);
			if (i!=selfPlayerPos)
			{
				cloudPosX.Add(posX);
			}
		}

		//目前假定除开自己的是2个玩家
		for (int i=0;i< kClouds.Count;i++)
		{
			// Needs cloudPosX to have as many entries as kClouds, which holds when selfPlayerPos
			// is 0, 1 or 2. Clouds sit at x = -45 with z taken from cloudPosX.
			kClouds[i].transform.localPosition = new Vector3(-45, 0, cloudPosX[i]);
		}

	}

	/// <summary>
	/// 删除战场云彩
	/// </summary>
	private void DestroyCloud()
	{
		for (int i=0;i< kClouds.Count;i++)
		{
			GameObject.Destroy(kClouds[i]);
		}
		// Emptying the list lets a later ShowCloud load new clouds.
		kClouds.Clear();
	}
	#endregion
}
