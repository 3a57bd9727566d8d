/*
 * Sets up a battle scene, runs it each frame and tears it down around the result screen; it also
 * handles the formation screen's equipment models, placement grids and warrior list. Battlefield
 * registers itself with Game, then a coroutine builds its subsystems over several frames and
 * broadcasts load progress from 0.75 to 1.0. Update does nothing until that coroutine sets
 * _isInitialized. Teardown has two phases: ShowBattleResultUI frees the combat resources, and
 * CloseBattleResultUI later frees the soldiers, audio, warriors and weather. BuzhenEquipments
 * loads the red side's formation equipment, BuzhenGridTest sends grid queries to one of three Grid
 * instances by EGridType, and BuzhenWarriorList creates one WarriorInBuzhen per group definition.
 */
using UnityEngine;
using System.Collections.Generic;

public class Battlefield : MonoBehaviour
{
    /// <summary>
    /// Stays BR_None until SetBattleResult stores an outcome; this class only stores and returns
    /// it.
    /// </summary>
    EBattleResult m_eBattleResult = EBattleResult.BR_None;

    //********************************************************************************//

    // Object Data Memeber
    private BattleWarriors m_kWarriors;
    private BattleStateManager m_kStateMgr;

    private SkillFXPool m_kSkillFxPool;
    private FXPool m_kFxPool;

    private EquipmentManager m_kEquipment;
    private SkillBuffFxManager m_kBuffFxManager;

    private BattleWeatherManager m_kBattleWeatherManager;
    private PassiveSkillFxPool m_kPassiveSkillFxManager;

    private BattleEffectController _battleEffectCtlr;

    private UIHPBarMgr m_kUIPHBarMgr;

    private UIEquipmentTriggerInfo m_kEquipTriggerInfo;
    private UIEquipmentTriggerInfo m_kSkillTriggerInfo;

    /// <summary>
    /// Created on first use and reused until CloseBattleResultUI destroys it and clears the
    /// reference.
    /// </summary>
    private GameObject m_kUIObejctResult;
    private GameObject m_kUIObjectLottery;
    private GameObject m_kUIWarriorSelect;
    private GameObject m_kEffectBattleStart;

    private GameObject m_kArrowPool;
    private GameObject m_kAniArrowPool;

    /// <summary>
    /// Public so a root can be assigned in the editor; _Initialize creates an empty "AudioRoot"
    /// only when none was assigned.
    /// </summary>
    public GameObject m_kAudioRoot;


    private PathArrow m_kPathArrowScript;

    private BattlefieldAudioLogic m_kAudioLogic;

    // props getter and setter
    public WeatherManager WeatherMgr { get; private set; }
    public UIBattlefield m_kUIBattlefield { get; set; }
    public SkillTargetsUpdater m_kSkillTargetsUpdater { get; set; }
    public GameObject m_kSoldrieRoot { get; set; }
    public bool m_bFightingIsPausing { get; set; }

    //******************************************************************************//

    private bool _isInitialized;


    /// <summary>
    /// _isInitialized is cleared before the coroutine starts, so Update skips every frame until
    /// setup has finished.
    /// </summary>
    void Start()
    {
        _isInitialized = false;
        StartCoroutine(_Initialize());
    }

    /// <summary>
    /// Each yield spreads loading over several frames, and the percentages broadcast between steps
    /// report progress to any listener.
    /// </summary>
    private System.Collections.IEnumerator _Initialize()
    {
        m_bFightingIsPausing = false;

        // Registered first, so code run during the later steps can already reach this battlefield
        // through Game; OnDestroy removes the registration.
        Game.Instance().SetBattlefield(this);

        // Turned on here and turned off only at the very end of the coroutine, so it stays on for
        // the whole load.
        MessageHelper.Broadcast(MessageName.MN_PlayScreenEffect, true);


        yield return new WaitForSeconds(0.1f);
        // An existing root with this exact name is reused; a new one is created only when the
        // lookup finds none.
        m_kSoldrieRoot = GameObject.Find("0-soldriesRoot");
        if (null == m_kSoldrieRoot)
        {
            m_kSoldrieRoot = new GameObject("0-soldriesRoot");
        }
        if (null == m_kAudioRoot)
        {
            m_kAudioRoot = new GameObject("AudioRoot");
        }
        // "(Clone)" is the suffix Unity gives an instantiated copy, so a path arrow left by an
        // earlier load is reused before a new one is loaded.
        GameObject kPathArrow = GameObject.Find("PathArrow_Prefab(Clone)");
        if (kPathArrow == null)
        {
            kPathArrow = ResourceMgr.LoadResources("UI/PathArrow_Prefab");
        }
        m_kPathArrowScript = kPathArrow.GetComponent<PathArrow>();
        MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.75f);
        yield return null;

        // These are static fields, so they apply to every BattlefieldArrowPool and not only to the
        // pool loaded on the next lines.
        BattlefieldArrowPool.ARROW_COUNT = 365;
        BattlefieldArrowPool.ARROW_RES = "JIAN";
        m_kArrowPool = ResourceMgr.LoadResources("ArrowPoolPrefab");
        m_kAniArrowPool = ResourceMgr.LoadResources("AniArrowPoolPrefab");
        MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.8f);
        yield return null;

        m_kWarriors = new BattleWarriors();
        // Polls once per frame until BattleWarriors reports that it is ready; there is no time
        // limit, so setup stops here until it is ready.
        while (false == m_kWarriors.IsInitialized)
        {
            yield return null;
        }
        MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.85f);
        yield return null;

        // These components live on the battlefield's own GameObject, so they are destroyed with it
        // unless ReleaseResourceBeforeBattleResultUI removes them first.
        m_kSkillFxPool = gameObject.AddComponent<SkillFXPool>();
        m_kFxPool = gameObject.AddComponent<FXPool>();
        m_kBuffFxManager = gameObject.AddComponent<SkillBuffFxManager>();
        m_kBattleWeatherManager = gameObject.AddComponent<BattleWeatherManager>();
        m_kPassiveSkillFxManager = gameObject.AddComponent<PassiveSkillFxPool>();

        _battleEffectCtlr = new BattleEffectController();

        m_kStateMgr = new BattleStateManager();
        m_kSkillTargetsUpdater = new SkillTargetsUpdater();

        m_kAudioLogic = gameObject.AddComponent<BattlefieldAudioLogic>();

        // Only the UIHPBarMgr component is kept; the release code later destroys that component,
        // not the loaded object.
        GameObject kPHBars = ResourceMgr.LoadUIResources("UI/UI_HP_BAR_Prefab");
        m_kUIPHBarMgr = kPHBars.GetComponent<UIHPBarMgr>();
        MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.9f);
        yield return null;

        m_kUIBattlefield = (ResourceMgr.LoadUIResources("UI/UI_BATTLEFIELD_prefab").GetComponent<UIBattlefield>());
        // The encourage root starts hidden for the red side.
        m_kUIBattlefield.ShowEncourageRoot(false, (int)ESide.SIDE_Red, false);

        // Both trigger panels come from the loaded battlefield UI, so these references are only
        // valid while that UI exists.
        m_kEquipTriggerInfo = m_kUIBattlefield.m_kEquipTriggerInfo;
        m_kSkillTriggerInfo = m_kUIBattlefield.m_kSkillTriggerInfo;

        m_kSkillTriggerInfo.SetTeamSkillMode(true);

        WeatherMgr = new WeatherManager();

        MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 0.95f);
        yield return null;

        // Loaded inactive and shown only when ShowUIEffectKaizhan is called.
        m_kEffectBattleStart = ResourceMgr.LoadUIResources("Battlefield/UI_BEGIN_FIGHT_FX_Prefab");
        m_kEffectBattleStart.SetActive(false);

        //shadowPool
        Game.Instance().GetShadowPool().m_eMtlType = ShadowPool.ShadowMaterial.SM_ATLAS;


        m_kEquipment = gameObject.AddComponent<EquipmentManager>();

        yield return null;

        // Set only after every subsystem exists; from here on Update starts driving the state
        // manager, warriors and effects.
        _isInitialized = true;

        MessageHelper.Broadcast(MessageName.MN_PlayScreenEffect, false);
        MessageHelper.Broadcast(MessageName.MN_LevelLoadedPercent, 1.0f);
    }

    /// <summary>
    /// Reactivates whatever UI sits on top of the UIManager stack, then removes this battlefield
    /// from Game.
    /// </summary>
    void OnDestroy()
    {
        GameObject stacktop = Singleton<UIManager>.Instance().GetStackTopUIObj();
        if (stacktop != null)
        {
            Singleton<UIManager>.Instance().GetStackTopUIObj().SetActive(true);
        }


        Game.Instance().SetBattlefield(null);
    }

    /// <summary>
    /// Order per frame: battle state, then warrior state machines, then effects. The null checks
    /// matter because the release methods clear the warriors and the effect controller during the
    /// result flow.
    /// </summary>
    void Update()
    {
        if (!_isInitialized)
        {
            return;
        }

        if (null != m_kStateMgr)
        {
            m_kStateMgr.Update(Time.deltaTime);
        }
        else
        {
            m_kStateMgr = null;
        }

        if (null != m_kWarriors)
        {
            m_kWarriors.UpdateFSM(Time.deltaTime);
        }

        if (null != _battleEffectCtlr)
        {
            _battleEffectCtlr.Update();
        }
    }

    /// <summary>
    /// The component is looked up on each call, so the result changes if the pool object is
    /// replaced or destroyed.
    /// </summary>
    public BattlefieldArrowPool GetArrowPoolScript()
    {
        return m_kArrowPool.GetComponent<BattlefieldArrowPool>();
    }

    public BattlefieldAniArrowPool GetAniArrowPoolScript()
    {
        return m_kAniArrowPool.GetComponent<BattlefieldAniArrowPool>();
    }

    public BattleWarriors GetWarriors()
    {
        return m_kWarriors;
    }

    public SkillFXPool GetSkillFxPoll()
    {
        return m_kSkillFxPool;
    }

    public FXPool GetFxPool()
    {
        return m_kFxPool;
    }

    public EquipmentManager GetEquipmentManager()
    {
        return m_kEquipment;
    }

    public SkillBuffFxManager GetSkillBuffFxManager()
    {
        return m_kBuffFxManager;
    }

    public PassiveSkillFxPool GetPassiveSkillFxManager()
    {
        return m_kPassiveSkillFxManager;
    }

    public UIEquipmentTriggerInfo GetEquipmentTriggerInfo()
    {
        return m_kEquipTriggerInfo;
    }

    public UIEquipmentTriggerInfo GetSkillTriggerInfo()
    {
        return m_kSkillTriggerInfo;
    }

    public PathArrow GetPathArrow()
    {
        return m_kPathArrowScript;
    }

    public BattleEffectController BattleEffectCtlr
    {
        get { return _battleEffectCtlr; }
    }

    public UIHPBarMgr GetUIHPMgr()
    {
        return m_kUIPHBarMgr;
    }

    //when we only show battle result ui, we just destroy the resource used by battle, not include result resource
    private void ReleaseResourceBeforeBattleResultUI()
    {
        Destroy(m_kFxPool);

        m_kFxPool = null;

        Destroy(m_kSkillFxPool);
        m_kSkillFxPool = null;

        Destroy(m_kBuffFxManager);
        m_kBuffFxManager = null;

        Destroy(m_kBattleWeatherManager);
        m_kBattleWeatherManager = null;

        Destroy(m_kPassiveSkillFxManager);
        m_kPassiveSkillFxManager = null;

        // The effect controller is a plain object, so it is released through its own method and
        // then dropped instead of being passed to Destroy.
        if (null != _battleEffectCtlr)
        {
            _battleEffectCtlr.RelaseResource();
            _battleEffectCtlr = null;
        }

        Destroy(m_kUIPHBarMgr);
        m_kUIPHBarMgr = null;

        if (null != m_kUIBattlefield)
        {
            Destroy(m_kUIBattlefield.gameObject);
            m_kUIBattlefield = null;
        }

        Destroy(m_kEffectBattleStart);
        m_kEffectBattleStart = null;

        Destroy(m_kArrowPool);
        m_kArrowPool = null;

        if (m_kPathArrowScript != null)
        {
            Destroy(m_kPathArrowScript.gameObject);
            m_kPathArrowScript = null;
        }

        // Runs after every Destroy call above, so it can pick up assets whose last user was just
        // removed.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    //when cost ui effect is done, we destroy the remaining resource
    private void ReleaseResourceAfterBattleResultUI()
    {
        Destroy(m_kSoldrieRoot);
        m_kSoldrieRoot = null;

        Destroy(m_kAudioRoot);
        m_kAudioRoot = null;

        m_kWarriors.RelaseResource();
        m_kWarriors = null;

        WeatherMgr.Release();
        WeatherMgr = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Combat resources are freed before the result UI loads. The UI is created once and left
    /// inactive, then activated and given the win flag, stars and scores.
    /// </summary>
    public void ShowBattleResultUI(bool bWin, int nStars, int nTroopsScore,int nMiliScore)
    {
        ReleaseResourceBeforeBattleResultUI();
		
        if (null == m_kUIObejctResult)
        {
            m_kUIObejctResult = ResourceMgr.LoadUIResources("UI/UI_BATTLE_RESULT_Prefab");
            m_kUIObejctResult.SetActive(false);
        }

        m_kUIObejctResult.SetActive(true);

        UIBattleResult kUIBattleResult = m_kUIObejctResult.GetComponent<UIBattleResult>();
        kUIBattleResult.ShowResult(bWin, nStars, nTroopsScore, nMiliScore);
    }

    /// <summary>
    /// Destroys only the battlefield UI object; the rest of the battle keeps running.
    /// </summary>
    public void CloseBattleMainUI()
    {
        if (null != m_kUIBattlefield)
        {
            Destroy(m_kUIBattlefield.gameObject);
            m_kUIBattlefield = null;
        }
    }

    /// <summary>
    /// Hides the result UI but keeps it, so ShowBattleResultUI can show it again without reloading.
    /// </summary>
    public void PreCloseBattleResultUI()
    {
        m_kUIObejctResult.SetActive(false);
    }

    /// <summary>
    /// Destroys the result UI first, then runs the second teardown phase. Call it once, after
    /// ShowBattleResultUI has run the first phase.
    /// </summary>
    public void CloseBattleResultUI()
    {


        Destroy(m_kUIObejctResult);
        m_kUIObejctResult = null;
        // when costui is closed, destroy all the remaining resource
        ReleaseResourceAfterBattleResultUI();
    }
	
    /// <summary>
    /// Loaded on first use; later calls just reactivate the same object until CloseBattleLotteryUI
    /// destroys it.
    /// </summary>
    public void ShowBattleLotteryUI()
    {
        if (null == m_kUIObjectLottery)
        {
            m_kUIObjectLottery = ResourceMgr.LoadUIResources("UI/UI_BATTLE_CARD_LOTTERY_Prefab");
            
        }

        m_kUIObjectLottery.SetActive(true);
    }

    public void CloseBattleLotteryUI()
    {
        if (null != m_kUIObjectLottery)
        {
            Destroy(m_kUIObjectLottery);
        }
        m_kUIObjectLottery = null;
    }

    /// <summary>
    /// Shows the battle start effect and adds ClearBeginFightFx to the DestroySelfAfterTime
    /// delegate, so this class drops its reference when that delegate runs. Each call adds another
    /// subscription.
    /// </summary>
    public void ShowUIEffectKaizhan()
    {
        m_kEffectBattleStart.SetActive(true);
        DestroySelfAfterTime kTmp = m_kEffectBattleStart.GetComponent<DestroySelfAfterTime>();
        kTmp.m_kLeftWork += ClearBeginFightFx;

    }

    public void SetBattleResult(EBattleResult eR)
    {
        m_eBattleResult = eR;
    }

    public EBattleResult GetBattleResult()
    {
        return m_eBattleResult;
    }

    public BattlefieldAudioLogic GetAudioLogic()
    {
        return m_kAudioLogic;
    }

    /// <summary>
    /// 战斗特效控制器是否处于空闲状态
    /// </summary>
    public bool IsEffectFinished()
    {
        return _battleEffectCtlr.IsIdleState();
    }

    public void ClearBeginFightFx()
    {
        m_kEffectBattleStart = null;
    }
    /// <summary>
    /// Passes nId to the buff manager unchanged, including the default of -1.
    /// </summary>
    public string GetWarrirorsBuffStateDebug(int nId = -1)
    {
        return m_kBuffFxManager.GetWarrirorsBuffStateDebug(nId);
    }
}

/// <summary>
/// 布阵裝備的處理類
/// </summary>
public class BuzhenEquipments
{
    /// <summary>
    /// Maps each equipment entry to its loaded model; UpdateFSM and ClearEquipment use it to move
    /// and destroy those models.
    /// </summary>
    private Dictionary<EquipmentManager.Equip, GameObject> m_kDicEquipObj = new Dictionary<EquipmentManager.Equip, GameObject>();
    public BuzhenEquipments()
    {
        IsInitialized = false;
        // The coroutine runs on Game, so IsInitialized turns true only after the nested load
        // coroutine has yielded and resumed.
        Game.Instance().StartCoroutine(_Initialize());
    }

    public bool IsInitialized { get; private set; }

    private System.Collections.IEnumerator _Initialize()
    {
        yield return Game.Instance().StartCoroutine(_LoadEquips());

        IsInitialized = true;
    }
    private System.Collections.IEnumerator _LoadEquips()
    {
        m_kDicEquipObj.Clear();
        // Loads equipment only from the red side's formation data, without broadcasting the
        // set-equipment message that AddEquipmentInBuzhen sends.
        List<EquipmentManager.Equip> kList=Singleton<SYSBuzhen>.Instance().GetBuzhenEquipmentData(ESide.SIDE_Red);
        for (int i = 0;i<kList.Count;i++)
        {
            AddEquipmentInBuzhenData(kList[i]);
        }
        yield return null;
    }
    /// <summary>
    /// Public add and remove both change the data and then broadcast MN_NewBuzhen_SetEquipment so
    /// listeners refresh.
    /// </summary>
    public void AddEquipmentInBuzhen(EquipmentManager.Equip ep)
    {
       
        AddEquipmentInBuzhenData(ep);
        MessageHelper.Broadcast(MessageName.MN_NewBuzhen_SetEquipment);
    }
    public void RemoveEquipmentInBuzhen(EquipmentManager.Equip ep)
    {
        RemoveEquipmentInBuzhenData(ep);
        MessageHelper.Broadcast(MessageName.MN_NewBuzhen_SetEquipment);
    }

    public void RemoveEquipmentInBuzhenData(EquipmentManager.Equip data)
    {

        // Finds the model by the name AddEquipmentInBuzhenData gave it. When no object has that
        // name, the dictionary entry is also left in place.
        GameObject curEquipmentGameObject = GameObject.Find("Obj_Equipment" + data.GetID());
        if (null != curEquipmentGameObject)
        {
            GameObject.Destroy(curEquipmentGameObject);
            // Entries are matched by ID rather than by reference. The loop breaks right after
            // Remove because continuing to enumerate a Dictionary after changing it throws
            // InvalidOperationException.
            foreach (EquipmentManager.Equip key in m_kDicEquipObj.Keys)
            {
                if (key.GetID() == data.GetID())
                {
                    m_kDicEquipObj.Remove(key);
                    break;
                }
            }
        }
    }

    public void AddEquipmentInBuzhenData(EquipmentManager.Equip ep)
    {
        GameObject EquipGObj = ResourceMgr.LoadResources(ep.GetModelPath()); 
        // The ID in the name is what RemoveEquipmentInBuzhenData later searches for.
        EquipGObj.name = "Obj_Equipment" + ep.GetID();
        EquipGObj.transform.localPosition = ep.GetPos();
        EquipGObj.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 90f, 0.0f));
        ep.SetModeGo(EquipGObj);
        // Keyed by the Equip object; assigning through the indexer replaces any model already
        // stored for the same key.
        m_kDicEquipObj[ep] = EquipGObj;
        int Range_Type = ep.GetCircleType();
        // The low bit of the circle type selects the trigger range, and any value of 2 or more
        // selects the effect range. For example, 3 sets both, 2 sets only the effect range and 1
        // only the trigger range.
        bool flag = ((Range_Type % 2) == 0) ? false : true;
        bool is_effect_range = ((Range_Type / 2) == 0) ? false : true;


        // The circle scale is the grid scale times the range, divided by the model's x scale, so
        // the child ring keeps its size even when the parent model is scaled. For example, range 2
        // on a model scaled 0.5 gives 0.159 * 2 / 0.5 = 0.636 on x and y.
        Vector3 gridScale = new Vector3(0.159f, 0.159f, 0.0159f);
        GameObject triggerObj = ResourceMgr.LoadResources("Battlefield/trapCirclePrefab");
        triggerObj.transform.parent = EquipGObj.transform;
        triggerObj.transform.localPosition = new Vector3(0, 0.3f, 0);
        float scale_range;
        if (flag)
        {
            scale_range = ep.GetTriggerRange();
            triggerObj.transform.localScale = gridScale * scale_range / EquipGObj.transform.localScale.x;
        }
        // Later branches overwrite earlier ones: the effect range replaces the trigger range, and
        // an area-effect range from SYSBattleSystem replaces both. If no branch applies, the
        // prefab keeps its own scale.
        if (is_effect_range)
        {
            scale_range = ep.GetEffectRange();
            triggerObj.transform.localScale = gridScale * scale_range / EquipGObj.transform.localScale.x;
        }
        if (Singleton<SYSBattleSystem>.Instance().IsAreanEffect(ep.GetEffectCSVID()))
        {

            scale_range = Singleton<SYSBattleSystem>.Instance().GetAreaRange(ep.GetEffectCSVID());
            triggerObj.transform.localScale = gridScale * scale_range / EquipGObj.transform.localScale.x;
        }
    }

    /// <summary>
    /// Copies each equipment's current position onto its model every call, so the models follow
    /// changes to the equipment data.
    /// </summary>
    public void UpdateFSM(float fDelta)
    {
        if (null == m_kDicEquipObj)
        {
            return;
        }
        foreach (EquipmentManager.Equip ep in m_kDicEquipObj.Keys)
        {
            m_kDicEquipObj[ep].transform.localPosition = ep.GetPos();
        }
    }

    /// <summary>
    /// Destroy is deferred by Unity and does not change the dictionary, so the keys can be
    /// enumerated safely before Clear runs.
    /// </summary>
    public void ClearEquipment()
    {
        foreach (EquipmentManager.Equip ep in m_kDicEquipObj.Keys)
        {
            GameObject.Destroy(m_kDicEquipObj[ep]);
        }
        m_kDicEquipObj.Clear();
    }
}







/// <summary>
/// 布阵界面的网格类
/// </summary>
public class BuzhenGridTest : MonoBehaviour
{
    Grid m_kGridMy;
    Grid m_kGridEquip;
    Grid m_kGridTrap;

    /// <summary>
    /// A dark red tint with alpha near 0.68, used for all three grids and reapplied by
    /// SetGridColor.
    /// </summary>
    Color colorWhite = new Color(38 / 255.0f, 15 / 255.0f, 15 / 255.0f, 0.68235296f);

    void Start()
    {
    }

    void LateUpdate()
    {
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Rebuilds all three grids, first destroying any earlier grid roots so repeated calls do not
    /// stack. Cell size is the CSV battlefield item 0's height and width split into 7 rows and 11
    /// columns; for example, a height of 70 and a width of 110 give 10 by 10 cells.
    /// </summary>
    public void InitGrid(int nLeft, int nRight, int nForward, int nBack)
    {
        if ((m_kGridMy != null) && (m_kGridMy.GetRootObj()!=null))
            Destroy(m_kGridMy.GetRootObj());
        if ((m_kGridEquip != null) && (m_kGridEquip.GetRootObj() != null))
            Destroy(m_kGridEquip.GetRootObj());
        if ((m_kGridTrap != null) && (m_kGridTrap.GetRootObj() != null))
            Destroy(m_kGridTrap.GetRootObj());

        int nRow = 7;
        int nCol = 11;

        float nTopmOrigin = -84f;
        float nLeftOrigin = -40;

        // If battlefield item 0 is missing, the method returns after the old roots were destroyed
        // and without building new grids.
        CSVBattlefield.Item cIBattlefield = CSVBattlefield.Instance().GetItem(0);
        if (null == cIBattlefield)
        {
            return;
        }

        float nNWGridHeight = (float)(cIBattlefield.fHeight / nRow);
        float nNWGridWidth = (float)(cIBattlefield.fWidth / nCol);

        // Only positive values shift the origin: each extra back row moves the top edge down one
        // cell and each extra right column moves the left edge one cell. With 10-unit cells, nBack
        // 2 gives -84 - 20 = -104 and nRight 1 gives -40 - 10 = -50.
        if (nBack > 0)
        {
            nTopmOrigin -= nNWGridHeight * nBack;
        }
        if (nRight > 0)
        {
            nLeftOrigin -= nNWGridWidth * nRight;
        }
        float offsetz = Singleton<SYSBuzhen>.Instance().GetTeamBuZhenOffSetZ(Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos());

        // The warrior grid grows by the extra rows and columns. The equipment grid is fixed at 6
        // by 11 and the trap grid at 12 by 11, both at -35. All three are shifted along z by the
        // team position's offset.
        m_kGridMy = new Grid(0, nRow +nForward+nBack, nCol +nLeft+nRight, nTopmOrigin, nLeftOrigin+offsetz, nNWGridHeight, nNWGridWidth, 0.0f, colorWhite, true);
        
        m_kGridEquip=new Grid(2, 6, 11, -35f,  -40f + offsetz, nNWGridHeight, nNWGridWidth, 0.0f, colorWhite, true);
       
        m_kGridTrap = new Grid(1, 12, 11, -35f, -40f + offsetz, nNWGridHeight, nNWGridWidth, 0.0f, colorWhite, true);
    }

    /// <summary>
    /// Leaves exactly one grid visible for the three known types; any other value changes nothing.
    /// </summary>
    public void ShowGridByType(EGridType eType)
    {
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                m_kGridMy.GetRootObj().gameObject.SetActive(true);
                m_kGridEquip.GetRootObj().gameObject.SetActive(false);
                m_kGridTrap.GetRootObj().gameObject.SetActive(false);
                break;
            case EGridType.EGT_Equipment:
                m_kGridMy.GetRootObj().gameObject.SetActive(false);
                m_kGridEquip.GetRootObj().gameObject.SetActive(true);
                m_kGridTrap.GetRootObj().gameObject.SetActive(false);
                break;
            case EGridType.EGT_Trap:
                m_kGridMy.GetRootObj().gameObject.SetActive(false);
                m_kGridEquip.GetRootObj().gameObject.SetActive(false);
                m_kGridTrap.GetRootObj().gameObject.SetActive(true);
                break;
        }
    }
    

    /// <summary>
    /// Returns -1 when the matching grid has not been built or the type is not one of the three;
    /// otherwise returns whatever the grid reports as clicked.
    /// </summary>
    public int GetCurClickIndex(EGridType eType)
    {
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                if (m_kGridMy == null)
                    return -1;
                else
                    return m_kGridMy.GetClickItemIndex();
            case EGridType.EGT_Equipment:
                if (m_kGridEquip == null)
                    return -1;
                else
                    return m_kGridEquip.GetClickItemIndex();
            case EGridType.EGT_Trap:
                if (m_kGridTrap == null)
                    return -1;
                else
                    return m_kGridTrap.GetClickItemIndex();
            default:
                return -1;
        }
    }
    /// <summary>
    /// Checks the grid's currently clicked cell, not a given position; it returns false when the
    /// grid is missing or the type is unknown.
    /// </summary>
    public bool IsGridOccupiedByType(EGridType eType)
    {

        switch (eType)
        {
            case EGridType.EGT_Warrior:
                if (m_kGridMy == null)
                    return false;
                else
                    return m_kGridMy.IsOccupied(m_kGridMy.GetClickItemIndex());
            case EGridType.EGT_Equipment:
                if (m_kGridEquip == null)
                    return false;
                else
                    return m_kGridEquip.IsOccupied(m_kGridEquip.GetClickItemIndex());
            case EGridType.EGT_Trap:
                if (m_kGridTrap == null)
                    return false;
                else
                    return m_kGridTrap.IsOccupied(m_kGridTrap.GetClickItemIndex());
            default:
                return false;
        }
    }

    /// <summary>
    /// Same as IsGridOccupiedByType, but tests a world position instead of the clicked cell.
    /// </summary>
    public bool IsGridOccupiedByTypeAndVec3(EGridType eType, Vector3 vec)
    {

        switch (eType)
        {
            case EGridType.EGT_Warrior:
                if (m_kGridMy == null)
                    return false;
                else
                    return m_kGridMy.IsOccupied(vec);
            case EGridType.EGT_Equipment:
                if (m_kGridEquip == null)
                    return false;
                else
                    return m_kGridEquip.IsOccupied(vec);
            case EGridType.EGT_Trap:
                if (m_kGridTrap == null)
                    return false;
                else
                    return m_kGridTrap.IsOccupied(vec);
            default:
                return false;
        }
    }

    /// <summary>
    /// Falls back to the world origin when the grid is missing or the type is unknown.
    /// </summary>
    public Vector3 GetGridCenterPos(EGridType eType)
    {
        Vector3 kCenterPos=new Vector3(0,0,0);
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                if (m_kGridMy == null)
                    return kCenterPos;
                else
                    return m_kGridMy.GetGridCenterPos(m_kGridMy.GetClickItemIndex());
            case EGridType.EGT_Equipment:
                if (m_kGridEquip == null)
                    return kCenterPos;
                else
                    return m_kGridEquip.GetGridCenterPos(m_kGridEquip.GetClickItemIndex());
            case EGridType.EGT_Trap:
                if (m_kGridTrap == null)
                    return kCenterPos;
                else
                    return m_kGridTrap.GetGridCenterPos(m_kGridTrap.GetClickItemIndex());
            default:
                return kCenterPos;
        }
    }

    public int GetGridByVec3(EGridType eType, float x, float z)
    {
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                if (m_kGridMy == null)
                    return -1;
                else
                    return m_kGridMy.FindGridItemIndex(x, z);
            case EGridType.EGT_Equipment:
                if (m_kGridEquip == null)
                    return -1;
                else
                    return m_kGridEquip.FindGridItemIndex(x, z);
            case EGridType.EGT_Trap:
                if (m_kGridTrap == null)
                    return -1;
                else
                    return m_kGridTrap.FindGridItemIndex(x, z);
            default:
                return -1;
        }

    }

    /// <summary>
    /// Every branch applies the same color to all three grids, so the type argument does not change
    /// the result.
    /// </summary>
    public void SetGridColor(EGridType eType)
    {
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                m_kGridMy.SetGridColor(colorWhite);
                m_kGridEquip.SetGridColor(colorWhite);
                m_kGridTrap.SetGridColor(colorWhite);
                break;
            case EGridType.EGT_Equipment:
                m_kGridMy.SetGridColor(colorWhite);
                m_kGridEquip.SetGridColor(colorWhite);
                m_kGridTrap.SetGridColor(colorWhite);
                break;
            case EGridType.EGT_Trap:
                m_kGridMy.SetGridColor(colorWhite);
                m_kGridEquip.SetGridColor(colorWhite);
                m_kGridTrap.SetGridColor(colorWhite);
                break;
            default:
                m_kGridMy.SetGridColor(colorWhite);
                m_kGridEquip.SetGridColor(colorWhite);
                m_kGridTrap.SetGridColor(colorWhite);
                break;
        }
    }


    /// <summary>
    /// Scans the chosen grid in index order and stops at the first free cell whose center is free
    /// in all three grids. If none qualifies, it returns the center of the last free cell it
    /// checked, or Vector3.zero when every cell is occupied.
    /// </summary>
    public Vector3 GetValidGridPos(EGridType eType)
    {
        Vector3 ChancePos = Vector3.zero;
        Grid curGrid = null;
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                curGrid = m_kGridMy;
                break;
            case EGridType.EGT_Equipment:
                curGrid = m_kGridEquip;
                break;
            case EGridType.EGT_Trap:
                curGrid = m_kGridTrap;
                break;
        }

        int gridCount = curGrid.GetGridCount();
        for (int i = 0; i<gridCount; i++)
        {
            if (!curGrid.IsOccupied(i))
            {
                ChancePos = curGrid.GetGridCenterPos(i);
                if (!(m_kGridMy.IsOccupied(ChancePos) || m_kGridEquip.IsOccupied(ChancePos) || m_kGridTrap.IsOccupied(ChancePos)))
                {
                    break;
                }
            }
        }

        return ChancePos;
    }

    /// <summary>
    /// Changes only the grid chosen by eType; any other type does nothing.
    /// </summary>
    public void SetOccupied(EGridType eType,int id,int gridIndex,int xLength,int zLength)
    {
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                m_kGridMy.SetOccupied(id, gridIndex, xLength, zLength);
                break;
            case EGridType.EGT_Equipment:
                m_kGridEquip.SetOccupied(id, gridIndex, xLength, zLength);
                break;
            case EGridType.EGT_Trap:
                m_kGridTrap.SetOccupied(id, gridIndex, xLength, zLength);
                break;
        }
    }

    /// <summary>
    /// Clears all occupancy of the chosen grid, not a single cell.
    /// </summary>
    public void RemoveOccupied(EGridType eType)
    {
        switch (eType)
        {
            case EGridType.EGT_Warrior:
                m_kGridMy.ClearOccupied();
                break;
            case EGridType.EGT_Equipment:
                m_kGridEquip.ClearOccupied();
                break;
            case EGridType.EGT_Trap:
                m_kGridTrap.ClearOccupied();
                break;
        }
    }

    /// <summary>
    /// Grids are checked in a fixed priority, warrior then equipment then trap, and the first grid
    /// whose clicked cell is valid and occupied wins. Both out values must be set on every path, so
    /// the fallthrough returns EGT_None and -1.
    /// </summary>
    public void GetOccupiedGridType(out EGridType eType,out int nIndex)
    {
        int nClickIndex = -1;
        nClickIndex = m_kGridMy.GetClickItemIndex();
        if (nClickIndex >= 0&&m_kGridMy.IsOccupied(nClickIndex))
        {
            eType = EGridType.EGT_Warrior;
            nIndex = nClickIndex;
            return;
        }
        nClickIndex = m_kGridEquip.GetClickItemIndex();
        if (nClickIndex >= 0 && m_kGridEquip.IsOccupied(nClickIndex))
        {
            eType = EGridType.EGT_Equipment;
            nIndex = nClickIndex;
            return;
        }
        nClickIndex = m_kGridTrap.GetClickItemIndex();
        if (nClickIndex >= 0 && m_kGridTrap.IsOccupied(nClickIndex))
        {
            eType = EGridType.EGT_Trap;
            nIndex = nClickIndex;
            return;
        }
        eType = EGridType.EGT_None;
        nIndex = -1;
    }

    /// <summary>
    /// Needs InitGrid to have built all three grids, because each one is used without a null check.
    /// </summary>
    public void ClearGrid()
    {
        m_kGridMy.ReleaseResource();
        m_kGridEquip.ReleaseResource();
        m_kGridTrap.ReleaseResource();
    }
}




/// <summary>
/// 布阵界面 创建单个队伍
/// </summary>
public class BuzhenWarriorList
{
    /// <summary>
    /// Doubles as the next ID to assign; IDs start at 1, so after loading it is one more than the
    /// number of groups.
    /// </summary>
    private int m_nWarriorCount = 0;
    private List<WarriorInBuzhen> m_lsGroups = new List<WarriorInBuzhen>();
    public float m_fMorale = 0.0f;

    /// <summary>
    /// Keyed by the IDs assigned in _Load, which GetWarriorByGlobalID looks up.
    /// </summary>
    public Dictionary<int, WarriorInBuzhen> m_Warriors = new Dictionary<int, WarriorInBuzhen>();
    public BuzhenWarriorList(MilitaryDesc kDef, ESide eMySide)
    {
        IsInitialized = false;
        Game.Instance().StartCoroutine(_Load(kDef, eMySide));
    }

    public bool IsInitialized { get; private set; }

    /// <summary>
    /// Every group is created before the coroutine's only yield, and IsInitialized is set before
    /// that yield too.
    /// </summary>
    private System.Collections.IEnumerator _Load(MilitaryDesc kDef, ESide side)
    {
        // main warriors
        m_nWarriorCount = 1;

        int i = 0;
        int nCount = kDef.GetGroupDefCount();

        while (i < nCount)
        {
            WarriorDesc kGroupDef = kDef.GetGroupDefAt(i);

            // Each warrior gets this list as its owner and its own ID, starting at 1.
            WarriorInBuzhen kGroup = new WarriorInBuzhen(kGroupDef, false, this, side, m_nWarriorCount);
            m_Warriors.Add(m_nWarriorCount, kGroup);

            m_nWarriorCount++;

            i++;
        }

        IsInitialized = true;

        yield return null;
    }

    public void Update(float fDelta)
    {
        foreach (var item in m_Warriors.Values)
        {
            item.Update(fDelta);
        }
    }
    /// <summary>
    /// Returns null for an unknown ID instead of throwing.
    /// </summary>
    public WarriorInBuzhen GetWarriorByGlobalID(int nIndex)
    {
        WarriorInBuzhen kWarrior = null;
        if (m_Warriors.TryGetValue(nIndex, out kWarrior))
        {
            return kWarrior;
        }
        return null;
    }

    /// <summary>
    /// Releases each warrior's resources but leaves the dictionary entries in place.
    /// </summary>
    public void ReleaseResource()
    {
        foreach (var item in m_Warriors.Values)
        {
            item.ReleaseResource();
        }
    }
}
