/*
 * Holds one static event under Battlefield. RaiseOpeningShowCompletedEvent calls every subscribed
 * handler and does nothing when there are none.
 */
using UnityEngine;


/// <summary>
/// 事件中心,备用
/// </summary>
class EventCenter
{
    public class Battlefield
    {
        public delegate void OpeningShowCompletedHandler();
        public static event OpeningShowCompletedHandler OpeningShowCompletedEvent;
        public static void RaiseOpeningShowCompletedEvent()
        {
            if (OpeningShowCompletedEvent != null)
            {
                OpeningShowCompletedEvent();
            }
        }
    }
}
