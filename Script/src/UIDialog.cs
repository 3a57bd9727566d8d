/*
 * Shows story dialog for the current main task, or for an extra task line of type m_nParam1 when
 * that value is nonzero. Update polls SYSTaskSystem each frame. When the task index differs from
 * the one last shown, RefreshUI loads the CSVStory row, the speaker's portrait and name, and any
 * background. A self-restarting coroutine then types the text out one token at a time. The first
 * tap on the background completes the text and a second tap reports the task finished. Enabling
 * and disabling the object broadcasts MN_StoryTypeChanged as true or false.
 */
using UnityEngine;
using System.Collections;

public class UIDialog : UIScriptBase
{
    public GameObject m_kBackGround;
    public UITexture m_kIcon;
    public UITexture m_kBackGroudIcon;
    public UILabel m_kLabName;
    public UILabel m_kLabContent;
    public Transform m_kWordRootTrans;

    /// <summary>
    /// Text still to be typed; the coroutine consumes it from the front through _getNextToken.
    /// </summary>
    string m_strConversation;
    string m_strBG;
    /// <summary>
    /// True once typing is complete or skipped. It ends the coroutine chain and switches the
    /// background tap from skip to finish.
    /// </summary>
    bool m_bTextAnimFinished;

    /// <summary>
    /// Portrait and text positions for each side; Start pushes the icon x values outward by the
    /// dock offset.
    /// </summary>
    Vector3 m_kIconPosLeft = new Vector3(-340.0f, -175.0f, -1.0f);
    Vector3 m_kIconPosRight = new Vector3(352.0f, -191.0f, -1.0f);
    Vector3 m_kWordRootPosLeft = new Vector3(-302.0f, 0, 0);
    Vector3 m_kWordRootPosRight = new Vector3(-70.0f, 0, 0);
    /// <summary>
    /// Index last rendered; starting at -1 makes the first poll refresh for any other current
    /// index.
    /// </summary>
    int m_nCurrentTaskIndex = -1;

    void Awake()
    {
        // Labels stay hidden until RefreshUI fills them, so no empty name or text shows first.
        m_kLabName.gameObject.SetActive(false);
        m_kLabContent.gameObject.SetActive(false);

        // Chinese and Japanese get larger label scales (35 and 30) than other languages (30 and
        // 25).
        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            case RegionLanguage.SimpleChinese:
                m_kLabName.transform.localScale = new Vector3(35.0f, 35.0f, 1.0f);
                m_kLabContent.transform.localScale = new Vector3(30.0f, 30.0f, 1.0f);
                break;
            case RegionLanguage.TraditionalChinese:
                m_kLabName.transform.localScale = new Vector3(35.0f, 35.0f, 1.0f);
                m_kLabContent.transform.localScale = new Vector3(30.0f, 30.0f, 1.0f);
                break;
            case RegionLanguage.Japanese:
                m_kLabName.transform.localScale = new Vector3(35.0f, 35.0f, 1.0f);
                m_kLabContent.transform.localScale = new Vector3(30.0f, 30.0f, 1.0f);
                break;
            default:
                m_kLabName.transform.localScale = new Vector3(30.0f, 30.0f, 1.0f);
                m_kLabContent.transform.localScale = new Vector3(25.0f, 25.0f, 1.0f);
                break;
        }
    }
    void Start()
    {
        // Keeps the dialog alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);
        UIEventListener.Get(m_kBackGround).onClick += OnBtnClick;
        m_nCurrentTaskIndex = -1;

        // Start runs once, so the offset is added once: the left portrait moves further left and
        // the right one further right.
        m_kIconPosLeft.x -= UIUtility.GetDockOffsetX();
        m_kIconPosRight.x += UIUtility.GetDockOffsetX();
    }

    void OnEnable()
    {
        MessageHelper.Broadcast<bool>(MessageName.MN_StoryTypeChanged, true);
    }

    void OnDisable()
    {
        MessageHelper.Broadcast<bool>(MessageName.MN_StoryTypeChanged, false);
    }

    /// <summary>
    /// Each run waits 0.051 s, appends one token, then starts a fresh copy of itself. The chain
    /// ends only when m_bTextAnimFinished is true at the check after the wait.
    /// </summary>
    IEnumerator CoroutineFunction()
    {
        yield return (new WaitForSeconds(0.051f));
        if (m_bTextAnimFinished == true)
        {
            yield break;
        }
        string strToken;
        if (_getNextToken(ref m_strConversation, out strToken))
        {
            m_kLabContent.text += strToken;
        }
        else
        {
            m_bTextAnimFinished = true;
        }

        StartCoroutine(CoroutineFunction());
    }

    /// <summary>
    /// Splits off the next piece to type. Normally that is one character, but text starting with
    /// '[' yields everything through the first '[-]', so NGUI color markup appears whole. For
    /// '[ff0000]Hi[-]rest', '[-]' is found at 10, so the token is the 13 characters '[ff0000]Hi[-]'
    /// and 'rest' remains. With no '[-]', the rest of the string is one token, and empty input
    /// returns false.
    /// </summary>
    bool _getNextToken(ref string strSrc, out string strToken)
    {
        if (strSrc.Length < 1)
        {
            strToken = string.Empty;
            return false;
        }
        int nTokenLength = 0;
        if (strSrc[0] != '[')
        {
            nTokenLength = 1;
        }
        else
        {
            int nEnd = strSrc.IndexOf("[-]");
            if (nEnd == -1)
            {
                nTokenLength = strSrc.Length;
            }
            else
            {
                nTokenLength = nEnd + 3;
            }
        }
        strToken = strSrc.Substring(0, nTokenLength);
        strSrc = strSrc.Substring(nTokenLength);
        return true;
    }

    void Update()
    {
        // Zero selects the main task line; any other value is the extra task type.
        if (m_nParam1 == 0)
        {
            SetDialog();
        }
        else
        {
            SetExDialog(m_nParam1);
        }
    }

    public void SetDialog()
    {
        // Polling every frame stays cheap because the UI rebuilds only when the task index
        // changes.
        if (Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex() == m_nCurrentTaskIndex)
        {
            return;
        }

        int nIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        CSVStory.Item kItem = CSVStory.Instance().GetItem(nIndex);
        // With no story row, m_nCurrentTaskIndex stays unchanged, so the lookup repeats every
        // frame.
        if (kItem == null)
        {
            return;
        }

        RefreshUI(kItem, m_nParam1);

    }

    /// <summary>
    /// When the player speaks, the portrait goes on the left and the text shifts right; NPCs get
    /// the reverse.
    /// </summary>
    void setPosition(bool bIsPlayer)
    {
        if (bIsPlayer)
        {
            m_kWordRootTrans.localPosition = m_kWordRootPosRight;
            m_kIcon.transform.localPosition = m_kIconPosLeft;
        }
        else
        {
            m_kWordRootTrans.localPosition = m_kWordRootPosLeft;
            m_kIcon.transform.localPosition = m_kIconPosRight;
        }
    }
    void OnBtnClick(GameObject go)
    {
        // Ignores taps before any dialog has been loaded.
        if (m_strConversation == null)
        {
            return;
        }
        if (m_bTextAnimFinished == false)
        {
            // A tap while typing appends the untyped remainder at once; the coroutine then sees
            // the flag and stops.
            m_kLabContent.text += m_strConversation;
            m_bTextAnimFinished = true;
        }
        else 
        {
            if (m_nParam1 == 0)
            {
                // A tap after typing reports completion. If SYSTaskSystem is waiting,
                // DisableScreenWaitForMsg is called with the task data protocol.
                Singleton<SYSTaskSystem>.Instance().TaskFinished(Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex());
                if (Singleton<SYSTaskSystem>.Instance().GetWaitingState())
                {
                    Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_DATA_MYTASKS, 1.5f, 3.0f);
                }
            }
            else
            {
                Singleton<SYSTaskSystem>.Instance().ExTaskFinished(m_nParam1, Singleton<SYSTaskSystem>.Instance().GetExCurrentTaskIndex(m_nParam1));
                if (Singleton<SYSTaskSystem>.Instance().GetWaitingState())
                {
                    Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_DATA_HOLIDAY_TASKS, 1.5f, 3.0f);
                }
            }
        }
    }
    void SetExDialog(int nType)
    {
        if (Singleton<SYSTaskSystem>.Instance().GetExCurrentTaskIndex(nType) == m_nCurrentTaskIndex)
        {
            return;
        }
        else
        {
            int nIndex = Singleton<SYSTaskSystem>.Instance().GetExCurrentTaskIndex(nType);

            CSVStory.Item kItem = CSVStory.Instance().GetItem(nIndex);
            if (kItem == null)
            {
                return;
            }
            RefreshUI(kItem, nType);
        }
    }

    void RefreshUI(CSVStory.Item kItem, int nType)
    {
        string strIconFile; string strName;
        bool bIsPlayer = true;

        // A speaker of -1 is the player, who uses their own texture and name; any other value is a
        // CSVNPC id. The player portrait is scaled to 300x300 and NPC portraits to 257x291.
        if (kItem.nSpeaker == -1)
        {
            strIconFile = PlayerData.Instance().GetPlayerTexture();
            strName = PlayerData.Instance().GetPlayerName();
            bIsPlayer = true;
            RenderUtility.LoadUITexture(m_kIcon, strIconFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT, "Common/Bg/Transparent");
            m_kIcon.transform.localScale = new Vector3(300, 300, 1);
        }
        else
        {
            CSVNPC.Item kNpc = CSVNPC.Instance().GetItem(kItem.nSpeaker);
            strIconFile = kNpc.strTexture;
            strName = kNpc.strName;
            bIsPlayer = false;
            RenderUtility.LoadUITexture(m_kIcon, strIconFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT, "Common/Bg/Transparent");
            m_kIcon.transform.localScale = new Vector3(257, 291, 1);
        }

        RenderUtility.LoadUITexture(m_kIcon, strIconFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT, "Common/Bg/Transparent");
        // The background reloads only when its name changes, and an empty name hides it.
        if (m_strBG != kItem.strBG)
        {
            m_strBG = kItem.strBG;
            if (kItem.strBG != string.Empty)
            {
                RenderUtility.LoadUITexture(m_kBackGroudIcon, m_strBG, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT, "Common/Bg/Transparent");
                m_kBackGroudIcon.gameObject.SetActive(true);
                SYSInfoSystem.Instance().AdjustBackgroundImage(m_kBackGroudIcon.gameObject);
            }
            else
            {
                m_kBackGroudIcon.gameObject.SetActive(false);
            }
        }

        m_kLabName.text = strName + " :";
        m_strConversation = kItem.strConversation;
        m_kLabContent.text = string.Empty;
        m_kLabName.gameObject.SetActive(true);
        m_kLabContent.gameObject.SetActive(true);

        // Records the index just rendered so the early exit in Update stops further refreshes.
        if (nType != 0)
        {
            m_nCurrentTaskIndex = Singleton<SYSTaskSystem>.Instance().GetExCurrentTaskIndex(nType);
        }
        else
        {
            m_nCurrentTaskIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        }
        StartCoroutine(CoroutineFunction());
        // The flag can be cleared after the coroutine starts because the coroutine first waits
        // 0.051 s before reading it.
        m_bTextAnimFinished = false;
        if (m_kBackGround.activeSelf == false)
        {
            m_kBackGround.SetActive(true);
        }
        setPosition(bIsPlayer);
    }
}
