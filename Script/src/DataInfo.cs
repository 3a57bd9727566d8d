/*
 * Holds one message type's stored payload, the Type expected for it, a dirty flag and a
 * MessageDispatcher callback; both constructors start with no payload, no handler and the dirty
 * flag at 0.
 */
using System;
using UnityEngine;

internal class  DataInfo
{
    //存储数据
    public int m_iDirtyFlag;
	public System.Object m_iDataObject;
	public Type m_iDataType;

    public int m_iMsgType;
    public MessageDispatcher.MsgHandlerCBFunc m_kMsgHandlerCBFunc;

    public DataInfo(int iMsgType, Type DataType)
    {
        m_iDirtyFlag = 0;
        m_iDataObject = null;
        m_iDataType = DataType;
        m_iMsgType = iMsgType;
        m_kMsgHandlerCBFunc = null;
    }

    public DataInfo()
    {
        m_iDirtyFlag = 0;  //0表示没有
        m_iDataObject = null;
        m_iDataType = null;
        m_iMsgType = 0;
        m_kMsgHandlerCBFunc = null;
    }

    /// <summary>
    /// Rebinds only the message ID, data type and handler; the dirty flag and stored object keep
    /// their current values.
    /// </summary>
    public void SetBaseInfo(int iMsgType, System.Type rDataType, MessageDispatcher.MsgHandlerCBFunc Func)
    {
        m_iDataType = rDataType;
        m_iMsgType = iMsgType;
        m_kMsgHandlerCBFunc = Func;
    }


}
