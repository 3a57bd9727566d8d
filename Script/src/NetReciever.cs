using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Reads the server's frames and hands each to MessageDispatcher on the calling (main) thread.
/// A frame is a 4-byte little-endian length of what follows it, a 4-byte little-endian message
/// number, then the protobuf body. Update reads what has arrived and dispatches every complete frame;
/// a partial frame waits for the next Update. When the server closes the connection the connector is
/// closed too.
/// </summary>
public class NetReciever
{
    public const int HEADER_SIZE = 8;

    public static sanguoSerializer m_kSerializer = new sanguoSerializer();

    private NetConnector m_kConnector;
    private byte[] m_kBuffer = new byte[64 * 1024];
    private int m_iBufferLen = 0;

    public NetReciever(NetConnector kConnector)
    {
        m_kConnector = kConnector;
    }

    public void Update()
    {
        if (!m_kConnector.IsConnected())
        {
            m_iBufferLen = 0;
            return;
        }
        Socket kSocket = m_kConnector.GetSocket();
        try
        {
            while (kSocket.Available > 0)
            {
                if (m_iBufferLen == m_kBuffer.Length)
                    Array.Resize(ref m_kBuffer, m_kBuffer.Length * 2);
                m_iBufferLen += kSocket.Receive(m_kBuffer, m_iBufferLen, m_kBuffer.Length - m_iBufferLen, SocketFlags.None);
            }
            if (kSocket.Poll(0, SelectMode.SelectRead) && kSocket.Available == 0)
            {
                Debug.LogWarning("Server closed the connection");
                m_kConnector.Disconnect();
            }
        }
        catch (SocketException e)
        {
            Debug.LogError("Receive failed: " + e.Message);
            m_kConnector.Disconnect();
        }

        List<int> kTypes = new List<int>();
        List<byte[]> kBodies = new List<byte[]>();
        int iPos = 0;
        while (m_iBufferLen - iPos >= HEADER_SIZE)
        {
            int iLength = BitConverter.ToInt32(m_kBuffer, iPos);
            if (iLength < 4)
            {
                Debug.LogError("Bad frame length " + iLength + ", connection closed");
                m_kConnector.Disconnect();
                iPos = m_iBufferLen;
                break;
            }
            if (m_iBufferLen - iPos - 4 < iLength)
                break;
            kTypes.Add(BitConverter.ToInt32(m_kBuffer, iPos + 4));
            byte[] kBody = new byte[iLength - 4];
            Array.Copy(m_kBuffer, iPos + HEADER_SIZE, kBody, 0, kBody.Length);
            kBodies.Add(kBody);
            iPos += 4 + iLength;
        }
        Array.Copy(m_kBuffer, iPos, m_kBuffer, 0, m_iBufferLen - iPos);
        m_iBufferLen -= iPos;

        // A failing handler is logged and does not keep the frames after it from their handlers.
        for (int i = 0; i < kTypes.Count; ++i)
        {
            try
            {
                MessageDispatcher.Instance().ProcessMsg(kTypes[i], kBodies[i]);
            }
            catch (Exception e)
            {
                Debug.LogError("Handling message " + kTypes[i] + " failed: " + e);
            }
        }
    }
}
