/*
 * Lists remote players and opens their details. Start fills the grid with one row per non-robot
 * player, packed without gaps. A row click calls OnReqRemotePlayerDetailedInfo, which records the
 * id and sends the request. Update watches the detailed-info dirty flag. When the flag changes, it
 * opens the character info screen for the recorded id, unless that screen is already open or no id
 * is recorded.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRemotePlayers : MonoBehaviour
{

    private UIRemotePlayerBaseItem[] m_kRemotePlayerBaseItems = new UIRemotePlayerBaseItem[50];
    public GameObject m_kBtnClose;
    public GameObject m_kGridBase;
    public GameObject m_kRemotePlayerBaseItem;
    public GameObject m_kAnimationPanel;

    private const int m_nMaxRemotePlayers = 50;
    private uint m_nPlayerId;
    /// <summary>
    /// Captured when the component is created, so only later flag changes trigger the branch in
    /// Update.
    /// </summary>
    private int m_nDetailFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RemotePlayerDetailedInfo);

    // Use this for initialization
    void Awake()
    {
		
    }
    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += this.OnClose;
        Dictionary<uint, SYSRemotePlayerSystem.RemotePlayer> kInfo = Singleton<SYSRemotePlayerSystem>.Instance().GetRemotePlayerInfo();
        int nIndex = 0;
        foreach(var kvp in kInfo)
        {
            if(kvp.Value.bRobot)
            {
                continue;
            }
            GameObject obj = NGUITools.AddChild(this.m_kGridBase.gameObject, m_kRemotePlayerBaseItem);
            this.m_kRemotePlayerBaseItems[nIndex] = obj.GetComponent<UIRemotePlayerBaseItem>();
            this.m_kRemotePlayerBaseItems[nIndex].FillRemotePlayerBaseItem(kvp.Value);
            m_kRemotePlayerBaseItems[nIndex].gameObject.SetActive(true);
            nIndex++;
        }
        // The template stays active as the clone source until every row is built, then is hidden.
        m_kRemotePlayerBaseItem.gameObject.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {
        UIGrid grid = m_kGridBase.GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();

        int iNowDetailFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RemotePlayerDetailedInfo);
        if (iNowDetailFlag != m_nDetailFlag)
        {
            m_nDetailFlag = iNowDetailFlag;
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CHAR_INFO, true))
                return;

            // 0 means no row has been clicked yet.
            if (m_nPlayerId == 0)
                return;

            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAR_INFO, false, gameObject, (int)m_nPlayerId);
            
        }

    }

    void OnClose(GameObject go)
    {
        // The panel animation plays backwards while CloseUI is delayed by 0.3 seconds.
        this.Invoke("CloseUI", 0.3f);
        ResourceMgr.ReplayAnimatioinBackwards(m_kAnimationPanel, 1.5f);
        
    }

    void CloseUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_REMOTE_PLAYER);
    }

    void OnReturn()
    {
        OnClose(null);
    }

    public void OnReqRemotePlayerDetailedInfo(uint nId)
    {
        m_nPlayerId = nId;
        Singleton<SYSRemotePlayerSystem>.Instance().ReqRemotePlayerDetailedInfo(m_nPlayerId);
        Singleton <SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SELF_AVATAR, 0.1f, 3);
    }

}
