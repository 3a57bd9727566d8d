using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using Script;

/// <summary>
/// Owns the Lua state: the exports are registered under the global table cs, and each script module
/// is loaded once from the resources' Lua folder (Lua/name), then called by function name.
/// </summary>
public class ScriptMgr
{
    private const string SCRIPT_PATH = "Lua/";
    private const string ENTRY_SCRIPT = "main";

    private IntPtr m_kLuaState;
    private ObjectTranslator m_kTranslator;
    private Dictionary<string, LuaTable> m_kModules = new Dictionary<string, LuaTable>();

    public ScriptMgr()
    {
        m_kLuaState = LuaDLL.luaL_newstate();
        LuaDLL.luaL_openlibs(m_kLuaState);
        m_kTranslator = new ObjectTranslator(m_kLuaState);
        LogicExport2Lua.Reg(m_kLuaState);
    }

    /// <summary>
    /// A module is the table its script returns, or else the global table named like the script.
    /// Returns null when the script is missing or fails.
    /// </summary>
    private LuaTable GetModule(string name)
    {
        LuaTable kModule;
        if (m_kModules.TryGetValue(name, out kModule))
        {
            return kModule;
        }
        TextAsset kAsset = Resources.Load(SCRIPT_PATH + name) as TextAsset;
        if (kAsset == null)
        {
            Debug.LogError("ScriptMgr: no script " + name);
            return null;
        }
        object[] ret = DoBuffer(kAsset.bytes, name);
        if (ret == null)
        {
            return null;
        }
        kModule = ret.Length > 0 ? ret[0] as LuaTable : null;
        if (kModule == null)
        {
            LuaDLL.lua_getglobal(m_kLuaState, name);
            kModule = m_kTranslator.getObject(m_kLuaState, -1) as LuaTable;
            LuaDLL.lua_pop(m_kLuaState, 1);
        }
        if (kModule != null)
        {
            m_kModules[name] = kModule;
        }
        return kModule;
    }

    /// <summary>
    /// Calls module.func(args...) and returns its results, or null when the call cannot be made or
    /// fails (the error is logged).
    /// </summary>
    public object[] CallLuaFunction(string module, string func, params object[] args)
    {
        LuaTable kModule = GetModule(module);
        if (kModule == null)
        {
            return null;
        }
        LuaFunction kFunc = kModule[func] as LuaFunction;
        if (kFunc == null)
        {
            Debug.LogError("ScriptMgr: no function " + module + "." + func);
            return null;
        }
        try
        {
            return kFunc.Call(args);
        }
        catch (Exception e)
        {
            Debug.LogError("ScriptMgr: " + e.Message);
            return null;
        }
        finally
        {
            kFunc.Dispose();
        }
    }

    /// <summary>
    /// Calls the function of the script on the object's UIScript, when that script has it.
    /// </summary>
    public object[] CallUIScript(GameObject kGo, string func, params object[] args)
    {
        UIScript kUIScript = kGo != null ? kGo.GetComponent<UIScript>() : null;
        if (kUIScript == null)
        {
            return null;
        }
        try
        {
            return kUIScript.CallMethod(func, args);
        }
        catch (Exception e)
        {
            Debug.LogError("ScriptMgr: " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// Runs the entry script's Enter, once the server time is known.
    /// </summary>
    public void Enter()
    {
        CallLuaFunction(ENTRY_SCRIPT, "Enter");
    }

    private object[] DoBuffer(byte[] kChunk, string name)
    {
        if (LuaDLL.luaL_loadbuffer(m_kLuaState, kChunk, (nuint)kChunk.Length, "@" + SCRIPT_PATH + name) != 0)
        {
            Debug.LogError("ScriptMgr: " + LuaDLL.lua_tostring(m_kLuaState, -1));
            LuaDLL.lua_pop(m_kLuaState, 1);
            return null;
        }
        LuaFunction kChunkFunc = (LuaFunction)m_kTranslator.getObject(m_kLuaState, -1);
        LuaDLL.lua_pop(m_kLuaState, 1);
        try
        {
            return kChunkFunc.Call();
        }
        catch (Exception e)
        {
            Debug.LogError("ScriptMgr: " + e.Message);
            return null;
        }
        finally
        {
            kChunkFunc.Dispose();
        }
    }
}
