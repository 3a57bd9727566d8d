using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs the client the way the engine would: names the asset folder (also the asset bundle address
/// of the SDK configuration), builds the first scene's object carrying Game and GameSequent, and
/// steps frames until Ctrl+C, Application.Quit or the given frame or second count. With --server it
/// stores the server address in the client's own setting (ConfigSystem) and, once the game is up,
/// presses login as the player would.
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
        // The SDK configuration the app package carries: here only the asset bundle address, the
        // asset folder.
        Singleton<UT_IniConfigSystem>.Instance().LoadSdkConfig("[SDK]\nAssetBundlesUrl=" + new Uri(EngineLoop.AssetRoot + "/").AbsoluteUri);
        Singleton<SdkInterface>.Instance().Data.ResetAll();
        if (strServer != null)
        {
            string[] kParts = strServer.Split(':');
            Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Account_GameServerID, 1);
            Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_IP, kParts[0]);
            Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Account_port, int.Parse(kParts[1]));
        }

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
