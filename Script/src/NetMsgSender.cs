using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Sends one message as a frame (see NetReciever): the body is the message serialized with the
/// project's serializer, or empty when the message is null. Without a connection the message is
/// dropped with a warning; a failed write closes the connection.
/// </summary>
public class NetMsgSender
{
    private NetConnector m_kConnector;

    public NetMsgSender(NetConnector kConnector)
    {
        m_kConnector = kConnector;
    }

    public void Send(object kMsg, ProtocolType eType)
    {
        Send(kMsg, (int)eType);
    }

    public void Send(object kMsg, int iMsgType)
    {
        if (!m_kConnector.IsConnected())
        {
            Debug.LogWarning("Not connected, message " + iMsgType + " dropped");
            return;
        }
        MemoryStream kStream = new MemoryStream();
        kStream.Write(new byte[NetReciever.HEADER_SIZE], 0, NetReciever.HEADER_SIZE);
        if (kMsg != null)
        {
            NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        }
        byte[] kFrame = kStream.ToArray();
        Array.Copy(BitConverter.GetBytes(kFrame.Length - 4), 0, kFrame, 0, 4);
        Array.Copy(BitConverter.GetBytes(iMsgType), 0, kFrame, 4, 4);
        try
        {
            m_kConnector.GetSocket().Send(kFrame);
        }
        catch (SocketException e)
        {
            Debug.LogError("Send of message " + iMsgType + " failed: " + e.Message);
            m_kConnector.Disconnect();
        }
    }
}
