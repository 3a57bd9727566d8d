/*
 * Sends a typed text command to the server when the confirm button is clicked. The text is read
 * from the UIInput on the same object and wrapped as the only string parameter of a GM request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICmd : MonoBehaviour
{

    public GameObject m_kConfirm;

	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(m_kConfirm).onClick += OnConfirm;
	}
      

    void OnConfirm(GameObject kGo)
    {
        //send cmd to server
        var input = gameObject.GetComponent<UIInput>().text;
        // The input is hidden before the empty check, so an empty entry closes it and shows a
        // notice.
        gameObject.SetActive(false);

        if (input == string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_EmptyInput);
            return;
        }

        // For input containing qq, the player's ID and a space are inserted after the first space:
        // "qq 5" with ID 42 becomes "qq 42 5". Without a space, the text is sent unchanged.
        if (input.Contains("qq"))
        {
            string pattern = " ";
            int idx = -1;
            idx = input.IndexOf(pattern);
            if (idx >= 0 && idx < input.Length)
            {
                string id = PlayerData.Instance().GetPlayerID().ToString() + " ";
                input = input.Insert(idx + 1, id);
            }
        }

        SendCmdToServer(input);

        gameObject.GetComponent<UIInput>().text = string.Empty;
    }

    public void SendCmdToServer( string strparam )
    {
        var req = new GMClientUpdateRequest();
        req.strparam    = new List<string>();
        req.intparam    = new List<int>();
        req.destServer  = 0;
        req.srcClient   = 0;
        req.signature   = string.Empty;
        req.intparam.Add(0);
        req.strparam.Add(strparam); 

        Game.Instance().GetNetMsgSender().Send(req,  ProtocolType.GM_CS_REQ_CMD);
    }


}
