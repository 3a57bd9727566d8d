using UnityEngine;

/// <summary>
/// Plays one adventure result: shows its message, and the confirm button closes the screen and
/// reports the adventure finished.
/// </summary>
public class UIAdventure : UIScriptBase
{
    public UILabel m_kLabMsg;
    public GameObject m_kBtnConfirm;

    private sanguoprotocol.SCAdventureResult m_kResult;

    void Start()
    {
        UIEventListener.Get(m_kBtnConfirm).onClick += OnBtnConfirm;
    }

    /// <summary>
    /// The first entry of the result list picks the message; with none the first message shows.
    /// </summary>
    public void RunAdventure(sanguoprotocol.SCAdventureResult kResult)
    {
        m_kResult = kResult;
        int nIndex = kResult.nAdventureResultList != null && kResult.nAdventureResultList.Count > 0 ? kResult.nAdventureResultList[0] : 1;
        m_kLabMsg.text = SYSAdventureSystem.GetMsgText(kResult.nAdventureID, nIndex);
    }

    void OnBtnConfirm(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseAdventureUI(m_kResult);
    }
}
