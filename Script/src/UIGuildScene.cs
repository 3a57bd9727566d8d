/*
 * Hosts the guild hub screen. It wires seven menu buttons to a single click handler that opens the
 * matching sub-panel, or asks for confirmation before leaving the scene. In Start it shows the
 * guild war button effect from the current war stage, then reopens any sub-panel that SYSGuild
 * recorded in m_eGuildUI. Each frame, Update compares the guild message dirty counter with the
 * stored snapshot and, when it changes, shows or hides the new-info notice effect.
 */
using UnityEngine;
using sanguoprotocol;
using ProtoBuf;


public class UIGuildScene : MonoBehaviour
{
    //middle panel
    public GameObject m_kBtnInfo;
    public GameObject m_kBtnMember;
    public GameObject m_kBtnActivity;
    public GameObject m_kBtnTech;
    public GameObject m_kBtnShop;
    public GameObject m_kBtnQuit;
    public GameObject m_kBtnNotice;
    public GameObject m_kBtnGuildFX;//特效
    public GameObject m_kFxNewInfo;
    //state
    private EGuildWarOpenState eGuildWarStage;
    /// <summary>
    /// Cached result of SetGuildWarFx; true only while a guild war is running and stage_idx is not
    /// 3.
    /// </summary>
    private bool bGuildWarFxFlag = false;

    /// <summary>
    /// Snapshot of the guild message dirty counter, taken at construction. Update compares against
    /// it, so the notice effect is first updated only after the counter changes.
    /// </summary>
    private int m_nGuildInfoUpdateflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMsgUpdateFlag);
    

    void Awake()
    {
        // Deactivating and then reactivating the camera object makes Unity run its OnDisable and
        // OnEnable handlers again.
        GameObject kUICamera = GameObject.Find("UI_CAMERA_Prefab");
        if (kUICamera == null)
        {
            Debug.LogError("fatal issue: UI_CAMERA_Prefab isn't found!");
        }
        else
        {
            kUICamera.SetActive(false);
            kUICamera.SetActive(true);
        }

        // If no notice effect is assigned in the inspector, it is looked up by name and hidden. If
        // the lookup fails, the field stays null and Update never touches it.
        if (m_kFxNewInfo == null)
        {
            m_kFxNewInfo = GameObject.Find("Fx_NoticeBoard_01");
            if (m_kFxNewInfo == null)
            {
                return;

            }
            m_kFxNewInfo.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Asks SYSGuild for fresh guild info every time the scene is enabled. The answer reaches
        // Update through the dirty counter.
        Singleton<SYSGuild>.Instance().OnReqGuildInfoUpdate();
    }

    void Update()
    {
        int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMsgUpdateFlag);
        // Runs only on a counter change, not every frame. Visibility follows SYSGuild's update
        // flag, and the new counter is stored so the same change is applied once.
        if (m_nGuildInfoUpdateflag != flag && m_kFxNewInfo != null)
        {
            m_kFxNewInfo.SetActive(Singleton<SYSGuild>.Instance().GetGuildInfoUpdateFlag());

            m_nGuildInfoUpdateflag = flag;
        }
    }
    // Use this for initialization
    void Start()
    {

        //middle panel
        UIEventListener.Get(m_kBtnInfo).onClick += this.OnOpenUI;
        // Every button shares OnOpenUI, which tells them apart by comparing the clicked object
        // with each field.
        UIEventListener.Get(m_kBtnMember).onClick += this.OnOpenUI;
        UIEventListener.Get(m_kBtnActivity).onClick += this.OnOpenUI;
        UIEventListener.Get(m_kBtnTech).onClick += this.OnOpenUI;
        UIEventListener.Get(m_kBtnShop).onClick += this.OnOpenUI;
        UIEventListener.Get(m_kBtnQuit).onClick += this.OnOpenUI;
        UIEventListener.Get(m_kBtnNotice).onClick += this.OnOpenUI;

        // The effect is set before ShowGuildUI, so it reflects the stage even when a sub-panel is
        // reopened on top.
        SetGuildWarFx();
        ShowGuildUI();

    }

    //middle panel function
    void OnOpenUI(GameObject kGo)
    {
        // Every sub-panel is placed at z -0.5, in front of the hub. The quit box is shifted by -1
        // instead.
        GameObject newObj = null;

        if (kGo == m_kBtnInfo)
        {
            newObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Info, 0, 0);
            newObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else if (kGo == m_kBtnMember)
        {
            newObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Member, 0, 0);
            newObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else if (kGo == m_kBtnActivity)
        {
            newObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Activity, 0, 0);
            newObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else if (kGo == m_kBtnTech)
        {
            newObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Tech, 0, 0);
            newObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else if (kGo == m_kBtnShop)
        {
            // The shop opens the shared market screen with argument 2, not a guild-specific
            // screen.
            newObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SMarket, 2, 0);
            newObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else if (kGo == m_kBtnQuit)
        {
            // Nothing leaves the scene here. Confirming runs OnQuit and cancelling runs
            // OnCloseAskUI, both subscribed on the new box.
            GameObject askboxobj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_LeaveScene);
            askboxobj.transform.localPosition += new Vector3(0, 0, -1.0f);
            askboxobj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnQuit;
            askboxobj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else if (kGo == m_kBtnNotice)
        {
            newObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_GuildNotice, 0, 0);
            newObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }

    }

    //quit
    void OnQuit()
    {
        // Restores the scene music and stops the guild track before loading the scene recorded by
        // SYSInfoSystem.
        AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Guild);
        //return to scene
        ELevel sceneLevel = SYSInfoSystem.Instance().GetLastScene();
        Game.Instance().LoadScene(sceneLevel, false, false, 0);
    }
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
    //help
    void SetGuildWarFx()
    {
        sanguoprotocol.SCNotifyGuildWarStage state = Singleton<SYSGuildBattleSystem>.Instance().GetGuildWarStage();
        // With no stage data or no season info, the effect is hidden.
        if (state == null || state.season_info == null)
        {
            bGuildWarFxFlag = false;
            m_kBtnGuildFX.SetActive(bGuildWarFxFlag);
            return;
        }

        if (state.season_info.in_guild_war == 0)
        {
            bGuildWarFxFlag = false;
        }
        else
        {
            // Example: in_guild_war 1 and stage_idx 2 shows the effect. stage_idx 3, or
            // in_guild_war 0, hides it.
            bGuildWarFxFlag = state.season_info.stage_idx == 3 ? false : true;
        }

        m_kBtnGuildFX.SetActive(bGuildWarFxFlag);
    }

    void ShowGuildUI()
    {
        // UI_Guild_Scene means no sub-panel is pending. The shop and quit entries have no case, so
        // those values are simply reset.
        if (Singleton<SYSGuild>.Instance().m_eGuildUI != FULLSCREENUI.UI_Guild_Scene)
        {
            switch (Singleton<SYSGuild>.Instance().m_eGuildUI)
            {
                case FULLSCREENUI.UI_Guild_Info:
                    OnOpenUI(m_kBtnInfo);
                    break;
                case FULLSCREENUI.UI_Guild_Member:
                    OnOpenUI(m_kBtnMember);
                    break;
                case FULLSCREENUI.UI_Guild_Activity:
                    OnOpenUI(m_kBtnActivity);
                    break;
                case FULLSCREENUI.UI_Guild_Tech:
                    OnOpenUI(m_kBtnTech);
                    break;
                case FULLSCREENUI.UI_GuildNotice:
                    OnOpenUI(m_kBtnNotice);
                    break;
            }

            // Resetting the request ensures the recorded sub-panel reopens only once, not on every
            // later entry to the scene.
            Singleton<SYSGuild>.Instance().m_eGuildUI = FULLSCREENUI.UI_Guild_Scene;
        }
    }

}
