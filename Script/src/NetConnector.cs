using System;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// The TCP connection to the game server. One connection at a time: ConnectHost closes the previous
/// one first, and a failed connect leaves the connector closed.
/// </summary>
public class NetConnector
{
    private Socket m_kSocket = null;

    public bool ConnectHost(string strIP, int iPort)
    {
        Disconnect();
        try
        {
            m_kSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            m_kSocket.NoDelay = true;
            m_kSocket.Connect(strIP, iPort);
        }
        catch (Exception e)
        {
            Debug.LogError("Connect to " + strIP + ":" + iPort + " failed: " + e.Message);
            Disconnect();
            return false;
        }
        Debug.Log("Connected to " + strIP + ":" + iPort);
        return true;
    }

    public bool IsConnected()
    {
        return m_kSocket != null && m_kSocket.Connected;
    }

    public Socket GetSocket()
    {
        return m_kSocket;
    }

    public void Disconnect()
    {
        if (m_kSocket == null)
            return;
        try
        {
            if (m_kSocket.Connected)
                m_kSocket.Shutdown(SocketShutdown.Both);
        }
        catch (SocketException)
        {
        }
        m_kSocket.Close();
        m_kSocket = null;
    }
}
