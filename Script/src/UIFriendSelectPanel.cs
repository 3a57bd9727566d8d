/*
 * A popup that lists ally players through the shared UIFriendListNew and reports the picked
 * player's ID to a handler set by the caller. The list is built once in InitUI with the ally type
 * and OnBtnOKClick as its first handler. In that layout each row's base button fires handler one,
 * so a pick reaches OnBtnOKClick, which passes the ID on and hides the popup. An optional extra
 * button created on demand calls a second, parameterless handler.
 */
using System;
using UnityEngine;
using sanguoprotocol;

public class UIFriendSelectPanel : MonoBehaviour 
{
    private const int ms_nMaxReqFriendItemCount = 20;

    public delegate void FuncSelectFriend(int iPlayerID);
    public delegate void FuncSelectFriendBase();

    public event FuncSelectFriend m_kHandlerFunc;
    public event FuncSelectFriendBase m_kFuncBase;

    public GameObject m_kPanelMain;
    public GameObject m_kBtnClose;

    private UIFriendListNew m_kPanelFriendList;
    private UICommonButton m_kBtnBase;

    void Start()
    {
        InitUI();
    }

    private void InitUI()
    {
        // The shared list is fetched and set up only once, then parented under m_kPanelMain at
        // unit scale.
        if (null == m_kPanelFriendList)
        {
            m_kPanelFriendList = Singleton<UIManager>.Instance().GetCommonFriendList();
            m_kPanelFriendList.SetData(EFriendListType.EFLT_AllyPlayer, null, true);
            // With empty texture names the row's three buttons stay hidden, and picks arrive only
            // through the ally layout's base button.
            m_kPanelFriendList.OnRegisterButtonFunc(OnBtnOKClick, null, null, string.Empty, string.Empty, string.Empty);
            m_kPanelFriendList.transform.parent = m_kPanelMain.transform;
            m_kPanelFriendList.transform.localPosition = Vector3.zero;
            m_kPanelFriendList.transform.localScale = new Vector3(1f, 1f, 1f);
        }        
        UIEventListener.Get(m_kBtnClose).onClick += OnBtnCloseClick;
    }

    public void SetSelectFriendFunc(FuncSelectFriend Func)
    {
        // Assigning here replaces any handlers already attached to the event.
        m_kHandlerFunc = Func;
    }

    private void OnBtnCloseClick(GameObject go)
    {
        CloseUI();
    }

    private void CloseUI()
    {
        gameObject.SetActive(false);
    }

    private void OnBtnOKClick(FriendData data)
    {
        if (m_kHandlerFunc != null)
        {
            // The popup hides after a pick even when no handler is set.
            m_kHandlerFunc(data.iPlayerID);
        }

        this.gameObject.SetActive(false);
    }

    public void SetSelectFriendBaseFunc(FuncSelectFriendBase Func, Vector3 vec)
    {
        m_kFuncBase = Func;
        // The button is created only on the first call, so vec sets its position only then; later
        // calls just update the callback and the button's static data.
        if (null == m_kBtnBase)
        {
            m_kBtnBase = Singleton<UIManager>.Instance().GetCommonButton(m_kPanelMain);
            m_kBtnBase.transform.localPosition = vec;
            m_kBtnBase.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        m_kBtnBase.SetStaticData(EButtonBgType.EBBT_NormalYellow, SelectFriendBase, ConstString.UI_Buzhen_Notice07, ConstString.OK, string.Empty, false);
    }

    private void SelectFriendBase()
    {
        if (m_kFuncBase != null)
        {
            m_kFuncBase();
        }
    }
}
