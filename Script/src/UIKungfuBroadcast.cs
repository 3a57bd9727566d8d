/*
 * Mirrors the shared broadcast banner onto a label each frame. It caches the text and position
 * dirty counters from BroadcastDataSingleton and acts only when a counter moves. On a text change
 * it also tells SYSBroadcastSystem that one kungfu text has been shown. The position is copied in
 * the same way.
 */
using BroadcastDataSingleton = UIBroadcastBackstage.BroadcastDataSingleton;
using UnityEngine;
using ProtoBuf;
using sanguoprotocol;

public class UIKungfuBroadcast : MonoBehaviour {
    public UILabel m_kText;

    /// <summary>
    /// These counters are captured when the component is created, so text that is current at that
    /// moment shows only after the counter moves again.
    /// </summary>
    private int m_nTextDirtyflag = Singleton<BroadcastDataSingleton>.Instance().GetTextDirtyflag();
    private int m_nPosDirtyflag = Singleton<BroadcastDataSingleton>.Instance().GetPosDirtyflag();
    void Update()
    {
        // The text counter is re-cached only inside this branch. A change seen while the kungfu
        // list is empty therefore stays pending until a later frame.
        if (m_nTextDirtyflag != Singleton<BroadcastDataSingleton>.Instance().GetTextDirtyflag() && Singleton<SYSBroadcastSystem>.Instance().kKungfuInfoList.Count > 0)
        {
            m_kText.text = Singleton<BroadcastDataSingleton>.Instance().GetText();
            Singleton<SYSBroadcastSystem>.Instance().FinishOneText(EBroadcastSceneType.Kungfu);
            m_nTextDirtyflag = Singleton<BroadcastDataSingleton>.Instance().GetTextDirtyflag();
        }

        if (m_nPosDirtyflag != Singleton<BroadcastDataSingleton>.Instance().GetPosDirtyflag())
        {
            m_kText.transform.localPosition = Singleton<BroadcastDataSingleton>.Instance().GetTextPos();
            m_nPosDirtyflag = Singleton<BroadcastDataSingleton>.Instance().GetPosDirtyflag();
        }
    }
}
