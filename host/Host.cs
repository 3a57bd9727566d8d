using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs the client the way the engine would: names the asset folder (also the asset bundle address
/// of the SDK configuration, whose server list is the folder's ServerList.json), builds the first
/// scene's object carrying Game and GameSequent, and steps frames until Ctrl+C, Application.Quit or
/// the given frame or second count. With --server, once the game is up, it chooses the listed server
/// at that address and presses login, as the player would.
/// Usage: Host [--assets DIR] [--server IP:PORT] [--frames N] [--seconds S]
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        string strServer = null;
        int nFrames = int.MaxValue;
        double fSeconds = double.MaxValue;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--assets") EngineLoop.AssetRoot = System.IO.Path.GetFullPath(args[i + 1]);
            else if (args[i] == "--server") strServer = args[i + 1];
            else if (args[i] == "--frames") nFrames = int.Parse(args[i + 1]);
            else if (args[i] == "--seconds") fSeconds = double.Parse(args[i + 1]);
        }
        // The SDK configuration the app package carries: here the asset bundle address, the
        // asset folder, and the server list in it.
        Singleton<UT_IniConfigSystem>.Instance().LoadSdkConfig("[SDK]\nAssetBundlesUrl=" + new Uri(EngineLoop.AssetRoot + "/").AbsoluteUri
            + "\nServerListUrl=" + new Uri(EngineLoop.AssetRoot + "/ServerList.json").AbsoluteUri);
        Singleton<SdkInterface>.Instance().Data.ResetAll(true);

        bool bStop = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; bStop = true; };

        GameObject kCamera = new GameObject("Main Camera");
        kCamera.tag = "MainCamera";
        kCamera.AddComponent<Camera>();
        GameObject kRoot = new GameObject("Game");
        kRoot.AddComponent<Game>();
        GameSequent kSequent = kRoot.AddComponent<GameSequent>();
        kSequent.SplashRoot = new GameObject("SplashRoot");
        kSequent.Splash = kSequent.SplashRoot.AddComponent<UITexture>();

        bool bLoginPressed = false, bReported = false;
        Stopwatch kClock = Stopwatch.StartNew();
        double fLast = 0;
        for (int nFrame = 0; nFrame < nFrames && kClock.Elapsed.TotalSeconds < fSeconds && !bStop && !EngineLoop.QuitRequested; ++nFrame)
        {
            double fNow = kClock.Elapsed.TotalSeconds;
            EngineLoop.Step((float)(fNow - fLast));
            fLast = fNow;
            if (strServer != null && !bLoginPressed && Game.Instance().IsInitialized)
            {
                bLoginPressed = true;
                foreach (ConnectInfo kInfo in SYSServerSystem.Instance().GetNewConnectList())
                    if (kInfo.m_strIP + ":" + kInfo.m_iPort == strServer)
                        SYSServerSystem.Instance().SetSelectConnectInfo(kInfo.m_iGameServerID.ToString());
                Singleton<SYSLogin>.Instance().Login(0);
            }
            if (!bReported && Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count > 0)
            {
                bReported = true;
                Console.WriteLine("[host] logged in as " + PlayerData.Instance().GetPlayerName() + ", money "
                    + SYSInfoSystem.Instance().GetMoney() + ", cards " + Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count);
            }
            Thread.Sleep(33);
        }
        Game.Instance().Disconnect();
    }
}
