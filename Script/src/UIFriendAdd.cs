/*
 * Runs the add-friend tab. It shows remote players with an add button and incoming requests with
 * accept, refuse and accept-all buttons, and it has an ID box that requests a friend on the
 * selected server. UIFriend calls SetData when the tab opens, which creates the buttons once and
 * loads both lists. After that, Update rebuilds the lists whenever the friend-request dirty flag
 * moves. The server used for ID requests is held in m_nServerID, which Start sets to the player's
 * own server and SetServerData replaces.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendAdd : MonoBehaviour
{

    UIFriendListNew m_kPanelRemoteList;
    UIFriendListNew m_kPanelFriendReqList;

    public UIInput m_kLabAddFriendInput;
    public GameObject m_kBtnChangeServer;
    public UILabel m_kLabServerName;


    UICommonButton m_kBtnAllConfrim;
    UICommonButton m_kBtnAddFriend;

    public GameObject m_kObjRemoteNotice;
    public GameObject m_kObjReqNotice;

    public GameObject m_kPanelServerList;

    /// <summary>
    /// Compared with the live counter in Update; OnEnable resyncs it and also hides the server
    /// list.
    /// </summary>
    int m_nReqDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendReqList);

    int m_nServerID;

    void Start(){
        UIEventListener.Get(m_kBtnChangeServer).onClick = OnChangeServer;
        int nSelfID = SYSServerSystem.Instance().GetRealServerID();
        SetServerData(nSelfID, SYSServerSystem.Instance().GetServerNameByID(nSelfID));
    }

    void OnChangeServer(GameObject kGo){
        // This only shows the server list panel; m_nServerID changes only through SetServerData.
        m_kPanelServerList.SetActive(true);
    }

    void Update()
    {
        int nDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendReqList);
        if (m_nReqDataDirtyflag != nDataDirtyflag)
        {
            m_nReqDataDirtyflag = nDataDirtyflag;
            RefreshUI();
            return;
        }
    }

    void OnEnable()
    {
        m_nReqDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendReqList);
        m_kPanelServerList.SetActive(false);
    }

    public void SetData(){
        // The buttons are created under this panel once, but their callbacks and labels are reset
        // on every call.
        if (m_kBtnAllConfrim == null)
        {
            Vector3 kBtnPos = new Vector3(270, -220, -3);
            m_kBtnAllConfrim = Singleton<UIManager>.Instance().GetCommonButton(gameObject, kBtnPos);
        }
        m_kBtnAllConfrim.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnConfirmAll, ConstString.UI_FriendNotice04);

        if (m_kBtnAddFriend == null)
        {
            Vector3 kBtnPos = new Vector3(380, 212, -3);
            m_kBtnAddFriend = Singleton<UIManager>.Instance().GetCommonButton(gameObject, kBtnPos);
        }
        m_kBtnAddFriend.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnReqAddFriendById, ConstString.OK);

        RefreshRemoteList();

        RefreshReqFriendList();

        gameObject.SetActive(true);

    }

    public void RefreshUI(){
        RefreshRemoteList();
        RefreshReqFriendList();
    }

    void OnConfirmAll()
    {
        // Sends one confirm request per pending entry and skips ID 0; the list itself is not
        // changed here.
        List<object> kList = Singleton<SYSFriendSystem>.Instance().GetReqFriendList();
        if (kList == null)
        {
            return;
        }

        for (int i = 0; i < kList.Count; i++)
        {
            sanguoprotocol.FriendData kFriendData = kList[i] as sanguoprotocol.FriendData;
            if (kFriendData.iPlayerID == 0)
                continue;
            OnAcceptReq(kFriendData);
        }
    }

    void RefreshReqFriendList()
    {

        if (m_kPanelFriendReqList == null)
        {
            m_kPanelFriendReqList = Singleton<UIManager>.Instance().GetCommonFriendList();
            m_kPanelFriendReqList.transform.parent = gameObject.transform;
            // Request rows get accept and refuse callbacks and no third button.
            m_kPanelFriendReqList.OnRegisterButtonFunc(OnAcceptReq, OnRefuseReq, null,
                Singleton<SYSFriendSystem>.Instance().strBtnConfrim, Singleton<SYSFriendSystem>.Instance().strBtnRefuse);
            m_kPanelFriendReqList.transform.localPosition = new Vector3(270, -35, -2);
        }
        m_kPanelFriendReqList.SetData(EFriendListType.EFLT_ReqFriend, gameObject, false);
        List<object> kList = Singleton<SYSFriendSystem>.Instance().GetReqFriendList();
        // The accept-all button may not exist yet if Update refreshes before SetData. It shows
        // only while requests are pending, and the empty notice shows only when none are.
        if (m_kBtnAllConfrim != null)
        {
            m_kBtnAllConfrim.gameObject.SetActive(kList != null && kList.Count > 0);
        }
        m_kObjReqNotice.gameObject.SetActive(kList == null || kList.Count < 1);
    }

    void RefreshRemoteList()
    {

        if (m_kPanelRemoteList == null)
        {
            m_kPanelRemoteList = Singleton<UIManager>.Instance().GetCommonFriendList();
            m_kPanelRemoteList.transform.parent = gameObject.transform;
            m_kPanelRemoteList.OnRegisterButtonFunc(OnReqAddFriend, null, null,
                Singleton<SYSFriendSystem>.Instance().strBtnAddFriend);
            m_kPanelRemoteList.transform.localPosition = new Vector3(-95, -65, -2);
        }
        m_kPanelRemoteList.SetData(EFriendListType.EFLT_RemotePlayer, gameObject, true);
        List<object> kList = Singleton<SYSFriendSystem>.Instance().GetRemotePlayerList();
        m_kObjRemoteNotice.SetActive(kList == null || kList.Count < 1);
    }

    void OnReqAddFriend(sanguoprotocol.FriendData data)
    {
        int nPlayerID = data.iPlayerID;
        if (Singleton<SYSFriendSystem>.Instance().IsMyFriend(nPlayerID))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_FriendNotice07);
            return;
        }

        // Remote rows carry their own server ID, unlike the ID box, which uses m_nServerID.
        Singleton<SYSFriendSystem>.Instance().ReqAddByFriendID(data.iPlayerID, data.iServerID);
    }

    void OnReqAddFriendById()
    {
        // Input is checked in order: text that is not an integer or not positive gives
        // UI_FriendNotice10, and an existing friend gives UI_FriendNotice07. Each failure clears
        // the box, so "abc" and "0" both fail at the first step.
        if (m_kLabAddFriendInput != null && m_kLabAddFriendInput.text != string.Empty)
        {
            int nPlayerID = 0;
            string strNotice = string.Empty;
            if (!int.TryParse(m_kLabAddFriendInput.text, out nPlayerID))
            {
                strNotice = ConstString.UI_FriendNotice10;
            }
            else if (nPlayerID <= 0)
            {
                strNotice = ConstString.UI_FriendNotice10;
            }
            else if (Singleton<SYSFriendSystem>.Instance().IsMyFriend(nPlayerID)){
                strNotice = ConstString.UI_FriendNotice07;
            }
            if (!string.IsNullOrEmpty(strNotice))
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(strNotice);
                m_kLabAddFriendInput.text = string.Empty;
                m_kLabAddFriendInput.selected = false;
                return;
            }

            // A non-empty message from CheckFriend blocks the request but leaves the typed ID in
            // the box.
            string strResult = Singleton<SYSFriendSystem>.Instance().CheckFriend(nPlayerID);
            if (strResult != string.Empty)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(strResult);
                return;
            }
            Singleton<SYSFriendSystem>.Instance().ReqAddByFriendID(nPlayerID, m_nServerID);
            m_kLabAddFriendInput.text = string.Empty;
            m_kLabAddFriendInput.selected = false;
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_FriendNotice10);
        }
    }

    void OnAcceptReq(sanguoprotocol.FriendData data)
    {

        // Non-positive IDs are ignored without a notice, which also covers entries passed in by
        // OnConfirmAll.
        if (data.iPlayerID <= 0)
            return;

        Singleton<SYSFriendSystem>.Instance().ReqConfirmAddFriend(data.iPlayerID, data.iServerID);
    }

    void OnRefuseReq(sanguoprotocol.FriendData data)
    {
        if (data.iPlayerID <= 0)
            return;
        // Refusal sends only the player ID, with no server ID.
        Singleton<SYSFriendSystem>.Instance().ReqRefuseFriend(data.iPlayerID);
    }

    public void SetServerData(int nServerID, string strServerName){
        m_nServerID = nServerID;
        m_kLabServerName.text = strServerName;
    }
}
