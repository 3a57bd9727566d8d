/*
 * Wraps a Lua table so that C# code can fetch and call its functions by name, and release the
 * table with Dispose.
 */
using UnityEngine;
using LuaInterface;

public class ScriptAdapter
{
	private LuaTable m_scriptTable;
	
	public ScriptAdapter(LuaTable lt) { m_scriptTable = lt; }
	
	public LuaTable GetLuaTable() { return m_scriptTable; }
	
	public LuaFunction GetMethod(string functionName)
	{
		if (m_scriptTable == null)
		{
			return null;
		}
		
		// The entry's type must be exactly LuaFunction. CallMethod uses the result without
		// checking for null, so a name with no function throws there.
		if (m_scriptTable[functionName] == null
			|| m_scriptTable[functionName].GetType() != typeof(LuaFunction))
		{
			return null;
		}
		
		return (LuaFunction)m_scriptTable[functionName];
	}
	public object[] CallMethod(string functionName, params object[] pArgs)
	{
		LuaFunction func = GetMethod(functionName);
		return func.Call(pArgs);
	}
	
	public void Dispose()
	{
		if (m_scriptTable != null)
		{
			m_scriptTable.Dispose();
			m_scriptTable = null;
		}
	}
}
