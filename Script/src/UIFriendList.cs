/*
 * Shows a grid of UITeamBattleFriendItem rows for a list of FriendData and collects a set of
 * chosen friend IDs. SetData clones the hidden template row as needed and fills the rows.
 * SelectFriend toggles an ID and re-highlights every row. Confirm sends the chosen IDs up the
 * hierarchy and then destroys the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

//好友列表
public class UIFriendList : MonoBehaviour
{ 
    public GameObject m_kBtnClose;                              //关闭按钮
    public GameObject m_kBtnConfirm;                            //确认按钮
    public UITeamBattleFriendItem m_kItem;                      //好友项
    public UIGrid m_kGrid;                                      //网格

    /// <summary>
    /// This pool of cloned rows only grows; rows beyond the current data count are kept and left
    /// untouched.
    /// </summary>
    private List<UITeamBattleFriendItem> kFriendList = new List<UITeamBattleFriendItem>();  //好友列表
    private int m_nSelectFriendId = -1;    //被选中的好友
    private List<int> kListSelectFriend = new List<int>();  //选中好友列表
    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
    }

    public void SetData(List<FriendData> kList)
    {
        m_kItem.gameObject.SetActive(false);//设置显示关闭

        if (null == kList)
        {
            return;
        }

        //复制多余的列表
        if (kList.Count > kFriendList.Count)
        {
            // Only the shortfall is cloned. With 3 pooled rows and 5 records, 2 new rows are added
            // from the hidden template.
            int num = kList.Count - kFriendList.Count;

            for (int i = 0; i < num; i++)
            {
                GameObject item = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UITeamBattleFriendItem cmp = item.GetComponent<UITeamBattleFriendItem>();
                // If a clone lacks the item component, the method returns before filling any row,
                // repositioning the grid or showing the panel.
                if (null == cmp)
                {
                    return;
                }

                kFriendList.Add(cmp);
            }
        }

        //设置已有列表
        for (int i = 0; i < kFriendList.Count; i++)
        {
            if (i >= kList.Count)
            {
                break;
            }

            kFriendList[i].SetData(kList[i]);
        }

        m_kGrid.repositionNow = true;
        this.gameObject.SetActive(true);
    }

    //选择好友
    public void SelectFriend(int nId)
    {
        //如果已经被选中则取消
        if (kListSelectFriend.Contains(nId))
        {
            kListSelectFriend.Remove(nId);
        }
        else
        {
            kListSelectFriend.Add(nId);
        }

        // Every row's highlight is recomputed from the selection list, so all rows match it after
        // each toggle.
        for (int i = 0; i < kFriendList.Count; i++)
        {
            if (kListSelectFriend.Contains(kFriendList[i].GetFriendID()))
            {
                kFriendList[i].SetSelect(true);
            }
            else
            {
                kFriendList[i].SetSelect(false);
            }
        }
    }

    private void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().OnCloseFriendList();
        Destroy(this.gameObject);
    }

    private void OnConfirm(GameObject kGo)
    {
        if (kListSelectFriend.Count <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_SelectOneFriend);
            return;
        }

        // The message "InviteFriend" is sent up the hierarchy with the selection list itself as
        // its argument, and OnClose then destroys this panel.
        SendMessageUpwards("InviteFriend", kListSelectFriend);
        OnClose(null);
    }
}
