using UnityEngine;
using LuaInterface;

/// <summary>
/// Screen run by a Lua script: Init asks the script module m_strScriptName for an object through
/// its New(gameObject), and the screen's calls go to that object's functions.
/// </summary>
public class UIScript : UIScriptBase
{
    public string m_strScriptName;

    private ScriptAdapter m_kScript;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Runs once; later calls keep the object made first.
    /// </summary>
    public void Init()
    {
        if (m_kScript != null || string.IsNullOrEmpty(m_strScriptName))
        {
            return;
        }
        object[] ret = Singleton<ScriptMgr>.Instance().CallLuaFunction(m_strScriptName, "New", gameObject);
        LuaTable kTable = ret != null && ret.Length > 0 ? ret[0] as LuaTable : null;
        if (kTable != null)
        {
            m_kScript = new ScriptAdapter(kTable);
        }
    }

    public ScriptAdapter GetScript()
    {
        return m_kScript;
    }

    /// <summary>
    /// Returns null when there is no script object or it lacks the function.
    /// </summary>
    public object[] CallMethod(string strFunc, params object[] args)
    {
        if (m_kScript == null || m_kScript.GetMethod(strFunc) == null)
        {
            return null;
        }
        return m_kScript.CallMethod(strFunc, args);
    }

    void OnDestroy()
    {
        if (m_kScript != null)
        {
            m_kScript.Dispose();
            m_kScript = null;
        }
    }
}
