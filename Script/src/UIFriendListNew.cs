/*
 * Drives a draggable friend list of one kind (all friends, online friends, remote players, friend
 * requests or allies) and holds the three button handlers its rows call. SetData picks the list
 * from SYSFriendSystem by type, sets the clip range and hands the data to the drag panel. The rows
 * read m_eType, the button texture names and the add list when they refresh, and call
 * OnClickButton01–03 back on this object. Message listeners added in Start and removed in
 * OnDestroy re-show the cached list and open the character-info screen.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

//小伙伴列表
public class UIFriendListNew : MonoBehaviour 
{
    public delegate void OnClickButton(FriendData data);
    public UT_UIDragPanel m_kUIDragPanel;

    public bool m_bShowDetail = false;

    /// <summary>
    /// The rows read this type to choose their layout, so SetData sets it before RefreshUI runs.
    /// </summary>
    public EFriendListType m_eType = EFriendListType.EFLT_AllFriend;
    private GameObject m_kParent;
    private List<object> m_kData;
    public string m_strConfirmContent = string.Empty;
    public string m_strFinishContent = string.Empty;

    private OnClickButton m_kFuncButton01 = null;
    private OnClickButton m_kFuncButton02 = null;
    private OnClickButton m_kFuncButton03 = null;

    /// <summary>
    /// An empty name hides the matching button in every row.
    /// </summary>
    public string strButtonBg01 = string.Empty;
    public string strButtonBg02 = string.Empty;
    public string strButtonBg03 = string.Empty;

    /// <summary>
    /// IDs the user asked to add in this list session. Rows read it to hide their add button, and
    /// SetData clears it.
    /// </summary>
    private List<int> m_kListAddFriend = new List<int>();

    /// <summary>
    /// These events add to the same delegates that OnRegisterButtonFunc overwrites with =, so a
    /// later register call drops handlers added here.
    /// </summary>
    public event OnClickButton m_eventOnButton01
    {
        add { m_kFuncButton01 += value; }
        remove { m_kFuncButton01 -= value; }
    }
    public event OnClickButton m_eventOnButton02
    {
        add { m_kFuncButton02 += value; }
        remove { m_kFuncButton02 -= value; }
    }
    public event OnClickButton m_eventOnButton03
    {
        add { m_kFuncButton03 += value; }
        remove { m_kFuncButton03 -= value; }
    }

    void Start()
    {
        // The two listeners are removed again in OnDestroy with the same handler references.
        MessageHelper.AddListener<int>(MessageName.MN_Rec_RemotePlayerInfo, OnShowRemoteInfo);  //添加显示信息相应
        MessageHelper.AddListener(MessageName.MN_RefreshFriendList, RefreshUI);
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_Rec_RemotePlayerInfo, OnShowRemoteInfo);  //移除显示信息相应
        MessageHelper.RemoveListener(MessageName.MN_RefreshFriendList, RefreshUI);
    }

    private void RefreshUI()
    {
        // The cached list is passed again without being fetched anew from the friend system.
        m_kUIDragPanel.SetData(m_kData, false);
    }

    //显示玩家信息
    public void OnShowRemoteInfo(int nId)
    {
        // A player ID of 0 is ignored, and so is any request while the character-info screen is
        // already open.
        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CHAR_INFO, true) || nId == 0)
        {
            return;
        }

        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAR_INFO, false, m_kParent, nId, 0);
    }

    //获得已添加的ID列表
    public List<int> GetAddFriendList()
    {
        return m_kListAddFriend;
    }

    //添加一个
    public void AddFriendList(int nPlayerId)
    {
        m_kListAddFriend.Add(nPlayerId);
    }

    //设置数据
    public void SetData(EFriendListType eType, GameObject kParent, bool bShowDetial = false)
    {
        // The add list is cleared first, so IDs from a previous list session no longer hide add
        // buttons.
        m_kListAddFriend.Clear();
        m_kData = new List<object>();
        m_eType = eType;
        m_kParent = kParent;
        m_bShowDetail = bShowDetial;

        switch (m_eType)
        {
            case EFriendListType.EFLT_AllFriend:        //所有好友
                m_kData = Singleton<SYSFriendSystem>.Instance().GetMyFriendList(true);
                m_kUIDragPanel.clipRange = new Vector4(0f, 0f, 440f, 370f);
                break;
            case EFriendListType.EFLT_OnLineFriend:     //在线好友
                // This case leaves the clip range as the previous type set it.
                m_kData = Singleton<SYSFriendSystem>.Instance().GetMyFriendList(false);
                break;
            case EFriendListType.EFLT_RemotePlayer:     //附近玩家
                m_kData = Singleton<SYSFriendSystem>.Instance().GetRemotePlayerList();
                m_kUIDragPanel.clipRange = new Vector4(0f, 0f, 0f, 370f);
                break;
            case EFriendListType.EFLT_ReqFriend:        //请求列表
                m_kData = Singleton<SYSFriendSystem>.Instance().GetReqFriendList();
                m_kUIDragPanel.clipRange = new Vector4(0f, 0f, 0f, 310f);
                break;
            case EFriendListType.EFLT_AllyPlayer:       //陌生人列表
                m_kData = Singleton<SYSFriendSystem>.Instance().GetStrangerList();
                m_kUIDragPanel.clipRange = new Vector4(0f, 0f, 440f, 420f);
                break;
            default:
                break;
        }
		
        RefreshUI();
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Replaces all three handlers and texture names outright. The rows pick up the new names only
    /// when they next refresh.
    /// </summary>
    public void OnRegisterButtonFunc(OnClickButton kFunc1, OnClickButton kFunc2, OnClickButton kFunc3, string strButton01, string strButton02 = "", string strButton03 = "")
    {
        m_kFuncButton01 = kFunc1;
        m_kFuncButton02 = kFunc2;
        m_kFuncButton03 = kFunc3;

        strButtonBg01 = strButton01;
        strButtonBg02 = strButton02;
        strButtonBg03 = strButton03;
    }

    //监听引发的事件
    public void OnClickButton01(FriendData data)
    {
        // A click with no handler registered is ignored.
        if (m_kFuncButton01 != null)
        {
            m_kFuncButton01(data);
        }
    }
    public void OnClickButton02(FriendData data)
    {
        if (m_kFuncButton02 != null)
        {
            m_kFuncButton02(data);
        }
    }
    public void OnClickButton03(FriendData data)
    {
        if (m_kFuncButton03 != null)
        {
            m_kFuncButton03(data);
        }
    }
}
