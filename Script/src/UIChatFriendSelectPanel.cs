/*
 * Shows a list of the player's friends on the chat screen. SetData reads the friend asset and
 * builds one row per friend the first time it runs. It then asks the friend system for fresh info
 * and shows the panel. Update watches the asset's dirty flag, and RefreshUI fills the reused rows
 * from the latest data whenever that flag changes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;


public class UIChatFriendSelectPanel : MonoBehaviour
{
    /// <summary>
    /// Fixed at the friend count read on the first SetData, since later calls skip row creation;
    /// RefreshUI never shows more friends than this.
    /// </summary>
    int Max_Friend_Count;
    
    public UIChat m_kUIChat;
    public GameObject m_kGrid;
    public GameObject m_kFriendItem;
    public GameObject m_kClose;

    FriendAesst kFriendAesst;
    /// <summary>
    /// Starts at the flag value current when the panel is built, so Update refreshes only after the
    /// asset changes later, such as after the request sent in SetData is answered.
    /// </summary>
    Int32 m_nDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendAsset);

    List<UIChatFriendItem> kList = new List<UIChatFriendItem>();

	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(m_kClose).onClick += OnClose;
	}
      

    public void SetData()
    {
        kFriendAesst = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if (kFriendAesst == null || kFriendAesst.kFriendAesst == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Chat_Error01);
            return;
        }

        // The template row stays hidden; only its clones are shown.
        m_kFriendItem.SetActive(false);

        if (kList.Count < 1)
        {
            Max_Friend_Count = kFriendAesst.kFriendAesst.Count;
            //add item
            for (int i = 0; i < Max_Friend_Count; ++i)
            {
                var go = NGUITools.AddChild(m_kGrid.gameObject, m_kFriendItem);
                kList.Add(go.GetComponent<UIChatFriendItem>());
            }            
        }

        //send data req
        Singleton<SYSFriendSystem>.Instance().ReqFriendInfo((Int32)PlayerData.Instance().GetPlayerID(), false);
        gameObject.SetActive(true);
    }


    void Update()
    {
        var flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendAsset);
        if (m_nDataDirtyflag != flag)
        {
            m_nDataDirtyflag = flag;
            RefreshUI();
        }
    }

    void RefreshUI()
    {
        // Every row is hidden first, so rows beyond the current friend count stay hidden after the
        // refill.
        foreach (var item in kList)
        {
            item.gameObject.SetActive(false);
        }
        kFriendAesst = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if (kFriendAesst == null || kFriendAesst.kFriendAesst == null)
        {
            return;
        }

        // Indexes both kList and the friend list up to Max_Friend_Count or the friend list's
        // current count, whichever is smaller.
        for (int i = 0; i < Max_Friend_Count && i < kFriendAesst.kFriendAesst.Count; ++i)
        {
            kList[i].SetData(kFriendAesst.kFriendAesst[i]);
            kList[i].gameObject.SetActive(true);
        }
        // Rows were shown or hidden above, so the grid is told to lay them out again.
        m_kGrid.GetComponent<UIGrid>().repositionNow = true;
    }


    void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
    }

}
