using sanguoprotocol;
using UnityEngine;

/// <summary>
/// Game login: connects to the selected server and sends the account login. The server is the one
/// SYSServerSystem selected, which comes from ConfigSystem's Account_IP and Account_port once a
/// server id is stored. The reply is handled by PlayerData, which then enters the game.
/// </summary>
public class SYSLogin : Singleton<SYSLogin>
{
    public bool IsAutoLogin = false;

    /// <summary>
    /// 0 for a login from the login screen, 1 for a reconnect; sent to the server on entering the
    /// game.
    /// </summary>
    public int m_nLoginType = 0;

    public void Login(int nLoginType)
    {
        m_nLoginType = nLoginType;
        ConnectInfo kInfo = SYSServerSystem.Instance().GetSelectConnectInfo();
        if (!Game.Instance().GetConnector().ConnectHost(kInfo.m_strIP, kInfo.m_iPort))
            return;

        NCSLogin kLogin = new NCSLogin();
        kLogin.uid = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Accout_UID, 0);
        kLogin.aid = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_AID, 0);
        kLogin.strMac = Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_MacID, string.Empty);
        kLogin.serverid = kInfo.m_iGameServerID;
        kLogin.strAID = Singleton<SdkInterface>.Instance().Data.SdkUId ?? string.Empty;
        kLogin.strSesionID = Singleton<SdkInterface>.Instance().Data.SdkSessionId ?? string.Empty;
        Debug.Log("Login to server " + kInfo.m_iGameServerID + " at " + kInfo.m_strIP + ":" + kInfo.m_iPort);
        Game.Instance().GetNetMsgSender().Send(kLogin, ProtocolType.N_CS_LOGIN);
    }
}
