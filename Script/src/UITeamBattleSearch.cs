/*
 * Small search box that reads a room id typed by the player and sends a join request for it.
 * Closing clears the input and hides the box.
 */
using UnityEngine;

public class UITeamBattleSearch : MonoBehaviour
{
    public GameObject m_kBtnClose;

    public GameObject m_kBtnConfirm;

    public UILabel m_kLabInput;
    
    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
    }

    void OnClose(GameObject kGo)
    {
        Reset();
        this.gameObject.SetActive(false);
    }

    void OnConfirm(GameObject kGo)
    {
        // Empty, non-numeric and non-positive input is ignored; a valid id is sent as an unsigned
        // room id and the box stays open.
        if (m_kLabInput != null && m_kLabInput.text != string.Empty)
        {
            int tid;
            if (!int.TryParse(m_kLabInput.text, out tid))
            {
                return;
            }
            if (tid > 0)
            {
                Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqJoinTeam((uint)tid);              
            }
        }
    }

    void Reset()
    {
        m_kLabInput.text = string.Empty;
    }
}
