/*
 * Runs the battle screen HUD: it builds one button per red-side warrior (at most five), tracks
 * which warrior is selected and whether its skill can be cast, and sends skill-cast requests
 * through MessageHelper. Awake loads the encourage overlay and sets up the debug, replay/auto and
 * team-chat options. Start lays out the widgets, reads the recorded battle data, applies the saved
 * time scale and picks the normal, replay or team layout. Update keeps the auto button, attribute
 * sprites, exit button and chat panel in step every frame. The m_bCasted flag blocks a second cast
 * until the next battle-frame message clears it, and Time.timeScale is restored in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using sanguoprotocol;

public class UIBattlefield : MonoBehaviour {
    /// <summary>
    /// Sets the length of m_kUIBtn. _cloneAndInitItems separately stops at five items, so lowering
    /// this value alone would make it index past the array.
    /// </summary>
    private const int MAX_BUTTONS = 5; // visible buttons
    private const float m_fAutoFightScale = 1.0f;

    public GameObject m_kObjClose;
    public UITexture m_kTexClose;
    public GameObject m_kObjYuanjun;
    public UITexture m_kTexYuanjun;
    public GameObject m_kObjMorale;
    public GameObject m_kObjWarriors;
    public UIGrid m_kGridWarroirs;
    /// <summary>
    /// The encourage overlay is loaded in Awake. SetDependenceWithUIEncourage caches its morale
    /// label and warrior texture in the two fields below.
    /// </summary>
    private UIBattlefieldEncourage m_kEncourageRoot;
    private UITexture m_kTextureEncourageWarrior;
    private UILabel m_kAddMoraleNum;
    
    public GameObject m_kSkillCastBtn;
    public GameObject m_kSkillFriendCastBtn;
    public UISprite m_kSkillCastBtnBG;
    public GameObject m_kSkillCastBtnFx;
    public GameObject m_kItem;
    public GameObject m_kPanelBase;
    public GameObject m_kObjNormal;
    public GameObject m_kObjReplay;
    public UITexture m_kTexFriendHead;
    /// <summary>
    /// Stays true while the friend button is hidden and its earlier state is held. Only the first
    /// hide after a show takes the snapshot, so repeated hides cannot overwrite it with an
    /// already-hidden state.
    /// </summary>
    private bool m_bRecordSkillBtnStatus = false;
    private bool m_bOldSkillCastBtnStatus = false;
    private bool m_bOldFriendSkillCastBtnStatus = false;
    public UILabel m_kLabelDebugWarriors;
    public UILabel m_kLabEnemyMorale;
    /// <summary>
    /// When true, ShowWarriorsBtnRoot(true) shows the warrior root after a 0.5 s coroutine delay
    /// instead of at once.
    /// </summary>
    public bool bFlagFirstShowBtn = false;

    private bool m_bPauseBattleOpen = false;

    /// <summary>
    /// Needs m_kEncourageRoot to be assigned first. It reparents the overlay under the first
    /// UIPanel found below the first UIAnchor in this object's children, then resets its local
    /// transform so it sits at that panel's origin at scale 1. If either lookup fails, the overlay
    /// stays where it was loaded and an error is logged.
    /// </summary>
    private void SetDependenceWithUIEncourage() {
        m_kAddMoraleNum = m_kEncourageRoot.m_kAddMoraleNum;
        m_kTextureEncourageWarrior = m_kEncourageRoot.m_kTextureEncourageWarrior;

        bool bInvalidFind = true;
        UIAnchor kAnchor = gameObject.GetComponentInChildren<UIAnchor>();
        if (kAnchor != null)
        {
            UIPanel kPanel = kAnchor.gameObject.GetComponentInChildren<UIPanel>();
            if (kPanel != null)
            {
                m_kEncourageRoot.transform.parent = kPanel.gameObject.transform;
                m_kEncourageRoot.transform.localRotation = Quaternion.identity;
                m_kEncourageRoot.transform.localPosition = Vector3.zero;
                m_kEncourageRoot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                bInvalidFind = false;
            }
        }

        if (bInvalidFind)
        {
            Debug.LogError("UIEncourage doesn't find the parent");
        }
    }

    /// <summary>
    /// Runs before the overlay is destroyed in ShowEncourageRoot: it drops the cached child
    /// references and detaches the overlay from this hierarchy.
    /// </summary>
    private void ClearDependenceWithUIEncourage() {
        m_kAddMoraleNum = null;
        m_kTextureEncourageWarrior = null;
        m_kEncourageRoot.transform.parent = null;
    }

    /// <summary>
    /// Each debug-button click adds one. An odd value makes the frame log show each warrior's buff
    /// state; an even value shows the equipment log.
    /// </summary>
    private int m_nLogSwitch = 0;
       
    public GameObject m_kLogBtn;

    //Debug Trigger Info
    public UIEquipmentTriggerInfo m_kEquipTriggerInfo;
    public UIEquipmentTriggerInfo m_kSkillTriggerInfo;

    public GameObject m_kAutoBtn;
    public UILabel m_kLabAutoType;
        
    public Animation m_kAniRotation1;
    public Animation m_kAniRotation2;
    public GameObject m_kBtnExit;
    public GameObject m_kObjWarrior;
    public UIBattleReplay m_kPanelReplay;
    public UIBattleFight m_kPanelNormal;

    private bool m_auto = false;

    /// <summary>
    /// Registers the frame listener, loads and hides the overlay before reparenting it, then
    /// chooses the debug, replay/auto and team-chat setup.
    /// </summary>
    private void Awake()
    {
        MessageHelper.AddListener<int>(MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
        // for gc

        m_kLogBtn.SetActive(false);

        m_kEncourageRoot = ResourceMgr.LoadUIResources("UI/UI_BattlefieldEncourage_Prefab").GetComponent<UIBattlefieldEncourage>();
        m_kEncourageRoot.gameObject.SetActive(false);

        m_kSkillCastBtnFx.SetActive(false);

        SetDependenceWithUIEncourage();

        // Debug controls exist only on a LAN connection. The morale label is shown at once, while
        // the warrior log label stays hidden until the log button is clicked.
        if (SYSServerSystem.Instance().BeConnectLan) {
            m_kLabelDebugWarriors.text = string.Empty;
            m_kLabEnemyMorale.text = string.Empty;
            m_kLabelDebugWarriors.gameObject.SetActive(false);
            m_kLabEnemyMorale.gameObject.SetActive(true);
            m_kLogBtn.SetActive(true);           

            UIEventListener.Get(m_kLogBtn).onClick += OnDebug;
        } else {
            m_kLabelDebugWarriors.gameObject.SetActive(false);
            m_kLabEnemyMorale.gameObject.SetActive(false);
            m_kLogBtn.SetActive(false);
        }
        // Replay and auto modes grey out the cast button and disable the colliders. m_kItem is the
        // template that Start clones, so every cloned warrior item is created with its collider
        // already disabled.
        if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY)
             || Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_AUTO)) {
            m_kSkillCastBtnBG.spriteName = "button_1";
            m_kSkillCastBtnFx.SetActive(false);
            m_kSkillCastBtn.GetComponent<Collider>().enabled = false;
            m_kItem.GetComponent<Collider>().enabled = false;
            m_kSkillFriendCastBtn.GetComponent<Collider>().enabled = false;
        }
        m_bPauseBattleOpen = SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_PauseBattle, false);
        // OnDestroy removes the chat listener only under this same team-battle check, so the
        // condition must still give the same answer when the object is destroyed.
        if(Singleton<SYSBuzhen>.Instance().IsTeamBattleType()) {
            m_kBtnChat.SetActive(true);
            MessageHelper.AddListener<int>(MessageName.MN_GetNewChatMsg, CreatGeneralTeamChat);
            UIEventListener.Get(m_kBtnChat).onClick = OnChat;
        }
        else {
            m_kBtnChat.SetActive(false);
        }
    }
    /// <summary>
    /// Ignores every chat type except team fight. The mini panel is created once, under the normal
    /// panel at (-250,140,-10); later messages find it already present and do nothing. Update keeps
    /// its x pinned at -250.
    /// </summary>
    private void CreatGeneralTeamChat(int nType) {
        if (nType != (int)EChatMsgType.CMT_TeamFight) {
            return;
        }
        if (m_kObjGeneralTeamChat == null) {
            m_kObjGeneralTeamChat = Singleton<UIManager>.Instance().GetGeneralTeamChatMiniPanel(m_kPanelNormal.gameObject); ;
            m_kScriptGeneralTeamChatMiniPanel = m_kObjGeneralTeamChat.GetComponent<UIGeneralTeamChatMiniPanel>();
            m_kObjGeneralTeamChat.transform.localPosition = new Vector3(-250,140,-10);
        }

    }
    
    private void OnChat(GameObject kGo) {
        Singleton<UIManager>.Instance().ShowTeamFightChat();
    }

    /// <summary>
    /// Demo mode forces the overlay hidden. With bDestroy, the overlay is hidden, detached and
    /// destroyed, the field is nulled, unused assets are unloaded and a GC pass runs; every call
    /// after that returns early. The value picks a success texture: 1 gives the small one, 2 the
    /// normal one, 3 or 4 the big one. Any other value, such as 0 or 5, leaves the texture as it
    /// was. For example, 3 loads the big texture, sets it to bShow and resizes it pixel-perfect.
    /// </summary>
    public void ShowEncourageRoot(bool bShow, int iAddMoraleValue, bool bDestroy = false)
    {
        if (Singleton<SYSBattleSystem>.Instance().m_bDemon) { //非演示
            bShow = false;
        }
        if (m_kEncourageRoot != null)
        {
            m_kEncourageRoot.gameObject.SetActive(bShow);
            if (bDestroy)
            {
                ClearDependenceWithUIEncourage();
                Destroy(m_kEncourageRoot);
                m_kEncourageRoot = null;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }
        }
        if (m_kEncourageRoot == null)
        {
            return;
        }
        // The number is written even when bShow is false, so a later show displays the latest
        // value.
        m_kAddMoraleNum.text = iAddMoraleValue.ToString();
        string strSprName = null;
        switch (iAddMoraleValue)
        {
            case 1:
                strSprName = "UI/Battlefield/BattleSmallSuccess_Tex";
                break;
            case 2:
                strSprName = "UI/Battlefield/BattleSuccess_Tex";
                break;
            case 3:
            case 4:
                strSprName = "UI/Battlefield/BattleBigSuccess_Tex";
                break;
        }
        if (strSprName != null)
        {
            RenderUtility.LoadUITexture(m_kEncourageRoot.m_kSuccess, strSprName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT, "Common/Bg/Transparent");
            m_kEncourageRoot.m_kSuccess.gameObject.SetActive(bShow);
            m_kEncourageRoot.m_kSuccess.MakePixelPerfect();
        }
    }

    public void ShowMoraleBar(bool bShow) {
        if (Singleton<SYSBattleSystem>.Instance().m_bDemon) {//非演示
            bShow = false;
        }
        m_kObjMorale.SetActive(bShow);
    }

    /// <summary>
    /// Stopping the coroutine first lets a hide cancel a pending delayed show. WaitForSeconds uses
    /// scaled time, so at x2 speed the 0.5 s delay takes 0.25 s of real time.
    /// </summary>
    public void ShowWarriorsBtnRoot(bool bShow) {
        if (Singleton<SYSBattleSystem>.Instance().m_bDemon) {//非演示
            bShow = false;
        }
        if (bShow && bFlagFirstShowBtn) {
            StopCoroutine("ShowWarriorsBtn");
            StartCoroutine("ShowWarriorsBtn");
        } else {
            StopCoroutine("ShowWarriorsBtn");
            m_kObjWarriors.SetActive(bShow);
        }
    }

    IEnumerator ShowWarriorsBtn() {
        yield return new WaitForSeconds(0.5f);
        m_kObjWarriors.SetActive(true);
    }

    /// <summary>
    /// Only the friend button is hidden and restored here. A show puts it back to the state
    /// snapshotted at the first hide. InitFriendSkillButton seeds that snapshot as true, so a show
    /// before any hide still displays the friend button.
    /// </summary>
    public void ShowSkillCastBtnRoot(bool bShow) {
        if (Singleton<SYSBattleSystem>.Instance().m_bDemon) {//非演示
            bShow = false;
        }
        if (!bShow) {
            if (!m_bRecordSkillBtnStatus) {
                m_bOldSkillCastBtnStatus = m_kSkillCastBtn.activeSelf;
                m_bOldFriendSkillCastBtnStatus = m_kSkillFriendCastBtn.activeSelf;
                m_bRecordSkillBtnStatus = true;
            }

            if (m_kSkillFriendCastBtn.activeSelf) {
                m_kSkillFriendCastBtn.SetActive(false);
            }
        }
        else {
            if (m_kSkillFriendCastBtn.activeSelf != m_bOldFriendSkillCastBtnStatus) {
                m_kSkillFriendCastBtn.SetActive(m_bOldFriendSkillCastBtnStatus);
            }

            m_bRecordSkillBtnStatus = false;
        }
    }

    /// <summary>
    /// The close button is placed at GetCommOffset(true) plus half its texture's x scale.
    /// m_kObjYuanjun is placed at GetCommOffset(false) minus half its texture's x scale plus 1. The
    /// warrior root is placed at GetCommOffset(true).
    /// </summary>
    private void Start()
    {
        float fOffset = SYSInfoSystem.Instance().GetCommOffset(true) + m_kTexClose.transform.localScale.x / 2.0f;
        m_kObjClose.transform.localPosition = new Vector3(fOffset, m_kObjClose.transform.localPosition.y, m_kObjClose.transform.localPosition.z);
        
        fOffset = SYSInfoSystem.Instance().GetCommOffset(false) - m_kTexYuanjun.transform.localScale.x / 2.0f + 1.0f;
        m_kObjYuanjun.transform.localPosition = new Vector3(fOffset, m_kObjYuanjun.transform.localPosition.y, m_kObjYuanjun.transform.localPosition.z);

        fOffset = SYSInfoSystem.Instance().GetCommOffset(true);
        m_kObjWarriors.transform.localPosition = new Vector3(fOffset, m_kObjWarriors.transform.localPosition.y, m_kObjWarriors.transform.localPosition.z);

        _cloneAndInitItems();
                
        // m_kData must be read before InitTimesScale, which checks its battle type.
        m_kData = Singleton<SYSBattleSystem>.Instance().GetRecordBattleData();
        InitTimesScale();

        UIEventListener.Get(m_kSwitchTimeSpeed).onClick += OnSwitchTimeScale;
        UIEventListener.Get(m_kSwitchTimeSpeed2).onClick += OnSwitchTimeScale;

        UIEventListener.Get(m_kSkillCastBtn).onClick += OnSkillBtnClick;
        UIEventListener.Get(m_kAutoBtn).onClick += OnAutoClick;
        UIEventListener.Get(m_kBtnExit).onClick += OnExit;
        UIEventListener.Get(m_kSkillFriendCastBtn).onClick += OnSkillFriendClick;

        // Uses assignment rather than +=, so any earlier click handler on these buttons is
        // replaced.
        for (int i = 0; i < m_kBtnAttrChangeList.Count; i++) {
            UIEventListener.Get(m_kBtnAttrChangeList[i]).onClick = OnChangeAttr;
        }
        m_eType = Singleton<SYSBattleSystem>.Instance().GetBattleAttrType();

        // Clears any result left over from the previous battle.
        Singleton<SYSBattleSystem>.Instance().m_kBattleResult = null;
        _loadEncourageWarrior();

        if (!PlayerData.Instance().IsGuideFinish(0)) {
            MessageHelper.AddListener<int>(MessageName.MN_StoryIDChanged, OnStroyChanged);
        }

        InitFriendSkillButton();

        // Demo mode hides both panels. A team battle uses the normal panel plus the team view,
        // with the warrior object hidden. Replay and auto use the replay panel and the comment
        // overlay, with the morale bar hidden. Every other case uses the normal panel with
        // warriors.
        if (!Singleton<SYSBattleSystem>.Instance().m_bDemon) {
            if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1)) {
                m_kObjNormal.SetActive(true);
                m_kObjReplay.SetActive(false);
                m_kObjWarrior.gameObject.SetActive(false);
                m_kPanelReplay.gameObject.SetActive(false);
                m_kPanelNormal.SetData();
                ShowTeamView();
            }
            else if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY)
                     || Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_AUTO)) {//回放 play back
                m_kObjNormal.SetActive(false);
                m_kObjReplay.SetActive(true);
                InitComment();
                m_kPanelReplay.SetData();
                m_kPanelNormal.gameObject.SetActive(false);
                m_kObjMorale.SetActive(false);
            }
            else {
                m_kObjNormal.SetActive(true);
                m_kObjReplay.SetActive(false);
                m_kObjWarrior.gameObject.SetActive(true);
                m_kPanelReplay.gameObject.SetActive(false);
                m_kPanelNormal.SetData();
            }
        }
        else {
            m_kPanelReplay.gameObject.SetActive(false);
            m_kPanelNormal.gameObject.SetActive(false);
        }
        RefreshAutoState();
        RefreshAttrState();

        // In replay, the close button is shown only when the record-center flag is set. Auto mode
        // hides it, and every other mode shows it.
        if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY)) {
            m_kObjClose.SetActive(Singleton<SYSBattleSystem>.Instance().GetRecordCenterFlag());
        }
        else if(Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_AUTO)){
            m_kObjClose.SetActive(false);
        }
        else {
            m_kObjClose.SetActive(true);
        }
    }
    /// <summary>
    /// Maps speed levels to multipliers; only levels 1 and 2 exist. Dictionary.Add throws on a
    /// duplicate key, so this may run only once per instance.
    /// </summary>
    void initTimeScaleDic() {
        timeScaleRateDic.Add(1, 1.0f);
        timeScaleRateDic.Add(2, 2.0f);
    }
    private Dictionary<int, float> timeScaleRateDic = new Dictionary<int, float>();
    /// <summary>
    /// Assumes Time.timeScale currently holds the level-1 multiplier. changeTimeSpeed divides by
    /// the multiplier of this level.
    /// </summary>
    private int timeScaleLevel = 1;//default
    
    /// <summary>
    /// Any unknown level falls back to 1, so stepping past 2 wraps around. The current multiplier
    /// is divided out before the target one is applied, which keeps any other factor in
    /// Time.timeScale. Example: at 1.0 and level 1, going to level 2 gives 1/1*2 = 2. The next
    /// click asks for level 3, which falls back to 1 and gives 2/2*1 = 1. The level is saved to
    /// SYSBattleSystem so the next battle reuses it.
    /// </summary>
    void changeTimeSpeed(int targetLevel) {
        if (!timeScaleRateDic.ContainsKey(targetLevel)) {
            targetLevel = 1;
        }

        Time.timeScale /= timeScaleRateDic[timeScaleLevel];
        Time.timeScale *= timeScaleRateDic[targetLevel];
        timeScaleLevel = targetLevel;
        Singleton<SYSBattleSystem>.Instance().BattleSpeedLevel = timeScaleLevel;
        m_kLabTimeSpeed.text = "x" + timeScaleRateDic[targetLevel];
        m_kLabTimeSpeed2.text = "x" + timeScaleRateDic[targetLevel];
    }

    /// <summary>
    /// Time.timeScale as it was on entry; OnDestroy restores it.
    /// </summary>
    float timeScaleLogin;
    
    /// <summary>
    /// If the speed feature is locked, the buttons are hidden and the time scale is left as it was.
    /// Guild and Global battles force 1.0 while timeScaleLevel stays 1. The record-center branch
    /// applies the saved level again and shows the buttons, even in those battle types. When both
    /// branches run, the second call changes nothing: level 2 to 2 gives 2/2*2.
    /// </summary>
    void InitTimesScale() {
        timeScaleLogin = Time.timeScale;
        initTimeScaleDic();        
        if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Battle_Speed, true)) {
            m_kSwitchTimeSpeed.SetActive(false);
            m_kSwitchTimeSpeed2.SetActive(false);
            return;
        }

        if (m_kData.type == (int)EBattleType.EBT_Guild
                || m_kData.type == (int)EBattleType.EBT_Global) {
            m_kSwitchTimeSpeed.SetActive(false);
            m_kSwitchTimeSpeed2.SetActive(false);
            Time.timeScale = 1.0f;
        }
        else {            
            changeTimeSpeed(Singleton<SYSBattleSystem>.Instance().BattleSpeedLevel);            
            m_kSwitchTimeSpeed.SetActive(true);
            m_kSwitchTimeSpeed2.SetActive(true);
        }
        //replay
        if (Singleton<SYSBattleSystem>.Instance().GetRecordCenterFlag()) {
            changeTimeSpeed(Singleton<SYSBattleSystem>.Instance().BattleSpeedLevel);            
            m_kSwitchTimeSpeed.SetActive(true);
            m_kSwitchTimeSpeed2.SetActive(true);
        }
    }
    /// <summary>
    /// Each click steps up one level; changeTimeSpeed's fallback wraps it back to 1.
    /// </summary>
    void OnSwitchTimeScale(GameObject go) {
        changeTimeSpeed(timeScaleLevel + 1);
    }

    /// <summary>
    /// Invoke delays by scaled time, so the speed level stretches or shortens the 1.5 s delay.
    /// </summary>
    private void OnStroyChanged(int nCurId) {
        if (nCurId == 11) {
            Invoke("Guide_Cam", 1.5f);
        }
    }

    private void Guide_Cam() {
    }

    /// <summary>
    /// Restoring timeScaleLogin also undoes any speed multiplier set during the battle.
    /// </summary>
    private void OnDestroy() {
        MessageHelper.RemoveListener<int>(MessageName.MN_StoryIDChanged, OnStroyChanged);

        MessageHelper.RemoveListener<int>(MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
        // for gc
        Time.timeScale = timeScaleLogin;
        if (Singleton<SYSBuzhen>.Instance().IsTeamBattleType()) {
            MessageHelper.RemoveListener<int>(MessageName.MN_GetNewChatMsg, CreatGeneralTeamChat);
        }
    }

    /// <summary>
    /// The friend warrior is the first warrior of the neutral side, or -1 if there is none, in
    /// which case the button is hidden. The portrait loads unless the icon lookup returns "none".
    /// When a friend exists, one cast is allowed and the restore snapshot is marked visible.
    /// </summary>
    private void InitFriendSkillButton() {
        WarriorList pkList = Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Neutral);
        m_nFriendWarrior = -1;
        if (pkList != null) {
            Warrior pkWarrior = pkList.GetWarriorAt(0);
            if (pkWarrior != null) {
                m_nFriendWarrior = pkWarrior.GetGlobalIndex();
            }
        }
        string strIcon = CSVUtility.GetWarriorBitIconPortrait(Singleton<SYSFriendSystem>.Instance().GettLastBattleFriendCardID());
        if (strIcon != "none") {
            RenderUtility.LoadUITexture(m_kTexFriendHead, strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP, "Common/Bg/Transparent");
        }
        if (m_nFriendWarrior == -1) {
            m_kSkillFriendCastBtn.SetActive(false);
        }
        else {
            m_bCanCastFriendSkill = true;
            m_bOldFriendSkillCastBtnStatus = true;
            m_kSkillFriendCastBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Clones the template once per red warrior, up to five, in the dictionary's value order. Each
    /// clone sits 110 units below the previous one, starting at the template's position, so the
    /// third sits 220 below it. The slot in m_kUIBtn is the clone's order. Afterwards the template
    /// is destroyed and the grid is flagged to reposition its children.
    /// </summary>
    private void _cloneAndInitItems() {
        int nWarriorCount = Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).GetWarriorCount();
        nWarriorCount = Mathf.Min(nWarriorCount, 5);
        Vector3 vecItem = m_kItem.transform.localPosition;
        float fOffsetY = 110.0f;
        int nCounter = 0;
 
        foreach(Warrior kWarrior in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors.Values)
        {
            GameObject kNewItem = NGUITools.AddChild(m_kGridWarroirs.gameObject, m_kItem);
            kNewItem.gameObject.SetActive(true);

            m_kUIBtn[nCounter] = kNewItem.GetComponent<UIBattlefieldBtnItem>();
            m_kUIBtn[nCounter].SetGlobalIndex(kWarrior.GetGlobalIndex());

            m_kUIBtn[nCounter].transform.localPosition = vecItem + Vector3.down * fOffsetY * nCounter;
            
            // Because the increment comes first, nCounter equals the number of items made when it
            // is compared.
            if (++nCounter >= nWarriorCount)
            {
                break;
            }
        }

        Object.Destroy(m_kItem);
        m_kGridWarroirs.repositionNow = true;
    }

    /// <summary>
    /// Clicking the same warrior with the same cast flag again works as a deselect: the button is
    /// greyed and target monitoring stops. Otherwise the cast button's look follows bCanCastSkill,
    /// the friend button is restored, the selection is stored and its targets are monitored.
    /// MN_SelectWarrior is broadcast only when the warrior can cast.
    /// </summary>
    public void WarriorBtnClick(int nIndex, bool bCanCastSkill, int fNeedMorale) {
        if(m_nSelectedWarrior == nIndex && m_bCanCastSkill == bCanCastSkill) {
            m_nSelectedWarrior = -1;
            m_bCanCastSkill = false;
            m_kSkillCastBtnBG.spriteName = "button_1";
            m_kSkillCastBtnFx.SetActive(false);
            Game.Instance().GetBattlefield().m_kSkillTargetsUpdater.SetMornitorWarriorID(-1);

            return;
        }

        if (bCanCastSkill) {
            m_kSkillCastBtnBG.spriteName = "button_0";
            m_kSkillCastBtnFx.SetActive(true);
        }
        else {
            m_kSkillCastBtnBG.spriteName = "button_1";
            m_kSkillCastBtnFx.SetActive(false);
        }
        ShowSkillCastBtnRoot(true);
        m_nSelectedWarrior  = nIndex;
        m_bCanCastSkill     = bCanCastSkill;
 
        Game.Instance().GetBattlefield().m_kSkillTargetsUpdater.SetMornitorWarriorID(nIndex);
        if (bCanCastSkill) {
            MessageHelper.Broadcast<bool>(MessageName.MN_SelectWarrior, true);
        }
    }

    private bool m_bCasted = false;
    /// <summary>
    /// Ignored once the logic DLL reports the battle finished, or after a cast in the current
    /// frame. The button slot is taken as m_nSelectedWarrior - 1, so the index passed to
    /// WarriorBtnClick must be one more than the item's slot; for example, index 1 refers to
    /// m_kUIBtn[0].
    /// </summary>
    public void OnSkillBtnClick(GameObject kGo) {
        if (LogicDllInterface.GetBattleFinished() != 0 || m_bCasted) {
            return;
        }

        if (m_bCanCastSkill) {
            MessageHelper.Broadcast<int>(MessageName.MN_RequestSkillCast, m_nSelectedWarrior);
            m_kSkillCastBtnBG.spriteName = "button_1";
            m_kSkillCastBtnFx.SetActive(false);
            m_kUIBtn[m_nSelectedWarrior - 1].setSkillPanelIn();
            Game.Instance().GetBattlefield().m_kSkillTargetsUpdater.SetMornitorWarriorID(-1);
            Game.Instance().GetBattlefield().m_kSkillTargetsUpdater.ClearAll();
            m_nSelectedWarrior = -1;
            m_bCanCastSkill = false;
            MessageHelper.Broadcast<bool>(MessageName.MN_SelectWarrior, false);
            // Blocks both cast buttons until OnMSGBattleFrameChanged clears the flag.
            m_bCasted = true;
        }
    }

    private int m_nFriendWarrior = -1;
    /// <summary>
    /// Only InitFriendSkillButton sets m_bCanCastFriendSkill to true, so the friend skill can be
    /// cast once per battle screen.
    /// </summary>
    private void OnSkillFriendClick(GameObject kGo) {
        if (LogicDllInterface.GetBattleFinished() != 0 || m_bCasted) {
            return;
        }
        if (!m_bCanCastFriendSkill) {
            return;
        }
        MessageHelper.Broadcast<int>(MessageName.MN_RequestSkillCast, m_nFriendWarrior);
        m_kSkillFriendCastBtn.SetActive(false);
        m_bCanCastFriendSkill = false;
        m_bCasted = true;
    }

    /// <summary>
    /// Depends on m_kTextureEncourageWarrior, which SetDependenceWithUIEncourage cached in Awake.
    /// </summary>
    private void _loadEncourageWarrior() {
        int iCharAvatar = PlayerData.Instance().GetCharAvatarID();
        string strIcon = SYSInfoSystem.Instance().GetCharBigTexName(iCharAvatar);
        RenderUtility.LoadUITexture(m_kTextureEncourageWarrior, strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT, "Common/Bg/Transparent");
    }

    /// <summary>
    /// In manual mode, the auto button mirrors the morale bar's visibility; in every other mode it
    /// stays hidden. The attribute type is polled because OnChangeAttr only tells the battle
    /// system, so the sprites refresh here when the type changes. The exit button follows the
    /// warrior root, and the chat panel's x is held at -250.
    /// </summary>
    private void Update() {
        if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_MANUAL)) {
            if(m_kAutoBtn.gameObject.activeSelf != m_kObjMorale.activeSelf) {
                m_kAutoBtn.gameObject.SetActive(m_kObjMorale.activeSelf);
            }
        }
        else {
            if (m_kAutoBtn.gameObject.activeSelf) {
                m_kAutoBtn.gameObject.SetActive(false);
            }
        }
        if (m_eType != Singleton<SYSBattleSystem>.Instance().GetBattleAttrType()) {
            m_eType = Singleton<SYSBattleSystem>.Instance().GetBattleAttrType();
            RefreshAttrState();
        }
        m_kBtnExit.gameObject.SetActive(m_kObjWarriors.gameObject.activeSelf);
        RefreshAutoText();

        if (m_kObjGeneralTeamChat != null) {
            Vector3 pos = m_kObjGeneralTeamChat.transform.localPosition;
            if (pos.x != -250) {
                m_kObjGeneralTeamChat.transform.localPosition = new Vector3(-250, m_kObjGeneralTeamChat.transform.localPosition.y, m_kObjGeneralTeamChat.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// 设置属性buton状态
    /// </summary>
    private void RefreshAttrState() {
        // Every sprite in the list gets the same name.
        for(int i=0;i < m_kSprAttrChangeList.Count;i++) {
            m_kSprAttrChangeList[i].spriteName = GetBattleAttrTypeSprite();
        }
    }
    /// <summary>
    /// EBAT_Wu maps to bt_Attr1; every other type maps to bt_Attr2.
    /// </summary>
    private string GetBattleAttrTypeSprite() {
        EBattleAttrType eType = m_eType;
        switch (eType) {
            case EBattleAttrType.EBAT_Wu:
                return "bt_Attr1";
            default:
                return "bt_Attr2";
        }
    }

    /// <summary>
    /// m_bCasted is reset before the LAN check, so casting unlocks on every frame in every build.
    /// The rest builds the LAN debug text, red side first and then blue, skipping warriors that are
    /// not found and dead creatures.
    /// </summary>
    private void OnMSGBattleFrameChanged(int nFrame) {
        m_bCasted = false;  //受击烧技能执行后无法更改
        if (!SYSServerSystem.Instance().BeConnectLan) {
            return;
        }
        string strLog = "[FF0000]Warrios:[-]\n";
        foreach (int ID in Singleton<SYSBattleSystem>.Instance().GetSideGids(ESide.SIDE_Red)) {
            string strBuff = string.Empty;
            Warrior kWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(ID);
            if(null == kWarrior) {
                continue;
            }
            if(kWarrior.IsCreature() && kWarrior.m_bWarriorDead) {
                continue;
            }
            WarriorData kData = kWarrior.GetData();
            // An odd m_nLogSwitch shows this warrior's buffs. An even value repeats the same
            // equipment log for every warrior.
            if ((m_nLogSwitch % 2) != 0) {
                strBuff = Game.Instance().GetBattlefield().GetWarrirorsBuffStateDebug(kWarrior.GetGlobalIndex());
            }
            else {
                strBuff = Singleton<SYSBattleSystem>.Instance().GetEquipLog();
            }
            strLog += "Index:[00FF00]" + kWarrior.GetGlobalIndex() + "-" + kWarrior.GetName() + "[-] life:[00FF00]" + kData.m_nLifeRound + "[-] 兵:[00FF00]" + (int)kData.m_fHP + "[-] pos:" + kWarrior.GetPos() + "\n" + strBuff + "\n";
        }
        strLog += "\n[FF0000]Enemy:[-]\n";
        foreach (int ID in Singleton<SYSBattleSystem>.Instance().GetSideGids(ESide.SIDE_Blue)) {
            string strBuff = string.Empty;
            Warrior kWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(ID);
            if(null == kWarrior) {
                continue;
            }
            if(kWarrior.IsCreature() && kWarrior.m_bWarriorDead) {
                continue;
            }
            WarriorData kData = kWarrior.GetData();
            if ((m_nLogSwitch % 2) != 0) {
                strBuff = Game.Instance().GetBattlefield().GetWarrirorsBuffStateDebug(kWarrior.GetGlobalIndex());
            }
            else {
                strBuff = Singleton<SYSBattleSystem>.Instance().GetEquipLog();
            }
            strLog += "ID:[00FF00]" + kWarrior.GetGlobalIndex() + "-" + kWarrior.GetName() + "[-] life:[00FF00]" + kData.m_nLifeRound + "[-] 兵:[00FF00]" + (int)kData.m_fHP + "[-] pos:" + kWarrior.GetPos() + "\n" + strBuff + "\n";
        }

        string strLog2 = Singleton<SYSBattleSystem>.Instance().GetPassiveLog();
        m_kLabelDebugWarriors.text = strLog + strLog2;
        m_kLabEnemyMorale.text = LogicDllInterface.GetMorale(1).ToString();
    }
       
    /// <summary>
    /// Works only in manual mode. After toggling, player 0's manual flag is set to 1 when auto is
    /// on and 0 when it is off.
    /// </summary>
    private void OnAutoClick(GameObject go) {
        if (!Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_MANUAL))
            return;
        Singleton<SYSBattleSystem>.Instance().SwitchAuto(true);
        LogicDllInterface.SetPlayerManual(0, !Singleton<SYSBattleSystem>.Instance().GetAuto(true) ? 0 : 1);
        RefreshAutoState();
    }

    /// <summary>
    /// Both animations are played in either state. Speed 1 makes them spin while auto is on; speed
    /// 0 freezes them.
    /// </summary>
    void RefreshAutoState() {
        if (Singleton<SYSBattleSystem>.Instance().GetAuto(true) == true)//自动战斗
        { 
            m_kAniRotation1["UI_Icon_Rotation1"].speed = 1.0f;
            m_kAniRotation2["UI_Icon_Rotation2"].speed = 1.0f;
            m_kAniRotation1.Play();
            m_kAniRotation2.Play();    
            m_kLabAutoType.text = ConstString.UI_BattleInfo03;                   
        } else {
            m_kAniRotation1["UI_Icon_Rotation1"].speed = 0.0f;
            m_kAniRotation2["UI_Icon_Rotation2"].speed = 0.0f;
            m_kAniRotation1.Play();
            m_kAniRotation2.Play();    
            m_kLabAutoType.text = ConstString.UI_BattleInfo02;           
       }
    }
    public GameObject m_kObjText;
    public GameObject m_kObjSpeedText;
    /// <summary>
    /// Both text objects are hidden while the battlefield reports fighting as paused.
    /// </summary>
    void RefreshAutoText() {
        m_kObjText.SetActive(!Game.Instance().GetBattlefield().m_bFightingIsPausing);
        m_kObjSpeedText.SetActive(!Game.Instance().GetBattlefield().m_bFightingIsPausing);
    }

    /// <summary>
    /// Does nothing in demo mode. Replay shows the base message. Activity, arena PVP/PVE and
    /// cupcountry PVP battles get an extra warning appended. Each new box is moved -1 in z and has
    /// its own confirm and cancel handlers attached.
    /// </summary>
    private void OnExit(GameObject kGo) {
        if (!Singleton<SYSBattleSystem>.Instance().m_bDemon) {
            if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY)) {
                GameObject kMessageBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_BattleInfo04);
                kMessageBox.gameObject.transform.localPosition += new Vector3(0, 0, -1);
                kMessageBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmExitBattle;
                kMessageBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
            }
            else {
                string warningMessage = ConstString.UI_BattleInfo04;

                switch (m_kData.type) {
                    case (int)EBattleType.EBT_Activity:
                    case (int)EBattleType.EBT_Arena_PVP:
                    case (int)EBattleType.EBT_Arena_PVE:
                    case (int)EBattleType.EBT_Cupcountry_PVP:
                        warningMessage += ConstString.UI_BattleInfo05;
                        break;
                }

                GameObject kMessageBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(warningMessage);
                kMessageBox.gameObject.transform.localPosition += new Vector3(0, 0, -1);
                kMessageBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmExitBattle;
                kMessageBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;                
            }
        }
    }
    
    /// <summary>
    /// Replay returns to the last city scene. Otherwise the end of the battle is requested with the
    /// recorded type, and nothing happens if no data was recorded.
    /// </summary>
    private void OnConfirmExitBattle() {
        if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY)) {
            Game.Instance().LoadLastCityScene();
        } else  if(m_kData != null) {
            Singleton<SYSBattleSystem>.Instance().OnReqEndBattle((EBattleType)m_kData.type);
        }
    }

    /// <summary>
    /// Returns zero when the first button slot is empty. Otherwise it climbs toward the first
    /// ancestor with a UIPanel, adding each local position and then scaling the sum by the new
    /// node's localScale; rotation is ignored. Example: a button at x=10 under a parent at x=5 with
    /// scale 2, under a panel with scale 1, gives 10*2=20, then (20+5)*1=25. The node must sit
    /// under a UIPanel, or tf becomes null.
    /// </summary>
    public Vector3 GetSkillGuideButton1() {
        Vector3 p = Vector3.zero;
        if (m_kUIBtn[0] == null)
        {
            return p;
        }
        Transform tf = m_kUIBtn[0].transform;
        while (tf.GetComponent<UIPanel>() == null) {
            p += tf.localPosition;
            tf = tf.parent;
            p = Vector3.Scale(p, tf.localScale);
        }
        return p;
    }

    /// <summary>
    /// Uses the same climb as GetSkillGuideButton1, for the cast button, with the same UIPanel
    /// requirement.
    /// </summary>
    public Vector3 GetSkillGuideButton2() {
        Vector3 p = Vector3.zero;
        Transform tf = m_kSkillCastBtn.transform;
        while (tf.GetComponent<UIPanel>() == null) {
            p += tf.localPosition;
            tf = tf.parent;
            p = Vector3.Scale(p, tf.localScale);
        }
        return p;
    }

    /// <summary>
    /// Shows or hides both debug labels together and flips the odd/even log source on every click.
    /// </summary>
    private void OnDebug(GameObject kGo) {
        if (kGo == m_kLogBtn) {
            if (m_kLabelDebugWarriors.gameObject.activeSelf) {
                m_kLabelDebugWarriors.gameObject.SetActive(false);
                m_kLabEnemyMorale.gameObject.SetActive(false);
            } else {
                m_kLabelDebugWarriors.gameObject.SetActive(true);
                m_kLabEnemyMorale.gameObject.SetActive(true);
            }
            m_nLogSwitch++;
        }
    }
    private void OnCloseAskUI() {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Only asks the battle system to switch the type; Update notices the change and refreshes the
    /// sprites.
    /// </summary>
    private void OnChangeAttr(GameObject kGo) {
        Singleton<SYSBattleSystem>.Instance().SetBattleAttrType();        
    }


    /// <summary>
    /// Start calls this for both replay and auto, but the comment prefab loads only in replay,
    /// under the base panel at z -10.
    /// </summary>
    private void InitComment() {
        if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY)) {
            Singleton<SYSBattleSystem>.Instance().InitBattleComment();
            GameObject go = ResourceMgr.LoadUIResources("UI/UI_Comment_Prefab");
            go.transform.parent = m_kPanelBase.transform;
            go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            go.transform.localPosition = new Vector3(0, 0, -10);
        }
    }

    public List<GameObject> m_kBtnAttrChangeList;
    public List<UISprite> m_kSprAttrChangeList;

    // 属性类型
    private EBattleAttrType m_eType;

    /// <summary>
    /// Read in Start; InitTimesScale and OnExit use its type, and OnConfirmExitBattle checks it for
    /// null.
    /// </summary>
    private BattleData m_kData;

    public GameObject m_kBtnChat;
    private UIGeneralTeamChatMiniPanel m_kScriptGeneralTeamChatMiniPanel;
    private GameObject m_kObjGeneralTeamChat;
    /// <summary>
    /// Whether the currently selected warrior can cast; paired with m_nSelectedWarrior for
    /// WarriorBtnClick's deselect test.
    /// </summary>
    private bool m_bCanCastSkill = false;
    private bool m_bCanCastFriendSkill = false;

    public GameObject m_kSwitchTimeSpeed;
    public GameObject m_kSwitchTimeSpeed2;
    public UILabel m_kLabTimeSpeed;
    public UILabel m_kLabTimeSpeed2;
    public static float Speed = 2.0f;

    /// <summary>
    /// Keeps the prefab's own x and y, sets z to 0 and scale to 1 under the normal panel.
    /// </summary>
    private void ShowTeamView() {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_GeneralTeam_BATTLEFIELD_Prefab");
        go.transform.parent = m_kPanelNormal.transform;
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0);
        go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Field initializers run when the component instance is created, before Awake, so this reads
    /// PlayerData at that point.
    /// </summary>
    private int m_nPauseFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_PauseGame);
    /// <summary>
    /// Slots past the number of red warriors stay null; GetSkillGuideButton1 checks slot 0 for
    /// this.
    /// </summary>
    private UIBattlefieldBtnItem[] m_kUIBtn = new UIBattlefieldBtnItem[MAX_BUTTONS];

    /// <summary>
    /// -1 means no warrior is selected.
    /// </summary>
    public int m_nSelectedWarrior = -1;
}
