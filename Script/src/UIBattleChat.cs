/*
 * Drives the in-battle chat bar. The send button posts the input text through the chat system with
 * fixed channel arguments and the real server ID, then clears the field. Each preset button copies
 * the text of its child label into the input, ready to send.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleChat : MonoBehaviour
{
    public UIInput m_kInput;
    public GameObject m_kBtnSend;
    public List<GameObject> m_kListBtnChat;

    void Start ()
    {
        UIEventListener.Get(m_kBtnSend).onClick = OnSend;
        // Each preset button shares one handler, which tells them apart by the GameObject it
        // receives.
        for (int i = 0; i < m_kListBtnChat.Count; ++i )
        {
            UIEventListener.Get(m_kListBtnChat[i]).onClick = OnSetContent;
        }
    }

    void OnSend(GameObject kGo)
    {
        Singleton<SYSChat>.Instance().SendMsg(8, string.Empty,
            8, m_kInput.text, SYSServerSystem.Instance().GetRealServerID(), null,
            string.Empty, null, 0, null);
        m_kInput.text = string.Empty;
    }

    void OnSetContent(GameObject kGo)
    {
        UILabel kLabelComp = kGo.GetComponentInChildren<UILabel>();
        // A preset with no child label leaves the input unchanged.
        if(kLabelComp != null)
        {
            m_kInput.text = kLabelComp.text;
        }
    }
}
