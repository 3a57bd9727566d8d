/*
 * Turns server message-box game events into UI notices. Init registers OnPopMessageBox with the
 * dispatcher, and the handler reads the current event from PlayerData. Int parameters take
 * precedence: the first one selects a CSVNotice text. Otherwise each string parameter is looked up
 * as a language key, and the texts found are joined in order, skipping keys that resolve to null.
 */
using UnityEngine;
using ProtoBuf;

public class SYSRemoteEventSystem : Singleton<SYSRemoteEventSystem>
{
    public SYSRemoteEventSystem()
    {

    }

    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc(sanguoprotocol.GameEventType.EGE_TYPE_MSG_BOX, OnPopMessageBox);
    }

    private void OnPopMessageBox()
    {
        sanguoprotocol.GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != sanguoprotocol.GameEventType.EGE_TYPE_MSG_BOX)
        {
            return;
        }
        if (kEvent.intparam != null && kEvent.intparam.Count > 0)
        {
            CSVNotice.Item item = CSVNotice.Instance().GetItem(kEvent.intparam[0]);
            if (item == null)
            {
                // An unknown notice id is logged, and nothing is shown.
                Debug.LogError("[CSVNotice] can not find [CSVNotice.Item] id:" + kEvent.intparam[0]);
                return;
            }
            SYSInfoSystem.Instance().AddUIMessageNotice(item.strNotice);
        }
        else if (kEvent.strparam != null && kEvent.strparam.Count > 0)
        {
            string strNoticeContent = string.Empty;
            foreach (string key in kEvent.strparam)
            {
                string tmpValue = ConstString.Lan(key);
                if (tmpValue != null)
                {
                    strNoticeContent += tmpValue;
                }
            }
            SYSInfoSystem.Instance().AddUIMessageNotice(strNoticeContent);
        }
    }
}
