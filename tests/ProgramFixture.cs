using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The program, booted once a run as host/Host.cs boots it: the repo's asset folder, the SDK
/// configuration naming it and a copy of its server list naming the server stand-in's free
/// 127.0.0.1 port, Game and GameSequent stepped until the start is done, then the list's default
/// server chosen, login pressed and frames stepped until the player's cards and the server's time
/// arrive. What the boot produced is kept for the boot test.
/// </summary>
public class ProgramFixture : IDisposable
{
    public static readonly string AssetRoot = FindAssets();

    public readonly string m_strName;
    public readonly int m_nMoney;
    public readonly int[] m_arrCards;
    readonly GameServer m_kServer;

    public ProgramFixture()
    {
        m_kServer = new GameServer(Path.Combine(AppContext.BaseDirectory, "player.json"));
        int iPort = m_kServer.Start(0);
        EngineLoop.AssetRoot = AssetRoot;
        string strList = Path.Combine(AppContext.BaseDirectory, "ServerList.json");
        File.WriteAllText(strList, File.ReadAllText(Path.Combine(AssetRoot, "ServerList.json")).Replace("9100", iPort.ToString()));
        Singleton<UT_IniConfigSystem>.Instance().LoadSdkConfig("[SDK]\nAssetBundlesUrl=" + new Uri(EngineLoop.AssetRoot + "/").AbsoluteUri
            + "\nServerListUrl=" + new Uri(strList).AbsoluteUri);
        Singleton<SdkInterface>.Instance().Data.ResetAll(true);

        GameObject kCamera = new GameObject("Main Camera");
        kCamera.tag = "MainCamera";
        kCamera.AddComponent<Camera>();
        GameObject kRoot = new GameObject("Game");
        kRoot.AddComponent<Game>();
        GameSequent kSequent = kRoot.AddComponent<GameSequent>();
        kSequent.SplashRoot = new GameObject("SplashRoot");
        kSequent.Splash = kSequent.SplashRoot.AddComponent<UITexture>();
        Step(() => Game.Instance().IsInitialized);
        SYSServerSystem.Instance().SetSelectConnectInfo(SYSServerSystem.Instance().DefaultServerId);
        Singleton<SYSLogin>.Instance().Login(0);
        // The server's time resets the clock's count of seconds passed since it arrived.
        Step(() => Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count > 0 && Singleton<UT_TimeSystem>.Instance().GetPassSeconds() < 60);
        m_strName = PlayerData.Instance().GetPlayerName();
        m_nMoney = SYSInfoSystem.Instance().GetMoney();
        m_arrCards = Singleton<SYSCardSystem>.Instance().GetAllCardGuid().ToArray();
    }

    public void Dispose()
    {
        Game.Instance().Disconnect();
        m_kServer.Stop();
    }

    static string FindAssets()
    {
        DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(d.FullName, "assets", "CSV")))
            d = d.Parent;
        return Path.Combine(d.FullName, "assets");
    }

    static void Step(Func<bool> kDone)
    {
        for (int i = 0; i < 300 && !kDone(); ++i)
        {
            System.Threading.Thread.Sleep(10);
            EngineLoop.Step(0.03f);
        }
    }
}

[CollectionDefinition("Program")]
public class ProgramCollection : ICollectionFixture<ProgramFixture>
{
}
