/*
 * Runs Lua scripts through ScriptMgr from a temporary asset folder. The constructor writes two
 * scripts into it and points EngineLoop.AssetRoot there, and Dispose restores the old root and
 * deletes the folder. One test reads a value a script takes from the program, one sends a server
 * message whose handler reaches a script, and one checks that a script call missing an argument
 * reports an error to the script's pcall.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Scripts in the asset folder's Resources/Lua run through ScriptMgr as the program sets it up.
/// </summary>
[Collection("Program")]
public class LuaTests : System.IDisposable
{
    /// <summary>
    /// The process id in the folder name keeps test runs in separate processes from sharing the
    /// folder.
    /// </summary>
    static readonly string ms_strRoot = Path.Combine(Path.GetTempPath(), "LuaTests-" + System.Environment.ProcessId);
    readonly string m_strAssetRoot = EngineLoop.AssetRoot;

    // The scripts sit in an asset folder of their own, there and named only while a test runs.
    public LuaTests()
    {
        string strDir = Directory.CreateDirectory(Path.Combine(ms_strRoot, "Resources", "Lua")).FullName;
        File.WriteAllText(Path.Combine(strDir, "lua_test.lua"),
            "local M = {}\n" +
            "function M.region() return cs.GetRegionID() end\n" +
            "function M.no_type() return pcall(cs.CreateInstance) end\n" +
            "return M\n");
        File.WriteAllText(Path.Combine(strDir, "system_toparena.lua"),
            "system_toparena = {}\n" +
            "function system_toparena.on_recv_toparena_info(info) system_toparena.count = info.iBattleCount end\n" +
            "function system_toparena.seen() return system_toparena.count end\n");
        EngineLoop.AssetRoot = ms_strRoot;
    }

    public void Dispose()
    {
        EngineLoop.AssetRoot = m_strAssetRoot;
        Directory.Delete(ms_strRoot, true);
    }

    [Fact]
    public void ScriptGetsExportedFunctionResult()
    {
        Singleton<UT_TimeSystem>.Instance().m_RegionID = 7;
        object[] ret = Singleton<ScriptMgr>.Instance().CallLuaFunction("lua_test", "region");
        // Lua numbers come back as double, so region 7 compares as 7.0.
        Assert.Equal(7.0, ret[0]);
    }

    [Fact]
    public void SystemCallReachesScriptWithItsArgument()
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, new sanguoprotocol.SCTopArena { iBattleCount = 3 });
        MessageDispatcher.Instance().ProcessMsg((int)ProtocolType.SC_TOPARENA, kStream.ToArray());
        Assert.Equal(3.0, Singleton<ScriptMgr>.Instance().CallLuaFunction("system_toparena", "seen")[0]);
    }

    [Fact]
    public void MissingArgumentIsReportedToScript()
    {
        object[] ret = Singleton<ScriptMgr>.Instance().CallLuaFunction("lua_test", "no_type");
        Assert.False((bool)ret[0]);
        Assert.Contains("typeName", (string)ret[1]);
    }
}
