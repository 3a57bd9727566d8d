/*
 * Shows a blocking overlay that waits for an expected message or event, or for a timeout. Awake
 * schedules m_kObjShow to appear after 3 seconds and increments UICameraManager's counter, and
 * OnDestroy decrements it, so each instance balances its own count. Calling one DestroyBy method
 * hides m_kBtn, registers handlers with MessageDispatcher and starts two timers: one shows the
 * button after fOpenDelay and one destroys the overlay after fCloseDelay. Whichever arrives first,
 * a matching message or event or the close timer, destroys the object. OnDestroy unregisters all
 * four handlers and clears SYSMsgWaitSystem's show flag.
 */
using UnityEngine;
using System;
using System.IO;

public class UIBaffle : MonoBehaviour {
    public GameObject m_kBtn = null;
    public GameObject m_kObjShow = null;

    /// <summary>
    /// These ids stay 0 until a DestroyBy call sets them. OnDestroy unregisters with whatever value
    /// each one holds.
    /// </summary>
    private int m_iMsgType = 0;
    private int m_iMsgType2 = 0;
    private int m_iEventType = 0;

    private int m_iGameEventType = 0;
    private int m_iValueIndex = 0;
    private int m_iValue = 0;

    /// <summary>
    /// Counted from Awake, independently of the delays passed to DestroyBy calls.
    /// </summary>
    private float m_fDelayShowObjTime = 3.0f;

    void Awake()
    {
        // The Invoke strings here and in startInvoke and stopInvoke must match the method names
        // ShowObject, activeBtn and close.
        Invoke("ShowObject", m_fDelayShowObjTime);
        Singleton<UICameraManager>.Instance().AddCount();
    }

    public void DestroyByMsg(int iMsgType, float fOpenDelay, float fCloseDelay)
    {
        if (m_kBtn)
        {
            m_kBtn.SetActive(false);
        }

        m_iMsgType = iMsgType;
        // Any message of this type ends the wait, and its payload is ignored.
        MessageDispatcher.Instance().RegeditMsgFunc(m_iMsgType, onMsg);

        startInvoke(fOpenDelay, fCloseDelay);
    }
    public void DestroyByEvent(int iEventType, float fOpenDelay, float fCloseDelay)
    {
        if (m_kBtn)
        {
            m_kBtn.SetActive(false);
        }

        m_iEventType = iEventType;
        MessageDispatcher.Instance().RegeditEventFunc(m_iEventType, onEvent);

        startInvoke(fOpenDelay, fCloseDelay);
    }
    public void DestroyByGameEvent(int iEventType, float fOpenDelay, float fCloseDelay, int nValueIndex, int nValue)
    {
        if (m_kBtn)
        {
            m_kBtn.SetActive(false);
        }

        m_iGameEventType = iEventType;
        m_iValueIndex = nValueIndex;
        m_iValue = nValue;
        MessageDispatcher.Instance().RegeditEventFunc(m_iGameEventType, onGameEvent);

        startInvoke(fOpenDelay, fCloseDelay);
    }
    public void DestroyByMsgOrEvent(int iMsgType, int iEventType, float fOpenDelay, float fCloseDelay)
    {
        if (m_kBtn)
        {
            m_kBtn.SetActive(false);
        }

        m_iMsgType = iMsgType;
        MessageDispatcher.Instance().RegeditMsgFunc(m_iMsgType, onMsg);

        m_iEventType = iEventType;
        MessageDispatcher.Instance().RegeditEventFunc(m_iEventType, onEvent);

        startInvoke(fOpenDelay, fCloseDelay);
    }
    public void DestroyBy2Msg(int iMsgType1, int iMsgType2, float fOpenDelay, float fCloseDelay)
    {
        if (m_kBtn)
        {
            m_kBtn.SetActive(false);
        }

        m_iMsgType = iMsgType1;
        MessageDispatcher.Instance().RegeditMsgFunc(m_iMsgType, onMsg);

        m_iMsgType2 = iMsgType2;
        // Both message ids go to onMsg, but onMsg unregisters only m_iMsgType. The second id stays
        // registered until OnDestroy.
        MessageDispatcher.Instance().RegeditMsgFunc(m_iMsgType2, onMsg);

        startInvoke(fOpenDelay, fCloseDelay);
    }

    void onMsg(int iMsgType, MemoryStream kStream)
    {
        // Cancels the pending timers so the close timer does not fire after this handler has
        // closed the overlay.
        stopInvoke();
        MessageDispatcher.Instance().UnRegeditMsgFunc(m_iMsgType, onMsg);

        close();
    }

    void onEvent()
    {
        stopInvoke();
        MessageDispatcher.Instance().UnRegeditEventFunc(m_iEventType, onEvent);

        close();
    }

    void onGameEvent()
    {
        // Closes only when intparam has an entry at m_iValueIndex that equals m_iValue, or when
        // m_iValue is 0 and that entry exists. For example, with index 1 and value 5, [3,5]
        // closes, while [3,4] or [3] keeps waiting.
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();

        if (ge.intparam.Count <= m_iValueIndex)
        {
            return;
        }

        if (ge.intparam[m_iValueIndex] != m_iValue && m_iValue != 0)
        {
            return;
        }

        stopInvoke();
        MessageDispatcher.Instance().UnRegeditEventFunc(m_iGameEventType, onGameEvent);

        close();
    }

    void OnDestroy()
    {
        MessageDispatcher.Instance().UnRegeditEventFunc(m_iEventType, onEvent);
        MessageDispatcher.Instance().UnRegeditMsgFunc(m_iMsgType, onMsg);
        MessageDispatcher.Instance().UnRegeditMsgFunc(m_iMsgType2, onMsg);
        MessageDispatcher.Instance().UnRegeditEventFunc(m_iGameEventType, onGameEvent);
        stopInvoke();
        Singleton<SYSMsgWaitSystem>.Instance().SetShowFlag(false);
        Singleton<UICameraManager>.Instance().SubCount();
    }

    void startInvoke(float fOpenDelay, float fCloseDelay)
    {
        Invoke("activeBtn", fOpenDelay);
        Invoke("close", fCloseDelay);
    }

    void stopInvoke()
    {
        // Both timers are cancelled by name, so whichever one has not fired yet stops.
        if (this.gameObject != null && IsInvoking("activeBtn"))
        {
            CancelInvoke("activeBtn");
        }

        if (this.gameObject != null && IsInvoking("close"))
        {
            CancelInvoke("close");
        }
    }

    void activeBtn()
    {
        m_kBtn.SetActive(true);
    }

    void close()
    {
        // Unity destroys the object at the end of the frame, and OnDestroy then does the full
        // cleanup.
        GameObject.Destroy(this.gameObject);
        Singleton<SYSMsgWaitSystem>.Instance().SetShowFlag(false);
    }

    /// <summary>
    /// Ends the wait at once, without needing a message or timer.
    /// </summary>
    public void DestroyNow()
    {
        stopInvoke();
        close();
    }

    private void ShowObject()
    {
        m_kObjShow.SetActive(true);
    }
}
