/*
 * Shows server-pushed notice text: the first string parameter of the current game event is passed
 * to ShowNoticeUI.
 */
using UnityEngine;

//服务器通知
public class SYSNoticeSystem : Singleton<SYSNoticeSystem> {

    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc((int)EventProtocolType.Notice_SevInfo, OnNotice);
    }


    private void OnNotice()
    {
        var Events = PlayerData.Instance().GetGameEvent();
             
         // Reads the first string parameter.
         string  strNotic =  Events.strparam[0];
           Singleton<UIManager>.Instance().ShowNoticeUI(strNotic, 0);                     
    }
}
