/*
 * Ties one handler to one dispatcher event type for this object's lifetime: the constructor
 * registers it with the MessageDispatcher singleton and the finalizer unregisters it when garbage
 * collection runs.
 */
using UnityEngine;

public class GameEventAttacher
{

	public MessageDispatcher.GameEventFunc m_EventFunc;
	public int m_iEventType;
	public GameEventAttacher(int iEventType, MessageDispatcher.GameEventFunc Func)
	{
		// Zero or negative event types skip registration and leave both fields at their defaults.
		if (0 >= iEventType)
			return;

		MessageDispatcher.Instance().RegeditEventFunc(iEventType, Func);
		m_EventFunc = Func;
		m_iEventType = iEventType;
	}
	
	~GameEventAttacher()
	{
		MessageDispatcher.Instance().UnRegeditEventFunc(m_iEventType, m_EventFunc);
		m_EventFunc = null;
		m_iEventType = 0;
	}
}
