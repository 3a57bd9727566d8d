/*
 * Toggle button for one chat message type in the channel config list. SetData binds the type and
 * label text from SYSChat, and each click flips the selection and reports it to the owning panel.
 */
using UnityEngine;

//聊天频道列表条目的按钮组件
public class UIChatChannelConfigItem : MonoBehaviour
{
    public UIChatChannelConfig m_kPanelMain;
    public UILabel m_kLabName;
    public UISprite m_kSpriteBg;

    private bool m_bSelected;
    private EChatMsgType m_eType;

    private void Start()
    {
    }

    private void OnClick()
    {
        // The selection is flipped before the panel is told, so ChooseButton receives the new
        // state, not the old one.
        SetSelected(!m_bSelected);
        m_kPanelMain.ChooseButton(m_eType, m_bSelected);
    }

    public void SetData(EChatMsgType eType)
    {
        m_eType = eType;
        string strText;
        string strColor;

        Singleton<SYSChat>.Instance().GetChatTitleAndColor(m_eType, out strText, out strColor);

        m_kLabName.text = strText;

        gameObject.SetActive(true);
    }

    public EChatMsgType GetItemChatMsg()
    {
        return m_eType;
    }

    public void SetSelected(bool bFlag)
    {
        m_bSelected = bFlag;
        m_kSpriteBg.spriteName = (!m_bSelected) ? "ButtonNot_Tex" : "ButtonChoose_Tex";
    }
}
