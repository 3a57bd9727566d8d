/*
 * Puts a blocking screen overlay, the baffle prefab, over the UI while the client waits for a
 * message, an event, a game event, or either or both of two triggers. Each entry point checks
 * CanShow, loads the prefab, passes UIBaffle its trigger along with an open delay and a close
 * delay, and then records the show through SetShowFlag. That record throttles later calls: no new
 * overlay is loaded while one was shown less than 150 frames ago.
 */
using UnityEngine;

//当带有关键内容的界面提示Loading时，显示Screen的压隔开模糊效果。
public class SYSMsgWaitSystem : Singleton<SYSMsgWaitSystem>
{
	private const string m_strBafflePrefab = "UI/UI_BAFFLE_Prefab";
	public bool m_bShow = false;
    private int m_iFrameCount = 0;//显示时的帧数

	/// <summary>
	/// All five entry points share the same order: guard, load, hand-off to UIBaffle, then flag.
	/// Only the UIBaffle method they call differs.
	/// </summary>
	public void DisableScreenWaitForMsg(int iMsgType, float fOpenDelay = 0.1f, float fCloseDelay = 5.0f)
	{
        if (!CanShow())
        {
            return;
        }
		GameObject obj = ResourceMgr.LoadUIResources(m_strBafflePrefab);
		UIBaffle baffle = obj.GetComponent<UIBaffle>();
		baffle.DestroyByMsg(iMsgType, fOpenDelay, fCloseDelay);
        SetShowFlag(true);
		Debug.Log("DisableScreenWaitForMsg:" + iMsgType);
	}

	public void DisableScreenWaitForEvent(int iEventType, float fOpenDelay = 0.1f, float fCloseDelay = 5.0f)
	{
        if (!CanShow())
        {
            return;
        }
		GameObject obj = ResourceMgr.LoadUIResources(m_strBafflePrefab);
		UIBaffle baffle = obj.GetComponent<UIBaffle>();
		baffle.DestroyByEvent(iEventType, fOpenDelay, fCloseDelay);
        SetShowFlag(true);
		Debug.Log("DisableScreenWaitForEvent:" + iEventType);
	}

	public void DisableScreenWaitForGameEvent(int iEventType, float fOpenDelay, float fCloseDelay, int nValueIndex, int nValue)
	{
        if (!CanShow())
        {
            return;
        }
		GameObject obj = ResourceMgr.LoadUIResources(m_strBafflePrefab);
		UIBaffle baffle = obj.GetComponent<UIBaffle>();
		baffle.DestroyByGameEvent(iEventType, fOpenDelay, fCloseDelay, nValueIndex, nValue);
        SetShowFlag(true);
		Debug.Log("DisableScreenWaitForGameEvent:" + iEventType);
	}

	public void DisableScreenWaitForMsgOrEvent(int iMsgType, int iEventType, float fOpenDelay = 0.1f, float fCloseDelay = 5.0f)
	{
        if (!CanShow())
        {
            return;
        }
		GameObject obj = ResourceMgr.LoadUIResources(m_strBafflePrefab);
		UIBaffle baffle = obj.GetComponent<UIBaffle>();
		baffle.DestroyByMsgOrEvent(iMsgType, iEventType, fOpenDelay, fCloseDelay);
        SetShowFlag(true);
		Debug.Log("DisableScreenWaitForMsgOrEvent:" + iMsgType + " " + iEventType);
	}

	public void DisableScreenWaitFor2Msg(int iMsgType1, int iMsgType2, float fOpenDelay, float fCloseDelay)
	{
        if (!CanShow())
        {
            return;
        }
		GameObject obj = ResourceMgr.LoadUIResources(m_strBafflePrefab);
		UIBaffle baffle = obj.GetComponent<UIBaffle>();
		baffle.DestroyBy2Msg(iMsgType1, iMsgType2, fOpenDelay, fCloseDelay);
        SetShowFlag(true);
		Debug.Log("DisableScreenWaitForMsgOrEvent:" + iMsgType1 + " + " + iMsgType2);
	}

    /// <summary>
    /// Also stamps the current frame, which CanShow measures from. Calling this with false lifts
    /// the throttle at once.
    /// </summary>
    public void SetShowFlag(bool bFlag)
    {
        m_bShow = bFlag;
        m_iFrameCount = Time.frameCount;
    }

    /// <summary>
    /// Refuses only while the flag is set and fewer than 150 frames (15 * 10) have passed. If the
    /// overlay was shown at frame 1000, frame 1149 gives 149 and returns false, while frame 1150
    /// returns true even if the flag is still set.
    /// </summary>
    public bool CanShow()
    {
        if (m_bShow && Time.frameCount - m_iFrameCount < 15 * 10)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Finds the overlay by the name Unity gives an instantiated copy of the prefab, so only the
    /// first match is closed. m_bShow is left as it is here.
    /// </summary>
    public void DestroyOpenedBaffle()
    {
        GameObject obj = GameObject.Find("UI_BAFFLE_Prefab(Clone)");
        if (obj != null)
        {
            obj.GetComponent<UIBaffle>().DestroyNow();
        }
    }
}
