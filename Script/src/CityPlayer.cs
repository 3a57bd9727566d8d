/*
 * Drives the player character in city maps: clicks, held mouse button and joystick drags become
 * NavMeshAgent destinations, arrival switches animation back to idle, and nearing a queued NPC
 * opens its conversation, gift request or activity UI. Goto and _setInitPlayerPos hand cross-map
 * trips over through SYSAreaPathSystem, which holds the destination map and NPC so walking resumes
 * at the next map's entry point. SetDestination sets m_bMoved, and sendMyMovement then reports
 * position and destination to the server at most every three seconds, on ST_UNKNOWN scenes only.
 * Distance-checked SimpleTriger objects call back into PositionTriger to open the tuitu UI once no
 * fullscreen UI is on top.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class CityPlayer : MonoBehaviour
{
    /// <summary>
    /// Map of the last requested destination; Goto compares against it to decide whether triggers
    /// must be re-armed.
    /// </summary>
    private int m_kDestMapID;
    /// <summary>
    /// Used only in Start, when high-quality planar shadows are off, to pick the imposter shadow
    /// over FakeShadow.
    /// </summary>
    private bool m_bUseImposterShadow = true;
    /// <summary>
    /// Read once in _CreateImposterShadow, so changing these afterwards does not reshape an
    /// existing shadow.
    /// </summary>
    public static float S_fShadowAngle = 40.0f;
    public static float S_fShadowXScale = 1.0f;
    public static float S_fShadowZScale = 1.0f;

    // message sended tick
    private float m_fSendMoveTick = 0.0f;
    /// <summary>
    /// Seconds the left button has been held since the last repeated ProcessPlayerControl call.
    /// </summary>
    private float m_fMouseInputTick;
    private bool m_bMouseDown;
    /// <summary>
    /// Set by SetDestination and cleared when a move message is sent, unlike m_bMoving which tracks
    /// whether the agent is still walking.
    /// </summary>
    private bool m_bMoved = false;       // player new position

    private ImposterShadow m_kShadow;
    /// <summary>
    /// User-data dirty flag seen at the last name refresh; a different value from PlayerData forces
    /// UpdateName to redraw.
    /// </summary>
    private int m_iDirtyFlag = -1;

    private NavMeshAgent m_kNavAgent;

    private BoxCollider m_kCollider;
    private Rigidbody m_kRigidbody;

    private GameObject m_kPickEffectObj;

    // 头名字
    private UIPlayerNameBarItem m_kNameItem;
    // visitor触发器
    private List<SimpleTriger> m_kTrigerList = new List<SimpleTriger>();

    /// <summary>
    /// Starts at -1 so the first UpdateName call redraws, unless the level happens to equal -1.
    /// </summary>
    private int m_iOldZhanliLevel = -1;

	/// <summary>
	/// NPC to face on arrival; 0 means no turning.
	/// </summary>
	private int m_iTargetNpcId=0;
	private bool m_bMoving=false;

    /// <summary>
    /// Static, so it is shared by every instance and can be set from outside through
    /// SetCurConvNPCID; -1 means no conversation is pending.
    /// </summary>
    private static int m_nCurConvNpcId = -1;                // 当前对话的NpcID
    private Vector3 m_kPickNpcPos = Vector3.zero;

	/// <summary>
	/// Together these throttle holiday gift requests to one per second, measured with Time.time.
	/// </summary>
	private float m_fLastGetGiftTime = 0.0f;
	private float m_fGetGiftCDTime = 1.0f;

    /// <summary>
    /// Latched by a trigger; stays true until CheckTuituUIOpen finds an empty UI stack and opens
    /// the UI.
    /// </summary>
    private bool m_bTuituOpen = false;

 	void Start()
    {
        // With NGUI, input no widget takes falls through to this object, which is how OnClick gets
        // called.
        UICamera.fallThrough = gameObject;

        // Triggers are created first so updateTrigers has its list from the first Update.
        initTrigers();                              //初始化任务触发器

        // The agent must exist before _setInitPlayerPos, which looks it up with GetComponent and
        // calls SetDestination on it.
        m_kNavAgent = gameObject.AddComponent<NavMeshAgent>();
        m_kNavAgent.angularSpeed = 360;
        m_kNavAgent.radius = 0.01f;
        m_kNavAgent.autoRepath = true;
        m_kNavAgent.acceleration = 20;
        m_kNavAgent.speed = 8;
        m_kNavAgent.baseOffset = 0.0041f;

        MessageHelper.AddListener<FULLSCREENUI>(MessageName.MN_CurrentFullscreenUIChanged, OnUIChange);
        MessageHelper.AddListener<CSVNPC.Item>(MessageName.MN_PlayerGoto, Goto);
        MessageHelper.AddListener(MessageName.MN_PlayerGoStop, PauseNavigation);

        // A trigger collider plus a kinematic Rigidbody lets the player join trigger contacts
        // without physics moving it; only the agent moves it.
        m_kCollider = gameObject.AddComponent<BoxCollider>();
        m_kRigidbody = gameObject.AddComponent<Rigidbody>();
        m_kCollider.collider.isTrigger = true;
        m_kCollider.collider.enabled = true;    
        m_kRigidbody.isKinematic = true;

        // Exactly one shadow kind is set up: planar shadows, else the imposter, else a FakeShadow
        // at the feet.
        if (City.s_bUseHighQualityShadows)
        {
            PlanarShadows.EnableShadowOnGameObject(gameObject, true);
        }
        else if (m_bUseImposterShadow)
        {
            _CreateImposterShadow();
        }
        else
        {
            FakeShadow kShadow = gameObject.AddComponent<FakeShadow>();
            kShadow.m_eShadowType = ShadowPool.SHADOWTYPE.ST_ATTACH_FEET;
        }
        
        _setInitPlayerPos();

        m_kNameItem = UIPlayerNameBarMgr.Instance.GetFreeNameBar();
        if (m_kNameItem != null)
        {
            m_kNameItem.SetName(PlayerData.Instance().GetPlayerName(), transform, SYSInfoSystem.Instance().GetZhanliLevel(), Singleton<SYSGuild>.Instance().GetMyGuildName());
        }

        m_kPickEffectObj = ResourceMgr.LoadResources("pickTerrainEffect_prefab");

        // Recorded now so UpdateName only redraws for later data changes or a zhanli level change.
        m_iDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_User);

        MessageHelper.AddListener(MessageName.MN_Stop_PlayerMove, PauseNavigation);
    }

    void _CreateImposterShadow()
    {
        // Instantiated objects carry a "(Clone)" suffix; it is stripped so the shadow gets the
        // plain prefab name.
        string kPrefabName = gameObject.name.Replace("(Clone)", string.Empty);

        GameObject kGo = UnityTools.AddChild(gameObject);
        kGo.name = "ImposterShadow";
        m_kShadow = kGo.AddComponent<ImposterShadow>();
        m_kShadow.SetPrefabName(kPrefabName);
        m_kShadow.SetShadowAngle(S_fShadowAngle);
        // The mesh is sized from the player's world bounds at creation time, scaled by the static
        // X and Z factors.
        m_kShadow.GenerateShadowMesh(UnityTools.CalcWorldBound(gameObject), S_fShadowXScale, S_fShadowZScale);
        m_kShadow.InsertAnimation("idle0");
        m_kShadow.InsertAnimation("run");
        // Both clips are registered before playback so SetDestination and StopNavigation can
        // switch between run and idle0.
        m_kShadow.PlayAnimation("idle0", transform.animation["idle0"].length);
    }

    void OnDestroy()
    {
        // Unregisters each listener added in Start, including the second PauseNavigation
        // subscription.
        MessageHelper.RemoveListener<FULLSCREENUI>(MessageName.MN_CurrentFullscreenUIChanged, OnUIChange);
        MessageHelper.RemoveListener<CSVNPC.Item>(MessageName.MN_PlayerGoto, Goto);
        MessageHelper.RemoveListener(MessageName.MN_PlayerGoStop, PauseNavigation);
        MessageHelper.RemoveListener(MessageName.MN_Stop_PlayerMove, PauseNavigation);
    }

    /// <summary>
    /// UpdateConversation runs before SetPlayerPos, so its distance check uses the position stored
    /// on the previous frame.
    /// </summary>
    void Update()
    {
        UpdatePlayer();

        updateTrigers();

        UpdateConversation();
        
        sendMyMovement(Time.deltaTime, true);

        Singleton<GameGlobalData>.Instance().SetPlayerPos(transform.position);

        UpdateName();
    }

    /// <summary>
    /// Requests closer than m_fValidDestinaionDistance to the current destination are ignored
    /// entirely, including the npcId, so repeated clicks on one spot do not restart the run
    /// animation or overwrite the target NPC.
    /// </summary>
    private void SetDestination(Vector3 dest, int npcId = 0)
    {
        float dis = CityHelper.GetHorizontalDistance(dest, m_kNavAgent.destination);
        if (dis > CityHelper.m_fValidDestinaionDistance)
        {
            m_kNavAgent.destination = dest;
            m_bMoved = true;
			m_bMoving=true;
			m_iTargetNpcId=npcId;
			transform.animation.CrossFade("run");
            // Run animation and frame-rate mode change together; StopNavigation switches both
            // back.
            Singleton<QualityManager>.Instance().AdjustTargetFrameRate(false);
            if (null != m_kShadow)
            {
                m_kShadow.PlayAnimation("run", transform.animation["run"].length);
            }
        }
    }

    private void StopNavigation()
    {
        transform.animation.CrossFade("idle0");
        Singleton<QualityManager>.Instance().AdjustTargetFrameRate(true);
        if (null != m_kShadow)
        {
            m_kShadow.PlayAnimation("idle0", transform.animation["idle0"].length);
        }
        // Clearing m_bMoving stops UpdatePlayer's arrival check until the next SetDestination.
        m_bMoving=false;
        Singleton<GameGlobalData>.Instance().SetFindPathState(false);
        m_kNavAgent.Stop();
    }

    public static void SetCurConvNPCID(int iNPCID)
    {
        m_nCurConvNpcId = iNPCID;
    }

    /// <summary>
    /// Setting the destination to the current position leaves m_bMoving set, so the next
    /// UpdatePlayer sees a zero distance and calls StopNavigation, which plays idle and clears the
    /// find-path state.
    /// </summary>
    private void PauseNavigation()
    {        
        m_kNavAgent.destination = transform.position;
    }

    /// <summary>
    /// Redraws the name bar only when the zhanli level or the user-data dirty flag differs from the
    /// last values seen.
    /// </summary>
    private void UpdateName()
    {
        int iDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_User);
        if (m_iOldZhanliLevel != SYSInfoSystem.Instance().GetZhanliLevel() || m_iDirtyFlag != iDirtyFlag)
        {
            if (m_kNameItem != null)
            {
                m_kNameItem.SetName(PlayerData.Instance().GetPlayerName(), transform, SYSInfoSystem.Instance().GetZhanliLevel(), Singleton<SYSGuild>.Instance().GetMyGuildName());
            }
            m_iOldZhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel();
            m_iDirtyFlag = iDirtyFlag;
        }
    }

    /// <summary>
    /// Pauses the agent while a scene loads, resumes it otherwise, detects arrival, then turns a
    /// held left button into a repeated click.
    /// </summary>
    private void UpdatePlayer()
    {
        bool bIsLoadingScene = Game.Instance().IsLoadingScene();

        if (bIsLoadingScene)
        {
            m_kNavAgent.Stop();
        }
        else
        {
            m_kNavAgent.Resume();
        }

        if (m_bMoving)
        {
	        // Arrival uses horizontal distance only, so height differences on slopes do not block
	        // it.
	        float dis = CityHelper.GetHorizontalDistance(transform.position, m_kNavAgent.destination);
	        if ( dis < CityHelper.m_fValidDestinaionDistance)
	        {
	            StopNavigation();

	            if(m_iTargetNpcId!=0)
	            {
	                // Only NPC destinations set by Goto or a click carry an id; the player is
	                // turned to face that NPC once.
	                CityHelper.AdjustPlayerOrientationToNpc(gameObject.transform, m_iTargetNpcId);
	                m_iTargetNpcId = 0;
	            }
	        }
        }

        bool bMouDown = Input.GetMouseButtonDown(0);

        if(bMouDown)
        {
            m_bMouseDown = true;
        }

        if (m_bMouseDown)
        {
            m_fMouseInputTick += Time.deltaTime;
            // While the button is held, the pick repeats each time more than 0.2 s builds up; at
            // 60 fps that is about every 13 frames, so dragging steers the player.
            if (m_fMouseInputTick > 0.2f)
            {
                 ProcessPlayerControl();
                 m_fMouseInputTick = 0.0f;
            }
        }

        // Release clears the hold state so the next press starts counting from zero.
        bool bMouUp = Input.GetMouseButtonUp(0);
        if (bMouUp)
        {
            m_bMouseDown = false;
            m_fMouseInputTick = 0.0f;
        } 
    }

    #region TrigerFunction

    //绑定任务触发器
    private void initTrigers()
    {
        // Each trigger gets an id, a fixed world position and the tuitu type, and calls
        // PositionTriger on this player when reached.
        SimpleTriger Triger;
       
        Triger = new SimpleTriger(3, new Vector3(-17.10652f, -1.200076f, 76.04991f), SimpleTriger.eTrigerType.TT_TUITU, this);
        m_kTrigerList.Add(Triger);

        Triger = new SimpleTriger(2, new Vector3(23.38317f, 0.06810164f, 7.056894f), SimpleTriger.eTrigerType.TT_TUITU, this);
        m_kTrigerList.Add(Triger);

        Triger = new SimpleTriger(4, new Vector3(26.39655f, 0.5004077f, 5.257499f), SimpleTriger.eTrigerType.TT_TUITU, this);
        m_kTrigerList.Add(Triger);
    }

    private void updateTrigers()
    {
        // Triggers are checked only once the card system reports at least one collected item.
        if (Singleton<SYSCardSystem>.Instance().CollectCount() > 0)
        {
            foreach (SimpleTriger Triger in m_kTrigerList)
            {
                Triger.Update(gameObject.transform.position);
            }
        }
    }

    /// <summary>
    /// Resets each trigger's stored inside state so it can fire again, as if the player had just
    /// entered.
    /// </summary>
    private void refreshTrigers()
    {
        foreach (SimpleTriger Triger in m_kTrigerList)
        {
            Triger.m_bPreInTriger = false;
        }
    }
    #endregion

    #region NPC Function

    /// <summary>
    /// Walks toward an NPC: on another map it heads for that map's entry point and parks the NPC on
    /// SYSAreaPathSystem for _setInitPlayerPos to resume; on the current map it goes to the NPC
    /// directly.
    /// </summary>
    public void Goto(CSVNPC.Item kNPC)
    {
        // 目标地图差异,触发器刷新
        if (kNPC == null)
            return;

        // Going back to the same map re-arms the triggers; a different map keeps their state.
        if (kNPC.iMapID == m_kDestMapID)
        {
            refreshTrigers();
        }
        // Stored both here and globally so the next scene's _setInitPlayerPos can resume the trip.
        SYSAreaPathSystem.Instance().m_kGotoDestMapID = m_kDestMapID = kNPC.iMapID;
        int iCurMapId = (int)Game.Instance().GetCurScene();
        Vector3 kPos = Vector3.zero;

        // 是否有交互NPC
        if (kNPC.iType == (int)ENPCTYPE.EActivityNPC)
        {
            // 货不对板
            if (iCurMapId != m_kDestMapID)
            {
                kPos = SYSAreaPathSystem.Instance().GetEnterPos(iCurMapId, m_kDestMapID);
                // set goto 
                SYSAreaPathSystem.Instance().m_iGotoDestNpcId = kNPC.id;
                SYSAreaPathSystem.Instance().m_eGotoDesNpcType = ENPCTYPE.EActivityNPC;
                // Passes npcId 0, so arriving at the entry point never turns the player toward
                // anything.
                SetDestination(kPos, 0);
            }
            else
            {
                // Activity NPCs are reached at their table coordinates and the player is not
                // turned to face them.
                kPos = new Vector3(kNPC.fX, kNPC.fY, kNPC.fZ);
                SetDestination(kPos, 0);
            }
        }
        else
        {
            if (iCurMapId != m_kDestMapID)
            {
                kPos = SYSAreaPathSystem.Instance().GetEnterPos(iCurMapId, m_kDestMapID);
                // set goto npc
                SYSAreaPathSystem.Instance().m_iGotoDestNpcId = kNPC.id;
                SYSAreaPathSystem.Instance().m_eGotoDesNpcType = ENPCTYPE.ENPC;
                SetDestination(kPos, 0);
            }
            else
            {
                // Regular NPCs get a random spot near them, and the id is passed so the player
                // faces the NPC on arrival.
                CityHelper.GetRandomPositionAroundNpc(kNPC.id, out kPos);
                SetDestination(kPos, kNPC.id);
            }
        }
    }

    /// <summary>
    /// Called every frame; fires once the player comes within m_fValidNpcInteractDistance of the
    /// pending NPC, then clears the pending id whatever branch ran.
    /// </summary>
    private void UpdateConversation()
    {
        if (m_nCurConvNpcId == -1)
            return;

        CSVNPC.Item NpcItem = CSVNPC.Instance().GetItem(m_nCurConvNpcId);
        if( NpcItem == null )
        {
            return;
        }

        // 是否交互对象
        if (NpcItem.iType == (int)ENPCTYPE.EActivityNPC)
        {
            // Activity NPCs are located from table coordinates, others from their live GameObject;
            // if that object is not found the check waits for a later frame.
            m_kPickNpcPos = new Vector3(NpcItem.fX, NpcItem.fY, NpcItem.fZ);
        }
        else
        {
            GameObject goNpc = CityHelper.GetNpcGo(m_nCurConvNpcId);
            if (goNpc == null)
                return;
            m_kPickNpcPos = goNpc.transform.position;
        }
        float dis = CityHelper.GetHorizontalDistance(Singleton<GameGlobalData>.Instance().GetPlayerPos(), m_kPickNpcPos);

        float fInteractDis = CityHelper.m_fValidNpcInteractDistance;

        if (dis < fInteractDis)
        {
            if (NpcItem == null) return;

            //道宫领取门票供奉仙童的特殊交互
            if (NpcItem.iType == (int)ENPCTYPE.EHolidayTalkNPC)
            {
                // With the 1 s cooldown, a request made at 10.0 s blocks another until after 11.0
                // s; inside the cooldown the pending NPC is still cleared below, so no request is
                // sent.
                if (Time.time - m_fLastGetGiftTime > m_fGetGiftCDTime)
                {
                    m_fLastGetGiftTime = Time.time;
                    //向服务器发请求
                    MessageHelper.Broadcast(MessageName.MN_Holiday_ReqGiftBox, m_nCurConvNpcId);//请求礼包
                }

            }
            else if (NpcItem.iType == (int)ENPCTYPE.EActivityNPC)
            {
                int iActivityID = NpcItem.nActivityID;
                if (Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(iActivityID))
                {
                    CSVActivity.Item activityItem = CSVActivity.Instance().GetItem(iActivityID);
                    if (null != activityItem)
                    {
                        // Jiuyan activities also need the activity object to report itself open;
                        // other activity types open their UI directly.
                        if ((EActivityType)activityItem.nType == EActivityType.EAT_Jiuyan)
                        {
                            SYSActivityJiuyan kActivity = Singleton<SYSActivitySystem>.Instance().GetActivityByType(EActivityType.EAT_Jiuyan) as SYSActivityJiuyan;
                            if (kActivity != null && kActivity.IsJiuyanOpen())
                            {
                                Singleton<UIManager>.Instance().ShowUIByActivity(iActivityID);
                            }
                            else
                            {
                                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Is_Not_Open);
                            }
                        }
                        else
                        {
                            Singleton<UIManager>.Instance().ShowUIByActivity(iActivityID);
                        }
                    }
                    
                }
                else
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Is_Not_Open);
                }
            }
            else
            {
                // Regular NPCs open the conversation screen with the NPC id; if the shown object
                // has no UIScript the screen is closed again.
                UIScript kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CONVERSATION, 0, 0).GetComponent<UIScript>();
                if (kUI != null)
                {
                    kUI.CallMethod("SetParam", m_nCurConvNpcId);
                }
                else
                {
                    Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CONVERSATION);
                }
            }
            m_nCurConvNpcId = -1;
            m_kPickNpcPos = Vector3.zero;
        }
    }

    #endregion

    /// <summary>
    /// Handles a click or held-button pick: ignored while blocking UI is up, then tries an NPC hit
    /// first, then the navmesh layer, then a horizontal plane at the player's height.
    /// </summary>
    private void ProcessPlayerControl()
    {
        if (Singleton<UIManager>.Instance().AnyFullSceenUIOpen())
        {
            return;
        }

        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog, true))
        {
            return;
        }

        if(Singleton<UIManager>.Instance().GetTeamBattleFlag())
        {
            return;
        }
		//語音界面打開
        if(Singleton<UIManager>.Instance().GetChatUIOpenFlag())
        {
            return ;
        }

        // Any manual click ends automatic cross-map path finding.
        Singleton<GameGlobalData>.Instance().SetFindPathState(false);

        BoxCollider box;
        RaycastHit hit = new RaycastHit();
        // A pick landing on a BoxCollider on the NewUI layer belongs to the UI and must not move
        // the player.
        if (UICamera.Raycast(Input.mousePosition, ref hit))
        {
            box = hit.collider.gameObject.GetComponent<BoxCollider>();
            if ( box != null && hit.collider.gameObject.layer == LayerMask.NameToLayer("NewUI"))
            {
                return;
            }
        } 

        // 第一:对话交互者
        Vector3 kPickPos;
        GameObject kNpc;
        if (getPickByNpc( out kPickPos, out kNpc))
        {
            int curNpcID = Singleton<SYSTaskSystem>.Instance().GetNextNPCID();
            int iNpcId = 0;
            if( kNpc == null || kNpc.GetComponent<CP_ConversationNpc>() == null )
            {
                return;
            }

            iNpcId = kNpc.GetComponent<CP_ConversationNpc>().m_nNpcId;

            Vector3 kPos = Vector3.zero;
            // When the clicked NPC is the task system's next NPC, no conversation is queued, but
            // the player still walks to it. m_nCurConvNpcId then keeps its earlier value.
            if (curNpcID != iNpcId)
            {
                m_nCurConvNpcId = iNpcId;
                m_kPickNpcPos = kPickPos;
            }
            // Walking to an NPC on this map clears the global destination map, so no cross-map
            // trip resumes afterwards.
            m_kDestMapID = (int)Game.Instance().GetCurScene();
            SYSAreaPathSystem.Instance().m_kGotoDestMapID = 0;

            CSVNPC.Item iN = CSVNPC.Instance().GetItem(iNpcId);
            if (iN == null)
                return;
            // Holiday and activity NPCs are approached at their exact coordinates; others at a
            // random nearby spot.
            if (iN.iType == (int)ENPCTYPE.EHolidayTalkNPC || iN.iType == (int)ENPCTYPE.EActivityNPC)
            {
                kPos = new Vector3(iN.fX, iN.fY, iN.fZ);
            }
            else
            {
                CityHelper.GetRandomPositionAroundNpc(iNpcId, out kPos);
            }
            SetDestination(kPos, iNpcId);
        }
        else if (getPickByNavMesh(out kPickPos) || getPickByPlane(out kPickPos))
        {
            // A ground click cancels any queued conversation so UpdateConversation does not fire
            // on the way.
            m_nCurConvNpcId = -1;
            SetDestination(kPickPos, 0);
            int iMapId = (int)Game.Instance().GetCurScene();
            m_kDestMapID = iMapId;
            SYSAreaPathSystem.Instance().m_kGotoDestMapID = 0;

            _showPickEffect(kPickPos);
        }
    }

    /// <summary>
    /// Reuses one loaded effect object, moving it 0.1 above the pick point and replaying its
    /// animation.
    /// </summary>
    private void _showPickEffect(Vector3 kPos)
    {
        if (null == m_kPickEffectObj)
            return;

        m_kPickEffectObj.SetActive(true);

        kPos.y = kPos.y + 0.1f;

        m_kPickEffectObj.transform.position = kPos;
        ResourceMgr.ReplayAnimation(m_kPickEffectObj);
    }

    /// <summary>
    /// Casts up to 100 units against layer 12 only; any collider hit there counts as an NPC pick.
    /// </summary>
    private bool getPickByNpc(out Vector3 kPick, out GameObject kNpc)
    {
        if ( Camera.main == null )
        {
            kPick = Vector3.zero;
            kNpc = null;
            return false;
        }

        Ray kMouseDir = Camera.main.ScreenPointToRay(Input.mousePosition);
        int kLayer = 1 << 12;
        RaycastHit hit;

        if (Physics.Raycast(kMouseDir, out hit, 100.0f, kLayer))
        {
            kPick = hit.point;
            kNpc = hit.collider.gameObject;

            // Test statue click
            if (kNpc.name.Contains("statue_"))
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TopCompetitorChampion, 0, 0);
            }
            return true;
        }
        kPick = Vector3.zero;
        kNpc = null;
        return false;
    }

    private bool getPickByNavMesh(out Vector3 kPick)
    {
        if (Camera.main == null)
        {
            kPick = Vector3.zero;
            return false;
        }

        Ray kMouseDir = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Layer 9 is tried second; a hit point there becomes the walk target directly.
        int kLayer = 1 << 9;
        RaycastHit hit;

        if (Physics.Raycast(kMouseDir, out hit, 100.0f, kLayer))
        {
            kPick = hit.point;
            return true;
        }
        kPick = Vector3.zero;
        return false;
    }

    private bool getPickByPlane(out Vector3 kPick)
    {
        if (Camera.main == null)
        {
            kPick = Vector3.zero;
            return false;
        }

        Ray kMouseDir = Camera.main.ScreenPointToRay(Input.mousePosition);
        float distance = 0;
        // Fallback plane through the player's height; Plane.Raycast fails when the ray points away
        // from it or runs parallel.
        Plane kPlane = new Plane(Vector3.up, new Vector3(0, transform.position.y, 0));
        if (kPlane.Raycast(kMouseDir, out distance))
        {
            kPick = kMouseDir.origin + kMouseDir.direction * distance;
            return true;
        }
        kPick = Vector3.zero;
        return false;
    }

    /// <summary>
    /// 当碰到Trigger时调用, 由Trigger调用
    /// </summary>
    /// <param name="eType"></param>
    public void PositionTriger(SimpleTriger.eTrigerType eType)
    {
        switch (eType)
        {
            case SimpleTriger.eTrigerType.TT_TUITU:
                    m_bTuituOpen = true;
                    CheckTuituUIOpen();
                break;
            default:
                break;
        }
    }

    private void CheckTuituUIOpen()
    {
        // Opens tuitu only when no UI is on the stack; otherwise the latch waits for OnUIChange.
        if (Singleton<UIManager>.Instance().GetStackTopUIType() == FULLSCREENUI.UI_NONE
            && m_bTuituOpen)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TUITU, 0, 0);
            m_bTuituOpen = false;
        }
    }

    private void OnUIChange(FULLSCREENUI eUI)
    {
        CheckTuituUIOpen();
    }

    private void OnClick()
    {
        ProcessPlayerControl();
    }

    /// <summary>
    /// With bCheckTime the message goes out only once 3 s have built up and the player has moved;
    /// the counter keeps growing while idle, so after 5 s standing a new move is sent on the next
    /// frame. Without bCheckTime it sends at once.
    /// </summary>
    private void sendMyMovement(float fDelta, bool bCheckTime)
    {
        // 仅大地图使用
        int kMapId = (int)Game.Instance().GetCurScene();
        SceneType eType = Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType(kMapId);
        // Only ST_UNKNOWN scenes report movement; others return before touching the counter.
        if (eType != SceneType.ST_UNKNOWN)
            return;

        if (bCheckTime)
        {
            m_fSendMoveTick += fDelta;

            if (m_fSendMoveTick < 3.0f || !m_bMoved)
                return;

            m_fSendMoveTick = 0.0f;
        }

        m_bMoved = false;

        CSMove kMoveMsg = new CSMove();
        kMoveMsg.prototype = (int)ProtocolType.CS_MOVE;
        kMoveMsg.posx = transform.position.x;
        kMoveMsg.posz = transform.position.z;
        // Carries both the current position and the agent destination, x and z only.
        kMoveMsg.destposx = m_kNavAgent.destination.x;
        kMoveMsg.destposz = m_kNavAgent.destination.z;
        kMoveMsg.mapid = (int)Game.Instance().GetCurScene();
        Game.Instance().GetNetMsgSender().Send(kMoveMsg, ProtocolType.CS_MOVE);
    }

    // 摇杆回调
    private void OnMSGJoystickDrag(Vector2 kPos)
    {
        // Drags under 0.01 are ignored. The target lies half a speed-length ahead: input (1, 0) at
        // speed 8 gives a point 4 units along +x.
        if (kPos.magnitude > 0.01f)
        {
            Vector3 kTargetPos = new Vector3( kPos.x, 0.0f, kPos.y);
            kTargetPos *= m_kNavAgent.speed;
            SetDestination(transform.position + kTargetPos * 0.5f, 0);

            int kMapId = (int)Game.Instance().GetCurScene();
            m_kDestMapID = kMapId;
            SYSAreaPathSystem.Instance().m_kGotoDestMapID = 0;
        }
    }

    /// <summary>
    /// On ST_UNKNOWN maps, places the player by previous and current map, then resumes any
    /// cross-map trip; on other maps it clears the pending trip.
    /// </summary>
    void _setInitPlayerPos()
    {
        int kMapId = (int)Game.Instance().GetCurScene();

        SceneType type = Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType(kMapId);

        // 只对大地图设初识位置
        if (type != SceneType.ST_UNKNOWN)
        {
            SYSAreaPathSystem.Instance().m_iGotoDestNpcId = 0;
            SYSAreaPathSystem.Instance().m_kGotoDestMapID = 0;
            SYSAreaPathSystem.Instance().m_eGotoDesNpcType = ENPCTYPE.None;
            return;
        }

        // 记录当前地图
        Singleton<GameGlobalData>.Instance().SetLastCityMapID(kMapId);

        // The previous map id must be read before SetLastMapID overwrites it.
        int iLastMapId = Singleton<GameGlobalData>.Instance().GetLastMapID();

        Singleton<GameGlobalData>.Instance().SetLastMapID(kMapId);

        SceneType eLastMapType = Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType(iLastMapId);

        Vector3 kInitPos = Vector3.zero;
        NavMeshAgent kNavAgent = gameObject.GetComponent<NavMeshAgent>();
        if (kNavAgent != null)
        {
            // The agent is disabled while the transform is set and enabled again afterwards.
            kNavAgent.enabled = false;
            Debug.LogWarning("get");
        }
        // Spawn points are chosen by the previous map's type, then the current map id, and for map
        // 2 and map 4 also by which map was left.
        switch (eLastMapType)
        {
            case SceneType.ST_OTHER:
            case SceneType.ST_UNKNOWN:
                switch (kMapId)
                {
                    case 3:
                        kInitPos = new Vector3(0.0f, 0.0f, 5.0f);
                        break;
                    case 2:
                        if (iLastMapId == 3)
                            kInitPos = new Vector3(-11.4652f, -0.289f, -26.754f);
                        else if (iLastMapId == 4)
                            kInitPos = new Vector3(24.6072f, -0.502f, 1.91f);
                        else
                            kInitPos = new Vector3(-2.5f, -0.839f, -6.860f);
                        break;
                    case 4:
                        if (iLastMapId == 3)
                            kInitPos = new Vector3(1.668088f, 0.5970812f, -16.43353f);
                        else if (iLastMapId == 2)
                            kInitPos = new Vector3(11.00f, 0.751f, 26.05f);
                        break;
                    default:
                        break;
                }
                break;

            case SceneType.ST_BATTLEFIELD:
            case SceneType.ST_Guild:
            case SceneType.ST_CUPCOUNTRY:
                switch (kMapId)
                {
                    case 3:
                        kInitPos = new Vector3(-10.46968f, -1.184284f, 66.07304f);
                        break;
                    case 2:
                        kInitPos = new Vector3(13.75452f, 0.1040978f, 4.241956f);
                        break;
                    case 4:
                        kInitPos = new Vector3(18.74251f, 0.7690367f, -1.951884f);
                        break;
                    default:
                        break;
                }
                break;
            default:
                Debug.LogError("The last level type error!");
                break;
        }

        // Vector3.zero means no entry matched, for example map 4 entered from neither 3 nor 2, and
        // the player keeps its current position.
        if (kInitPos != Vector3.zero)
            transform.localPosition = kInitPos;
	
        if (kNavAgent != null)
        {
            kNavAgent.enabled = true;
        }
        // 地图跳动
        if (iLastMapId <= 0 ||
            (kMapId != iLastMapId && eLastMapType != SceneType.ST_BATTLEFIELD))
        {
            int destMap = SYSAreaPathSystem.Instance().m_kGotoDestMapID;
            if (destMap > 0)
            {
                // If the destination is still another map, walk to this map's entry toward it and
                // keep path-finding on.
                if (destMap != kMapId)
                {
                    Vector3 enterPos = SYSAreaPathSystem.Instance().GetEnterPos((int)Game.Instance().GetCurScene(), destMap);
                    SetDestination(enterPos);
                    Singleton<GameGlobalData>.Instance().SetFindPathState(true);
                }
                else
                {
                    SceneType type2 = Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType(destMap);
                    if (type2 == SceneType.ST_UNKNOWN)
                    {
                        Vector3 destPos = Vector3.zero;
                        // ENPC targets get a random nearby spot and facing; other types go to
                        // table coordinates without facing.
                        if (SYSAreaPathSystem.Instance().m_eGotoDesNpcType == ENPCTYPE.ENPC)
                        {
                            CityHelper.GetRandomPositionAroundNpc(SYSAreaPathSystem.Instance().m_iGotoDestNpcId, out destPos);
                            SetDestination(destPos, SYSAreaPathSystem.Instance().m_iGotoDestNpcId);
                        }
                        else
                        {
                            int npcId = SYSAreaPathSystem.Instance().m_iGotoDestNpcId;
                            CSVNPC.Item npc = CSVNPC.Instance().GetItem(npcId);
                            if (npc != null)
                            {
                                destPos = new Vector3(npc.fX, npc.fY, npc.fZ);
                                SetDestination(destPos);
                            }
                        }
                        Singleton<GameGlobalData>.Instance().SetFindPathState(true);
                    }
                }
                // Sends immediately, skipping the 3 s throttle, so the server learns the new
                // position right after the map change.
                sendMyMovement(Time.deltaTime, false);
            }
        }
    }
}
